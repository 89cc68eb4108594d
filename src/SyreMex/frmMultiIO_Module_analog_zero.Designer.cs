namespace SyreMex
{
    partial class frmMultiIO_Module_analog_zero
    {
        private System.Windows.Forms.Label channellabel;
        private System.Windows.Forms.ComboBox channel;
        private System.Windows.Forms.Label lblzerovalue;
        public System.Windows.Forms.TextBox zeroval;
        public System.Windows.Forms.Label unitslow;
        private System.Windows.Forms.Button zeroButton;
        private System.Windows.Forms.Button showButton;
        private System.Windows.Forms.Button resetButton;
        public System.Windows.Forms.Label lbloffset;
        public System.Windows.Forms.Label lblnonzeroed;
        private System.Windows.Forms.Label status;

        private void InitializeComponent()
        {
            this.channellabel = new System.Windows.Forms.Label();
            this.channel = new System.Windows.Forms.ComboBox();
            this.lblzerovalue = new System.Windows.Forms.Label();
            this.zeroval = new System.Windows.Forms.TextBox();
            this.unitslow = new System.Windows.Forms.Label();
            this.zeroButton = new System.Windows.Forms.Button();
            this.showButton = new System.Windows.Forms.Button();
            this.resetButton = new System.Windows.Forms.Button();
            this.lbloffset = new System.Windows.Forms.Label();
            this.lblnonzeroed = new System.Windows.Forms.Label();
            this.status = new System.Windows.Forms.Label();
            this.SuspendLayout();
            //
            // channellabel
            //
            this.channellabel.AutoSize = true;
            this.channellabel.Location = new System.Drawing.Point(12, 15);
            this.channellabel.Name = "channellabel";
            this.channellabel.Text = "Analog Input:";
            //
            // channel
            //
            this.channel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.channel.Items.AddRange(new object[] { "Input 1", "Input 2", "Input 3", "Input 4", "Input 5", "Input 6", "Input 7", "Input 8" });
            this.channel.Location = new System.Drawing.Point(90, 12);
            this.channel.Name = "channel";
            this.channel.Size = new System.Drawing.Size(80, 21);
            //
            // lblzerovalue
            //
            this.lblzerovalue.AutoSize = true;
            this.lblzerovalue.Location = new System.Drawing.Point(12, 42);
            this.lblzerovalue.Name = "lblzerovalue";
            this.lblzerovalue.Text = "Zero Value:";
            //
            // zeroval
            //
            this.zeroval.Location = new System.Drawing.Point(90, 39);
            this.zeroval.Name = "zeroval";
            this.zeroval.Size = new System.Drawing.Size(80, 20);
            //
            // unitslow
            //
            this.unitslow.AutoSize = true;
            this.unitslow.Location = new System.Drawing.Point(176, 42);
            this.unitslow.Name = "unitslow";
            this.unitslow.Text = "units";
            //
            // zeroButton
            //
            this.zeroButton.Location = new System.Drawing.Point(12, 68);
            this.zeroButton.Name = "zeroButton";
            this.zeroButton.Size = new System.Drawing.Size(70, 23);
            this.zeroButton.Text = "Zero";
            this.zeroButton.UseVisualStyleBackColor = true;
            this.zeroButton.Click += new System.EventHandler(this.zeroButton_Click);
            //
            // showButton
            //
            this.showButton.Location = new System.Drawing.Point(88, 68);
            this.showButton.Name = "showButton";
            this.showButton.Size = new System.Drawing.Size(70, 23);
            this.showButton.Text = "Read";
            this.showButton.UseVisualStyleBackColor = true;
            this.showButton.Click += new System.EventHandler(this.showButton_Click);
            //
            // resetButton
            //
            this.resetButton.Location = new System.Drawing.Point(164, 68);
            this.resetButton.Name = "resetButton";
            this.resetButton.Size = new System.Drawing.Size(70, 23);
            this.resetButton.Text = "Reset";
            this.resetButton.UseVisualStyleBackColor = true;
            this.resetButton.Click += new System.EventHandler(this.resetButton_Click);
            //
            // lbloffset
            //
            this.lbloffset.Location = new System.Drawing.Point(12, 100);
            this.lbloffset.Name = "lbloffset";
            this.lbloffset.Size = new System.Drawing.Size(222, 13);
            this.lbloffset.Text = "Zero Offset: Unknown";
            //
            // lblnonzeroed
            //
            this.lblnonzeroed.Location = new System.Drawing.Point(12, 118);
            this.lblnonzeroed.Name = "lblnonzeroed";
            this.lblnonzeroed.Size = new System.Drawing.Size(222, 13);
            this.lblnonzeroed.Text = "Non-Zeroed Reading: Unknown";
            //
            // status
            //
            this.status.Location = new System.Drawing.Point(12, 138);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(222, 13);
            //
            // frmMultiIO_Module_analog_zero
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(246, 160);
            this.Controls.Add(this.channellabel);
            this.Controls.Add(this.channel);
            this.Controls.Add(this.lblzerovalue);
            this.Controls.Add(this.zeroval);
            this.Controls.Add(this.unitslow);
            this.Controls.Add(this.zeroButton);
            this.Controls.Add(this.showButton);
            this.Controls.Add(this.resetButton);
            this.Controls.Add(this.lbloffset);
            this.Controls.Add(this.lblnonzeroed);
            this.Controls.Add(this.status);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMultiIO_Module_analog_zero";
            this.Text = "Analog Sensor Zero";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
