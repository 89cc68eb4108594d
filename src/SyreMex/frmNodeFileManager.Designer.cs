namespace SyreMex
{
    partial class frmNodeFileManager
    {
        private System.Windows.Forms.TextBox filebox;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Label statuslabel;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.filebox = new System.Windows.Forms.TextBox();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.statuslabel = new System.Windows.Forms.Label();
            this.btnUpload = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // filebox
            //
            this.filebox.Location = new System.Drawing.Point(12, 12);
            this.filebox.Name = "filebox";
            this.filebox.ReadOnly = true;
            this.filebox.Size = new System.Drawing.Size(400, 20);
            //
            // progress
            //
            this.progress.Location = new System.Drawing.Point(12, 40);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(400, 20);
            //
            // statuslabel
            //
            this.statuslabel.Location = new System.Drawing.Point(12, 68);
            this.statuslabel.Name = "statuslabel";
            this.statuslabel.Size = new System.Drawing.Size(400, 20);
            //
            // btnUpload
            //
            this.btnUpload.Location = new System.Drawing.Point(256, 96);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.Text = "Upload";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(337, 96);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // frmNodeFileManager
            //
            this.ClientSize = new System.Drawing.Size(424, 131);
            this.ControlBox = false;
            this.Controls.Add(this.filebox);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.statuslabel);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmNodeFileManager";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Firmware Upgrade";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
