namespace SyreMex
{
    partial class frmA2_SDI12v2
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
            this.a2configlist = new System.Windows.Forms.ListView();
            this.Field = new System.Windows.Forms.ColumnHeader();
            this.Value = new System.Windows.Forms.ColumnHeader();
            this.refreshbtn = new System.Windows.Forms.Button();
            this.ncconfiglabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // a2configlist
            // 
            this.a2configlist.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.Field,
            this.Value});
            this.a2configlist.FullRowSelect = true;
            this.a2configlist.GridLines = true;
            this.a2configlist.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.a2configlist.HideSelection = false;
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Product", "" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Mainboard Version", "" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Version", "" }));
            this.a2configlist.Items.Add(new System.Windows.Forms.ListViewItem(new string[] { "Radio Address", "" }));
            this.a2configlist.Location = new System.Drawing.Point(12, 12);
            this.a2configlist.Name = "a2configlist";
            this.a2configlist.Size = new System.Drawing.Size(320, 330);
            this.a2configlist.TabIndex = 0;
            this.a2configlist.UseCompatibleStateImageBehavior = false;
            this.a2configlist.View = System.Windows.Forms.View.Details;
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
            this.refreshbtn.Location = new System.Drawing.Point(12, 352);
            this.refreshbtn.Name = "refreshbtn";
            this.refreshbtn.Size = new System.Drawing.Size(100, 25);
            this.refreshbtn.TabIndex = 1;
            this.refreshbtn.Text = "Refresh";
            this.refreshbtn.UseVisualStyleBackColor = true;
            this.refreshbtn.Click += new System.EventHandler(this.refreshbtn_Click);
            // 
            // ncconfiglabel
            // 
            this.ncconfiglabel.Location = new System.Drawing.Point(12, 384);
            this.ncconfiglabel.Name = "ncconfiglabel";
            this.ncconfiglabel.Size = new System.Drawing.Size(320, 30);
            // 
            // frmA2_SDI12v2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(344, 422);
            this.Controls.Add(this.a2configlist);
            this.Controls.Add(this.refreshbtn);
            this.Controls.Add(this.ncconfiglabel);
            this.Name = "frmA2_SDI12v2";
            this.Text = "Edit Configuration - A2 SDI-12 V2";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmA2_SDI12v2_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.ListView a2configlist;
        private System.Windows.Forms.ColumnHeader Field;
        private System.Windows.Forms.ColumnHeader Value;
        private System.Windows.Forms.Button refreshbtn;
        private System.Windows.Forms.Label ncconfiglabel;
    }
}
