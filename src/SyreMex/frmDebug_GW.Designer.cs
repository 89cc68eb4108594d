namespace SyreMex
{
    partial class frmDebug_GW
    {
        public System.Windows.Forms.TextBox debugterminal;
        private System.Windows.Forms.TextBox commandbox;

        private void InitializeComponent()
        {
            this.debugterminal = new System.Windows.Forms.TextBox();
            this.commandbox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            //
            // debugterminal
            //
            this.debugterminal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.debugterminal.Font = new System.Drawing.Font("Courier New", 9F);
            this.debugterminal.Multiline = true;
            this.debugterminal.Name = "debugterminal";
            this.debugterminal.ReadOnly = true;
            this.debugterminal.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            //
            // commandbox
            //
            this.commandbox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.commandbox.Font = new System.Drawing.Font("Courier New", 9F);
            this.commandbox.Name = "commandbox";
            this.commandbox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.commandbox_KeyDown);
            //
            // frmDebug_GW
            //
            this.ClientSize = new System.Drawing.Size(600, 400);
            this.Controls.Add(this.debugterminal);
            this.Controls.Add(this.commandbox);
            this.Name = "frmDebug_GW";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
