namespace SyreMex
{
    partial class frmGW_network_map
    {
        private System.Windows.Forms.TreeView networkTree;
        private System.Windows.Forms.Button btnRefresh;

        private void InitializeComponent()
        {
            this.networkTree = new System.Windows.Forms.TreeView();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // networkTree
            //
            this.networkTree.Location = new System.Drawing.Point(12, 12);
            this.networkTree.Name = "networkTree";
            this.networkTree.Size = new System.Drawing.Size(400, 360);
            //
            // btnRefresh
            //
            this.btnRefresh.Location = new System.Drawing.Point(12, 380);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 25);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            //
            // frmGW_network_map
            //
            this.ClientSize = new System.Drawing.Size(424, 414);
            this.Controls.Add(this.networkTree);
            this.Controls.Add(this.btnRefresh);
            this.Name = "frmGW_network_map";
            this.Text = "Network Map";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmGW_network_map_FormClosing);
            this.ResumeLayout(false);
        }
    }
}
