namespace SyreMex
{
    partial class frmGW_ota_remote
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

        private void InitializeComponent()
        {
            this.ncconfiglist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.lblnodetype = new System.Windows.Forms.Label();
            this.nodetype = new System.Windows.Forms.Label();
            this.refreshbtn = new System.Windows.Forms.Button();
            this.ncconfiglabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblnodetype
            // 
            this.lblnodetype.AutoSize = true;
            this.lblnodetype.Location = new System.Drawing.Point(12, 15);
            this.lblnodetype.Name = "lblnodetype";
            this.lblnodetype.Text = "Device Type:";
            // 
            // nodetype
            // 
            this.nodetype.Location = new System.Drawing.Point(100, 15);
            this.nodetype.Name = "nodetype";
            this.nodetype.Size = new System.Drawing.Size(220, 15);
            // 
            // ncconfiglist
            // 
            this.ncconfiglist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Field,
            this.Value});
            this.ncconfiglist.FullRowSelect = true;
            this.ncconfiglist.GridLines = true;
            this.ncconfiglist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.ncconfiglist.HideSelection = false;
            this.ncconfiglist.Location = new System.Drawing.Point(12, 40);
            this.ncconfiglist.Name = "ncconfiglist";
            this.ncconfiglist.Size = new System.Drawing.Size(320, 330);
            this.ncconfiglist.TabIndex = 0;
            this.ncconfiglist.UseCompatibleStateImageBehavior = false;
            this.ncconfiglist.View = System.Windows.Forms.View.Details;
            // 
            // Field
            // 
            this.Field.Text = "Field";
            this.Field.Width = 160;
            // 
            // Value
            // 
            this.Value.Text = "Value";
            this.Value.Width = 150;
            // 
            // refreshbtn
            // 
            this.refreshbtn.Enabled = false;
            this.refreshbtn.Location = new System.Drawing.Point(12, 380);
            this.refreshbtn.Name = "refreshbtn";
            this.refreshbtn.Size = new System.Drawing.Size(100, 25);
            this.refreshbtn.TabIndex = 1;
            this.refreshbtn.Text = "Refresh";
            this.refreshbtn.UseVisualStyleBackColor = true;
            this.refreshbtn.Click += new System.EventHandler(this.refreshbtn_Click);
            // 
            // ncconfiglabel
            // 
            this.ncconfiglabel.Location = new System.Drawing.Point(12, 412);
            this.ncconfiglabel.Name = "ncconfiglabel";
            this.ncconfiglabel.Size = new System.Drawing.Size(320, 30);
            // 
            // frmGW_ota_remote
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 450);
            this.Controls.Add(this.ncconfiglist);
            this.Controls.Add(this.lblnodetype);
            this.Controls.Add(this.nodetype);
            this.Controls.Add(this.refreshbtn);
            this.Controls.Add(this.ncconfiglabel);
            this.Name = "frmGW_ota_remote";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGW_ota_remote_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ListView ncconfiglist;
        private System.Windows.Forms.ColumnHeader Field;
        private System.Windows.Forms.ColumnHeader Value;
        protected System.Windows.Forms.Label lblnodetype;
        public System.Windows.Forms.Label nodetype;
        private System.Windows.Forms.Button refreshbtn;
        protected System.Windows.Forms.Label ncconfiglabel;
    }
}
