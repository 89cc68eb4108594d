namespace SyreMex
{
    partial class frmGW_output_digital
    {
        private System.Windows.Forms.Button btnGet;
        private System.Windows.Forms.Button btnSet;
        private System.Windows.Forms.Button btnOverride;
        private System.Windows.Forms.Button btnRelease;
        private System.Windows.Forms.Label lblStatus;

        private void InitializeComponent()
        {
            this.btnGet = new System.Windows.Forms.Button();
            this.btnSet = new System.Windows.Forms.Button();
            this.btnOverride = new System.Windows.Forms.Button();
            this.btnRelease = new System.Windows.Forms.Button();
            this.lblStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // outputs: one row of 8 a board
            //
            for (int i = 0; i < 24; i++)
            {
                this.outputs[i] = new System.Windows.Forms.CheckBox();
                this.outputs[i].Location = new System.Drawing.Point(12 + (i % 8) * 55, 12 + (i / 8) * 28);
                this.outputs[i].Name = "output" + (i + 1).ToString();
                this.outputs[i].Size = new System.Drawing.Size(52, 20);
                this.outputs[i].Text = (i + 1).ToString();
                this.Controls.Add(this.outputs[i]);
            }
            //
            // btnGet
            //
            this.btnGet.Location = new System.Drawing.Point(12, 100);
            this.btnGet.Name = "btnGet";
            this.btnGet.Size = new System.Drawing.Size(100, 25);
            this.btnGet.Text = "Get";
            this.btnGet.Click += new System.EventHandler(this.btnGet_Click);
            //
            // btnSet
            //
            this.btnSet.Location = new System.Drawing.Point(120, 100);
            this.btnSet.Name = "btnSet";
            this.btnSet.Size = new System.Drawing.Size(100, 25);
            this.btnSet.Text = "Set";
            this.btnSet.Click += new System.EventHandler(this.btnSet_Click);
            //
            // btnOverride
            //
            this.btnOverride.Location = new System.Drawing.Point(228, 100);
            this.btnOverride.Name = "btnOverride";
            this.btnOverride.Size = new System.Drawing.Size(100, 25);
            this.btnOverride.Text = "Override";
            this.btnOverride.Click += new System.EventHandler(this.btnOverride_Click);
            //
            // btnRelease
            //
            this.btnRelease.Location = new System.Drawing.Point(336, 100);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new System.Drawing.Size(100, 25);
            this.btnRelease.Text = "Release";
            this.btnRelease.Click += new System.EventHandler(this.btnRelease_Click);
            //
            // lblStatus
            //
            this.lblStatus.Location = new System.Drawing.Point(12, 134);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(424, 20);
            //
            // frmGW_output_digital
            //
            this.ClientSize = new System.Drawing.Size(456, 162);
            this.Controls.Add(this.btnGet);
            this.Controls.Add(this.btnSet);
            this.Controls.Add(this.btnOverride);
            this.Controls.Add(this.btnRelease);
            this.Controls.Add(this.lblStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "frmGW_output_digital";
            this.Text = "Digital Output Module";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGW_output_digital_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
