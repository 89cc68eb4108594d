namespace SyreMex
{
    partial class frmNodeChecker
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public System.Windows.Forms.ListView radiolist;
        private System.Windows.Forms.ColumnHeader fieldColumn;
        private System.Windows.Forms.ColumnHeader valueColumn;
        public System.Windows.Forms.CheckBox cryptoOn;
        public System.Windows.Forms.TextBox cryptoKey;
        private System.Windows.Forms.Label lblnodeid;
        private System.Windows.Forms.TextBox nodeidbox;
        private System.Windows.Forms.Button btnConfigure;
        private System.Windows.Forms.Label status;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem debugTerminalToolStripMenuItem;
        private System.Windows.Forms.Timer readTimer;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.radiolist = new System.Windows.Forms.ListView();
            this.fieldColumn = new System.Windows.Forms.ColumnHeader();
            this.valueColumn = new System.Windows.Forms.ColumnHeader();
            this.cryptoOn = new System.Windows.Forms.CheckBox();
            this.cryptoKey = new System.Windows.Forms.TextBox();
            this.lblnodeid = new System.Windows.Forms.Label();
            this.nodeidbox = new System.Windows.Forms.TextBox();
            this.btnConfigure = new System.Windows.Forms.Button();
            this.status = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.debugTerminalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.readTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            this.readTimer.Interval = 10;
            this.readTimer.Tick += new System.EventHandler(this.poll);
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.debugTerminalToolStripMenuItem });
            this.debugTerminalToolStripMenuItem.Text = "Debug Terminal";
            this.debugTerminalToolStripMenuItem.Click += new System.EventHandler(this.debugTerminalToolStripMenuItem_Click);
            this.radiolist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.fieldColumn, this.valueColumn });
            this.radiolist.GridLines = true;
            this.radiolist.View = System.Windows.Forms.View.Details;
            this.radiolist.Location = new System.Drawing.Point(12, 32);
            this.radiolist.Size = new System.Drawing.Size(300, 140);
            this.fieldColumn.Text = "Field";
            this.fieldColumn.Width = 120;
            this.valueColumn.Text = "Value";
            this.valueColumn.Width = 170;
            foreach (string field in new string[] { "Firmware", "Node Modbus ID", "Node Device Type", "Group", "Network", "Key" })
                this.radiolist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { field, "Unknown" }));
            this.cryptoOn.Enabled = false;
            this.cryptoOn.Location = new System.Drawing.Point(12, 180);
            this.cryptoOn.Size = new System.Drawing.Size(90, 20);
            this.cryptoOn.Text = "Encryption";
            this.cryptoKey.ReadOnly = true;
            this.cryptoKey.Location = new System.Drawing.Point(110, 180);
            this.cryptoKey.Size = new System.Drawing.Size(202, 20);
            this.lblnodeid.Location = new System.Drawing.Point(12, 213);
            this.lblnodeid.Size = new System.Drawing.Size(90, 16);
            this.lblnodeid.Text = "Node Modbus ID";
            this.nodeidbox.Location = new System.Drawing.Point(110, 210);
            this.nodeidbox.Size = new System.Drawing.Size(60, 20);
            this.btnConfigure.Enabled = false;
            this.btnConfigure.Location = new System.Drawing.Point(180, 208);
            this.btnConfigure.Size = new System.Drawing.Size(132, 23);
            this.btnConfigure.Text = "Configure Node";
            this.btnConfigure.Click += new System.EventHandler(this.btnConfigure_Click);
            this.status.Location = new System.Drawing.Point(12, 242);
            this.status.Size = new System.Drawing.Size(300, 20);
            this.ClientSize = new System.Drawing.Size(324, 270);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { this.radiolist, this.cryptoOn, this.cryptoKey, this.lblnodeid, this.nodeidbox, this.btnConfigure, this.status, this.menuStrip1 });
            this.MainMenuStrip = this.menuStrip1;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmNodeChecker";
            this.Text = "Node Checker";
            this.Shown += new System.EventHandler(this.frmNodeChecker_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmNodeChecker_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
