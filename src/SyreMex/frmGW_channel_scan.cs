using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The radio channel survey: frmGW's parser hands it each "Channel Scan:" line of the survey
    public partial class frmGW_channel_scan : Form
    {
        public frmGW_channel_scan()
        {
            InitializeComponent();
        }

        public void parseResults(string line)
        {
            int i = line.IndexOf("Channel Scan:");
            resultList.Items.Add(line.Substring(i + "Channel Scan:".Length).Trim());
        }
    }
}
