namespace SyreMex
{
    partial class frmA2_analog_zero
    {
        private System.Windows.Forms.Label channelLabel;
        private System.Windows.Forms.ComboBox channel;
        private System.Windows.Forms.Button zero;
        private System.Windows.Forms.Button show;
        private System.Windows.Forms.Button reset;
        private System.Windows.Forms.Label lbloffset;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.channelLabel = new System.Windows.Forms.Label();
            this.channel = new System.Windows.Forms.ComboBox();
            this.zero = new System.Windows.Forms.Button();
            this.show = new System.Windows.Forms.Button();
            this.reset = new System.Windows.Forms.Button();
            this.lbloffset = new System.Windows.Forms.Label();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            this.channelLabel.Location = new System.Drawing.Point(12, 15);
            this.channelLabel.Size = new System.Drawing.Size(60, 16);
            this.channelLabel.Text = "Channel";
            this.channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.channel.Items.AddRange(new object[] { "A", "B" });
            this.channel.Location = new System.Drawing.Point(80, 12);
            this.channel.Size = new System.Drawing.Size(60, 21);
            this.zero.Location = new System.Drawing.Point(12, 44);
            this.zero.Size = new System.Drawing.Size(80, 23);
            this.zero.Text = "Zero";
            this.zero.Click += new System.EventHandler(this.zero_Click);
            this.show.Location = new System.Drawing.Point(98, 44);
            this.show.Size = new System.Drawing.Size(80, 23);
            this.show.Text = "Show";
            this.show.Click += new System.EventHandler(this.show_Click);
            this.reset.Location = new System.Drawing.Point(184, 44);
            this.reset.Size = new System.Drawing.Size(80, 23);
            this.reset.Text = "Reset";
            this.reset.Click += new System.EventHandler(this.reset_Click);
            this.lbloffset.Location = new System.Drawing.Point(12, 76);
            this.lbloffset.Size = new System.Drawing.Size(252, 16);
            this.lbloffset.Text = "Offset: Unknown";
            this.status.Location = new System.Drawing.Point(12, 98);
            this.status.Size = new System.Drawing.Size(252, 20);
            this.ClientSize = new System.Drawing.Size(278, 126);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.channelLabel, this.channel, this.zero, this.show, this.reset,
                this.lbloffset, this.status });
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmA2_analog_zero";
            this.Text = "Analog Sensor Zero";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
