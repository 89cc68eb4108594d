namespace SyreMex
{
    partial class frmGW_file
    {
        private System.Windows.Forms.ListView fileList;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnUpgrade;
        private System.Windows.Forms.TextBox filebox;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnUpload;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Label statuslabel;
        private System.Windows.Forms.Label lblNotes;
        private System.Windows.Forms.TextBox releaseNotes;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.OpenFileDialog openFileDialog;

        private void InitializeComponent()
        {
            this.fileList = new System.Windows.Forms.ListView();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnUpgrade = new System.Windows.Forms.Button();
            this.filebox = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnUpload = new System.Windows.Forms.Button();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.statuslabel = new System.Windows.Forms.Label();
            this.lblNotes = new System.Windows.Forms.Label();
            this.releaseNotes = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            //
            // fileList: the columns of sffs_file.GetListViewColumns
            //
            this.fileList.Columns.Add("Name", 150);
            this.fileList.Columns.Add("File ID", 80);
            this.fileList.Columns.Add("Size", 60);
            this.fileList.Columns.Add("Device", 100);
            this.fileList.Columns.Add("Type", 45);
            this.fileList.Columns.Add("Version", 55);
            this.fileList.Columns.Add("CRC", 45);
            this.fileList.FullRowSelect = true;
            this.fileList.HideSelection = false;
            this.fileList.Location = new System.Drawing.Point(12, 12);
            this.fileList.MultiSelect = false;
            this.fileList.Name = "fileList";
            this.fileList.Size = new System.Drawing.Size(560, 200);
            this.fileList.View = System.Windows.Forms.View.Details;
            //
            // btnRefresh
            //
            this.btnRefresh.Location = new System.Drawing.Point(12, 218);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(75, 23);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            //
            // btnUpgrade
            //
            this.btnUpgrade.Location = new System.Drawing.Point(93, 218);
            this.btnUpgrade.Name = "btnUpgrade";
            this.btnUpgrade.Size = new System.Drawing.Size(75, 23);
            this.btnUpgrade.Text = "Upgrade";
            this.btnUpgrade.Click += new System.EventHandler(this.btnUpgrade_Click);
            //
            // filebox
            //
            this.filebox.Location = new System.Drawing.Point(12, 252);
            this.filebox.Name = "filebox";
            this.filebox.ReadOnly = true;
            this.filebox.Size = new System.Drawing.Size(398, 20);
            //
            // btnBrowse
            //
            this.btnBrowse.Location = new System.Drawing.Point(416, 251);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(75, 23);
            this.btnBrowse.Text = "Browse...";
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            //
            // btnUpload
            //
            this.btnUpload.Location = new System.Drawing.Point(497, 251);
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.Size = new System.Drawing.Size(75, 23);
            this.btnUpload.Text = "Upload";
            this.btnUpload.Click += new System.EventHandler(this.btnUpload_Click);
            //
            // progress
            //
            this.progress.Location = new System.Drawing.Point(12, 280);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(560, 20);
            //
            // statuslabel
            //
            this.statuslabel.Location = new System.Drawing.Point(12, 306);
            this.statuslabel.Name = "statuslabel";
            this.statuslabel.Size = new System.Drawing.Size(560, 20);
            //
            // lblNotes
            //
            this.lblNotes.AutoSize = true;
            this.lblNotes.Location = new System.Drawing.Point(12, 330);
            this.lblNotes.Name = "lblNotes";
            this.lblNotes.Text = "Release Notes";
            //
            // releaseNotes
            //
            this.releaseNotes.Location = new System.Drawing.Point(12, 348);
            this.releaseNotes.Multiline = true;
            this.releaseNotes.Name = "releaseNotes";
            this.releaseNotes.ReadOnly = true;
            this.releaseNotes.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.releaseNotes.Size = new System.Drawing.Size(560, 120);
            //
            // btnClose
            //
            this.btnClose.Location = new System.Drawing.Point(497, 476);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            //
            // openFileDialog
            //
            this.openFileDialog.Filter = "All Files (*.*)|*.*";
            //
            // frmGW_file
            //
            this.ClientSize = new System.Drawing.Size(584, 511);
            this.Controls.Add(this.fileList);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.btnUpgrade);
            this.Controls.Add(this.filebox);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.btnUpload);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.statuslabel);
            this.Controls.Add(this.lblNotes);
            this.Controls.Add(this.releaseNotes);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGW_file";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gateway File Manager";
            this.Shown += new System.EventHandler(this.frmGW_file_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
