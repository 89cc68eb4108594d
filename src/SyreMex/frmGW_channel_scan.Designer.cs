namespace SyreMex
{
    partial class frmGW_channel_scan
    {
        private System.Windows.Forms.ListBox resultList;

        private void InitializeComponent()
        {
            this.resultList = new System.Windows.Forms.ListBox();
            this.SuspendLayout();
            //
            // resultList
            //
            this.resultList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.resultList.Name = "resultList";
            //
            // frmGW_channel_scan
            //
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.Controls.Add(this.resultList);
            this.Name = "frmGW_channel_scan";
            this.Text = "Radio Channel Survey";
            this.ResumeLayout(false);
        }
    }
}
