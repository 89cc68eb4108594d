namespace SyreMex
{
    partial class frmCounter_relaytoggle
    {
        private System.Windows.Forms.Label togglelabel;
        public System.Windows.Forms.TextBox relaytogglebox;
        private System.Windows.Forms.Button setToggle;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.togglelabel = new System.Windows.Forms.Label();
            this.relaytogglebox = new System.Windows.Forms.TextBox();
            this.setToggle = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // togglelabel
            //
            this.togglelabel.AutoSize = true;
            this.togglelabel.Location = new System.Drawing.Point(12, 15);
            this.togglelabel.Name = "togglelabel";
            this.togglelabel.Text = "Relay toggle time";
            //
            // relaytogglebox
            //
            this.relaytogglebox.Location = new System.Drawing.Point(120, 12);
            this.relaytogglebox.Name = "relaytogglebox";
            this.relaytogglebox.Size = new System.Drawing.Size(60, 20);
            //
            // setToggle
            //
            this.setToggle.Location = new System.Drawing.Point(190, 10);
            this.setToggle.Name = "setToggle";
            this.setToggle.Size = new System.Drawing.Size(75, 23);
            this.setToggle.Text = "Set";
            this.setToggle.Click += new System.EventHandler(this.setToggle_Click);
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 42);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(253, 18);
            //
            // frmCounter_relaytoggle
            //
            this.ClientSize = new System.Drawing.Size(277, 69);
            this.Controls.Add(this.togglelabel);
            this.Controls.Add(this.relaytogglebox);
            this.Controls.Add(this.setToggle);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmCounter_relaytoggle";
            this.Text = "Relay Toggle Time Setting";
            this.Shown += new System.EventHandler(this.frmCounter_relaytoggle_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
