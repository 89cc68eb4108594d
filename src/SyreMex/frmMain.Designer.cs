namespace SyreMex
{
    partial class frmMain
    {
        private System.Windows.Forms.Label portLabel;
        private System.Windows.Forms.ComboBox portList;
        private System.Windows.Forms.Label productLabel;
        private System.Windows.Forms.ComboBox productList;
        private System.Windows.Forms.Button openButton;

        private void InitializeComponent()
        {
            this.portLabel = new System.Windows.Forms.Label();
            this.portList = new System.Windows.Forms.ComboBox();
            this.productLabel = new System.Windows.Forms.Label();
            this.productList = new System.Windows.Forms.ComboBox();
            this.openButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // portLabel
            //
            this.portLabel.AutoSize = true;
            this.portLabel.Location = new System.Drawing.Point(12, 15);
            this.portLabel.Name = "portLabel";
            this.portLabel.Text = "COM Port";
            //
            // portList
            //
            this.portList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.portList.Location = new System.Drawing.Point(80, 12);
            this.portList.Name = "portList";
            this.portList.Size = new System.Drawing.Size(220, 21);
            //
            // productLabel
            //
            this.productLabel.AutoSize = true;
            this.productLabel.Location = new System.Drawing.Point(12, 45);
            this.productLabel.Name = "productLabel";
            this.productLabel.Text = "Product";
            //
            // productList
            //
            this.productList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.productList.Location = new System.Drawing.Point(80, 42);
            this.productList.Name = "productList";
            this.productList.Size = new System.Drawing.Size(220, 21);
            //
            // openButton
            //
            this.openButton.Location = new System.Drawing.Point(225, 75);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(75, 23);
            this.openButton.Text = "Open";
            this.openButton.Click += new System.EventHandler(this.openButton_Click);
            //
            // frmMain
            //
            this.ClientSize = new System.Drawing.Size(314, 110);
            this.Controls.Add(this.portLabel);
            this.Controls.Add(this.portList);
            this.Controls.Add(this.productLabel);
            this.Controls.Add(this.productList);
            this.Controls.Add(this.openButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmMain";
            this.Text = "SyreMex";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
