namespace SyreMex
{
    partial class frmSettingsSave
    {
        protected System.Windows.Forms.CheckedListBox settingsList;
        private System.Windows.Forms.Label fileLabel;
        private System.Windows.Forms.TextBox fileBox;
        private System.Windows.Forms.Button browseButton;
        private System.Windows.Forms.ProgressBar progress;
        private System.Windows.Forms.Label statusLabel;
        protected System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button closeButton;

        private void InitializeComponent()
        {
            this.settingsList = new System.Windows.Forms.CheckedListBox();
            this.fileLabel = new System.Windows.Forms.Label();
            this.fileBox = new System.Windows.Forms.TextBox();
            this.browseButton = new System.Windows.Forms.Button();
            this.progress = new System.Windows.Forms.ProgressBar();
            this.statusLabel = new System.Windows.Forms.Label();
            this.okButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // settingsList
            //
            this.settingsList.CheckOnClick = true;
            this.settingsList.Enabled = false;
            this.settingsList.Location = new System.Drawing.Point(12, 12);
            this.settingsList.Name = "settingsList";
            this.settingsList.Size = new System.Drawing.Size(360, 94);
            //
            // fileLabel
            //
            this.fileLabel.AutoSize = true;
            this.fileLabel.Location = new System.Drawing.Point(12, 119);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Text = "File";
            //
            // fileBox
            //
            this.fileBox.Location = new System.Drawing.Point(45, 116);
            this.fileBox.Name = "fileBox";
            this.fileBox.Size = new System.Drawing.Size(246, 20);
            //
            // browseButton
            //
            this.browseButton.Location = new System.Drawing.Point(297, 114);
            this.browseButton.Name = "browseButton";
            this.browseButton.Size = new System.Drawing.Size(75, 23);
            this.browseButton.Text = "Browse...";
            this.browseButton.Click += new System.EventHandler(this.browseButton_Click);
            //
            // progress
            //
            this.progress.Location = new System.Drawing.Point(12, 146);
            this.progress.Name = "progress";
            this.progress.Size = new System.Drawing.Size(360, 18);
            //
            // statusLabel
            //
            this.statusLabel.Location = new System.Drawing.Point(12, 172);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(198, 23);
            //
            // okButton
            //
            this.okButton.Location = new System.Drawing.Point(216, 172);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.Text = "Save";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            //
            // closeButton
            //
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Location = new System.Drawing.Point(297, 172);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.Text = "Close";
            //
            // frmSettingsSave
            //
            this.CancelButton = this.closeButton;
            this.ClientSize = new System.Drawing.Size(384, 207);
            this.Controls.Add(this.settingsList);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.fileBox);
            this.Controls.Add(this.browseButton);
            this.Controls.Add(this.progress);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.closeButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSettingsSave";
            this.Text = "Save Settings";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
