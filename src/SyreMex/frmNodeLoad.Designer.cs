namespace SyreMex
{
    partial class frmNodeLoad
    {
        protected System.Windows.Forms.Label lblloadfile;
        protected System.Windows.Forms.TextBox nodeloadfile;
        protected System.Windows.Forms.Button btnopenfile;
        protected System.Windows.Forms.ProgressBar nodeloadprogress;
        protected System.Windows.Forms.Label lblstatus;
        protected System.Windows.Forms.Label nodeloadstatus;
        protected System.Windows.Forms.Label nodeloadversion;
        protected System.Windows.Forms.Button btnstartLoad;
        protected System.Windows.Forms.Button btnclose;
        protected System.Windows.Forms.OpenFileDialog openNodeFileDialog;

        private void InitializeComponent()
        {
            this.lblloadfile = new System.Windows.Forms.Label();
            this.nodeloadfile = new System.Windows.Forms.TextBox();
            this.btnopenfile = new System.Windows.Forms.Button();
            this.nodeloadprogress = new System.Windows.Forms.ProgressBar();
            this.lblstatus = new System.Windows.Forms.Label();
            this.nodeloadstatus = new System.Windows.Forms.Label();
            this.nodeloadversion = new System.Windows.Forms.Label();
            this.btnstartLoad = new System.Windows.Forms.Button();
            this.btnclose = new System.Windows.Forms.Button();
            this.openNodeFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            //
            // lblloadfile
            //
            this.lblloadfile.AutoSize = true;
            this.lblloadfile.Location = new System.Drawing.Point(12, 12);
            this.lblloadfile.Name = "lblloadfile";
            this.lblloadfile.Text = "Firmware File";
            //
            // nodeloadfile
            //
            this.nodeloadfile.BackColor = System.Drawing.SystemColors.Window;
            this.nodeloadfile.Location = new System.Drawing.Point(12, 30);
            this.nodeloadfile.Name = "nodeloadfile";
            this.nodeloadfile.ReadOnly = true;
            this.nodeloadfile.Size = new System.Drawing.Size(400, 20);
            this.nodeloadfile.TabIndex = 0;
            //
            // btnopenfile
            //
            this.btnopenfile.Location = new System.Drawing.Point(418, 29);
            this.btnopenfile.Name = "btnopenfile";
            this.btnopenfile.Size = new System.Drawing.Size(75, 22);
            this.btnopenfile.TabIndex = 1;
            this.btnopenfile.Text = "Browse...";
            this.btnopenfile.UseVisualStyleBackColor = true;
            this.btnopenfile.Click += new System.EventHandler(this.btnopenNodefile_Click);
            //
            // nodeloadprogress
            //
            this.nodeloadprogress.ForeColor = System.Drawing.Color.Navy;
            this.nodeloadprogress.Location = new System.Drawing.Point(12, 62);
            this.nodeloadprogress.Name = "nodeloadprogress";
            this.nodeloadprogress.Size = new System.Drawing.Size(481, 23);
            this.nodeloadprogress.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            //
            // lblstatus
            //
            this.lblstatus.AutoSize = true;
            this.lblstatus.Location = new System.Drawing.Point(12, 94);
            this.lblstatus.Name = "lblstatus";
            this.lblstatus.Text = "Status:";
            //
            // nodeloadstatus
            //
            this.nodeloadstatus.AutoSize = true;
            this.nodeloadstatus.Location = new System.Drawing.Point(60, 94);
            this.nodeloadstatus.Name = "nodeloadstatus";
            this.nodeloadstatus.Text = "Idle";
            //
            // nodeloadversion
            //
            this.nodeloadversion.AutoSize = true;
            this.nodeloadversion.Location = new System.Drawing.Point(12, 114);
            this.nodeloadversion.Name = "nodeloadversion";
            //
            // btnstartLoad
            //
            this.btnstartLoad.Location = new System.Drawing.Point(337, 140);
            this.btnstartLoad.Name = "btnstartLoad";
            this.btnstartLoad.Size = new System.Drawing.Size(75, 23);
            this.btnstartLoad.TabIndex = 2;
            this.btnstartLoad.Text = "Start";
            this.btnstartLoad.UseVisualStyleBackColor = true;
            this.btnstartLoad.Click += new System.EventHandler(this.btnstartNodeLoad_Click);
            //
            // btnclose
            //
            this.btnclose.Location = new System.Drawing.Point(418, 140);
            this.btnclose.Name = "btnclose";
            this.btnclose.Size = new System.Drawing.Size(75, 23);
            this.btnclose.TabIndex = 3;
            this.btnclose.Text = "Close";
            this.btnclose.UseVisualStyleBackColor = true;
            this.btnclose.Click += new System.EventHandler(this.btnclose_Click);
            //
            // openNodeFileDialog
            //
            this.openNodeFileDialog.Filter = "Firmware Image File (*.fwi)|*.fwi";
            //
            // frmNodeLoad
            //
            this.ClientSize = new System.Drawing.Size(505, 175);
            this.Controls.Add(this.lblloadfile);
            this.Controls.Add(this.nodeloadfile);
            this.Controls.Add(this.btnopenfile);
            this.Controls.Add(this.nodeloadprogress);
            this.Controls.Add(this.lblstatus);
            this.Controls.Add(this.nodeloadstatus);
            this.Controls.Add(this.nodeloadversion);
            this.Controls.Add(this.btnstartLoad);
            this.Controls.Add(this.btnclose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNodeLoad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Upgrade Mainboard Firmware";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmNodeLoad_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
