namespace SyreMex
{
    partial class frmGW485
    {
        public System.Windows.Forms.RichTextBox rs485detail;
        private System.Windows.Forms.Panel optionsPanel;
        private System.Windows.Forms.CheckBox chkHexDump;
        private System.Windows.Forms.CheckBox chkCRCs;
        private System.Windows.Forms.CheckBox chkAutoScroll;

        private void InitializeComponent()
        {
            this.rs485detail = new System.Windows.Forms.RichTextBox();
            this.optionsPanel = new System.Windows.Forms.Panel();
            this.chkHexDump = new System.Windows.Forms.CheckBox();
            this.chkCRCs = new System.Windows.Forms.CheckBox();
            this.chkAutoScroll = new System.Windows.Forms.CheckBox();
            this.optionsPanel.SuspendLayout();
            this.SuspendLayout();
            //
            // rs485detail
            //
            this.rs485detail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rs485detail.Font = new System.Drawing.Font("Courier New", 9F);
            this.rs485detail.Name = "rs485detail";
            this.rs485detail.ReadOnly = true;
            //
            // optionsPanel
            //
            this.optionsPanel.Controls.Add(this.chkHexDump);
            this.optionsPanel.Controls.Add(this.chkCRCs);
            this.optionsPanel.Controls.Add(this.chkAutoScroll);
            this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.optionsPanel.Name = "optionsPanel";
            this.optionsPanel.Size = new System.Drawing.Size(700, 32);
            //
            // chkHexDump
            //
            this.chkHexDump.Location = new System.Drawing.Point(8, 6);
            this.chkHexDump.Name = "chkHexDump";
            this.chkHexDump.Size = new System.Drawing.Size(120, 20);
            this.chkHexDump.Text = "Show hex dump";
            //
            // chkCRCs
            //
            this.chkCRCs.Location = new System.Drawing.Point(136, 6);
            this.chkCRCs.Name = "chkCRCs";
            this.chkCRCs.Size = new System.Drawing.Size(100, 20);
            this.chkCRCs.Text = "Show CRCs";
            //
            // chkAutoScroll
            //
            this.chkAutoScroll.Checked = true;
            this.chkAutoScroll.Location = new System.Drawing.Point(244, 6);
            this.chkAutoScroll.Name = "chkAutoScroll";
            this.chkAutoScroll.Size = new System.Drawing.Size(100, 20);
            this.chkAutoScroll.Text = "Auto scroll";
            //
            // frmGW485
            //
            this.ClientSize = new System.Drawing.Size(700, 450);
            this.Controls.Add(this.rs485detail);
            this.Controls.Add(this.optionsPanel);
            this.Name = "frmGW485";
            this.Text = "RS-485 Debug Details";
            this.optionsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
