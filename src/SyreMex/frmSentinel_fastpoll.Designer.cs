namespace SyreMex
{
    partial class frmSentinel_fastpoll
    {
        private System.Windows.Forms.Label lblmode;
        private System.Windows.Forms.ComboBox fpollmode;
        private System.Windows.Forms.Label lblregister;
        private System.Windows.Forms.CheckedListBox registers;
        private System.Windows.Forms.Label lblthreshold;
        public System.Windows.Forms.TextBox changethreshold;
        private System.Windows.Forms.Label lblduration;
        public System.Windows.Forms.TextBox fpollduration;
        private System.Windows.Forms.Button setTrigger;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.lblmode = new System.Windows.Forms.Label();
            this.fpollmode = new System.Windows.Forms.ComboBox();
            this.lblregister = new System.Windows.Forms.Label();
            this.registers = new System.Windows.Forms.CheckedListBox();
            this.lblthreshold = new System.Windows.Forms.Label();
            this.changethreshold = new System.Windows.Forms.TextBox();
            this.lblduration = new System.Windows.Forms.Label();
            this.fpollduration = new System.Windows.Forms.TextBox();
            this.setTrigger = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // lblmode
            //
            this.lblmode.Location = new System.Drawing.Point(12, 16);
            this.lblmode.Name = "lblmode";
            this.lblmode.Size = new System.Drawing.Size(90, 15);
            this.lblmode.Text = "Mode";
            //
            // fpollmode
            //
            this.fpollmode.Location = new System.Drawing.Point(110, 12);
            this.fpollmode.Name = "fpollmode";
            this.fpollmode.Size = new System.Drawing.Size(180, 21);
            this.fpollmode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.fpollmode.Items.AddRange(new object[] { "Off", "Continuous", "Threshold" });
            //
            // lblregister
            //
            this.lblregister.Location = new System.Drawing.Point(12, 42);
            this.lblregister.Name = "lblregister";
            this.lblregister.Size = new System.Drawing.Size(90, 15);
            this.lblregister.Text = "Monitored Value";
            //
            // registers
            //
            this.registers.Location = new System.Drawing.Point(110, 40);
            this.registers.Name = "registers";
            this.registers.Size = new System.Drawing.Size(180, 80);
            this.registers.CheckOnClick = true;
            //
            // lblthreshold
            //
            this.lblthreshold.Location = new System.Drawing.Point(12, 132);
            this.lblthreshold.Name = "lblthreshold";
            this.lblthreshold.Size = new System.Drawing.Size(90, 15);
            this.lblthreshold.Text = "Change Threshold";
            //
            // changethreshold
            //
            this.changethreshold.Location = new System.Drawing.Point(110, 128);
            this.changethreshold.Name = "changethreshold";
            this.changethreshold.Size = new System.Drawing.Size(180, 20);
            //
            // lblduration
            //
            this.lblduration.Location = new System.Drawing.Point(12, 160);
            this.lblduration.Name = "lblduration";
            this.lblduration.Size = new System.Drawing.Size(90, 15);
            this.lblduration.Text = "Duration (s)";
            //
            // fpollduration
            //
            this.fpollduration.Location = new System.Drawing.Point(110, 156);
            this.fpollduration.Name = "fpollduration";
            this.fpollduration.Size = new System.Drawing.Size(180, 20);
            //
            // setTrigger
            //
            this.setTrigger.Location = new System.Drawing.Point(215, 190);
            this.setTrigger.Name = "setTrigger";
            this.setTrigger.Size = new System.Drawing.Size(75, 23);
            this.setTrigger.Text = "Set";
            this.setTrigger.Click += new System.EventHandler(this.setTrigger_Click);
            this.setTrigger.UseVisualStyleBackColor = true;
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 195);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(195, 18);
            //
            // frmSentinel_fastpoll
            //
            this.ClientSize = new System.Drawing.Size(304, 229);
            this.Controls.Add(this.lblmode);
            this.Controls.Add(this.fpollmode);
            this.Controls.Add(this.lblregister);
            this.Controls.Add(this.registers);
            this.Controls.Add(this.lblthreshold);
            this.Controls.Add(this.changethreshold);
            this.Controls.Add(this.lblduration);
            this.Controls.Add(this.fpollduration);
            this.Controls.Add(this.setTrigger);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frmSentinel_fastpoll";
            this.Text = "Adaptive Reporting Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
