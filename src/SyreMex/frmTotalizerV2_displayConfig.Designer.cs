namespace SyreMex
{
    partial class frmTotalizerV2_displayConfig
    {
        private System.Windows.Forms.CheckedListBox screens;
        private System.Windows.Forms.Button setButton;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.screens = new System.Windows.Forms.CheckedListBox();
            this.setButton = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // screens
            //
            this.screens.CheckOnClick = true;
            this.screens.Location = new System.Drawing.Point(12, 12);
            this.screens.Size = new System.Drawing.Size(220, 140);
            this.screens.Items.AddRange(new object[] {
            "Grand Total",
            "Today's Total",
            "Yesterday's Total",
            "Flow Rate",
            "This Month's Total",
            "Last Month's Total",
            "Resettable Total",
            "Battery"});
            this.screens.Name = "screens";
            //
            // setButton
            //
            this.setButton.Location = new System.Drawing.Point(12, 160);
            this.setButton.Size = new System.Drawing.Size(75, 23);
            this.setButton.Text = "Set";
            this.setButton.Click += new System.EventHandler(this.setButton_Click);
            this.setButton.Name = "setButton";
            //
            // status
            //
            this.status.AutoSize = true;
            this.status.Location = new System.Drawing.Point(95, 165);
            this.status.Name = "status";
            //
            // frmTotalizerV2_displayConfig
            //
            this.ClientSize = new System.Drawing.Size(244, 195);
            this.Text = "Display Configuration";
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Controls.Add(this.screens);
            this.Controls.Add(this.setButton);
            this.Controls.Add(this.status);
            this.Name = "frmTotalizerV2_displayConfig";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
