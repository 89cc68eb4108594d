namespace SyreMex
{
    partial class frmGW_list
    {
        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // frmGW_list
            //
            this.ClientSize = new System.Drawing.Size(300, 200);
            this.Name = "frmGW_list";
            this.Text = "Gateways";
            this.ResumeLayout(false);
        }
    }
}
