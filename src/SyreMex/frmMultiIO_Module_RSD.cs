using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Multi-IO module's remote shutdown links: each row de-energizes a relay when a register of a remote node
    // reaches a threshold. Read lists them ("rsd list", one "RSD <n>: relay,node,register,threshold" line each);
    // Write erases them, sets each row ("rsd set <n> relay,node,register,threshold") and saves them ("rsd save").
    public partial class frmMultiIO_Module_RSD : Form
    {
        private frmMultiIO_Module theParent;

        public frmMultiIO_Module_RSD(frmMultiIO_Module parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        // a line of the module's list, filled in by the module form's parser
        public void add_link_setting(string line)
        {
            int colon = line.IndexOf(':');
            if (colon < 0)
                return;
            string[] values = line.Substring(colon + 1).Trim().Split(',');
            if (values.Length == links.ColumnCount)
                links.Rows.Add(values);
        }

        private bool rsdCommand(frmMultiIO_Module.MIOMCommand cmd, string command)
        {
            if (theParent.mbcommand(cmd, command, 5))
                return true;
            theParent.curCommand = frmMultiIO_Module.MIOMCommand.NONE;
            return false;
        }

        private bool readLinks()
        {
            links.Rows.Clear();
            return rsdCommand(frmMultiIO_Module.MIOMCommand.RSD_LIST, "rsd list");
        }

        private bool writeLinks()
        {
            if (!rsdCommand(frmMultiIO_Module.MIOMCommand.RSD_ERASE, "rsd erase"))
                return false;
            int n = 0;
            foreach (DataGridViewRow row in links.Rows)
            {
                if (row.IsNewRow)
                    continue;
                string[] values = new string[links.ColumnCount];
                for (int i = 0; i < values.Length; i++)
                    values[i] = Convert.ToString(row.Cells[i].Value).Trim();
                if (!rsdCommand(frmMultiIO_Module.MIOMCommand.RSD_SET, "rsd set " + n++ + " " + string.Join(",", values)))
                    return false;
            }
            return rsdCommand(frmMultiIO_Module.MIOMCommand.RSD_SAVE, "rsd save") && readLinks();
        }

        private void readButton_Click(object sender, EventArgs e)
        {
            if (!theParent.serialPort.IsOpen || !theParent.RSDSettingsSupported)
            {
                status.Text = "Not supported: connect to a module of version 0.06 or later";
                return;
            }
            status.Text = "Reading remote shutdown settings...";
            status.Text = readLinks() ? "Success" : "Timed out reading remote shutdown settings";
        }

        private void writeButton_Click(object sender, EventArgs e)
        {
            if (!theParent.serialPort.IsOpen || !theParent.RSDSettingsSupported)
            {
                status.Text = "Not supported: connect to a module of version 0.06 or later";
                return;
            }
            status.Text = "Writing remote shutdown settings...";
            status.Text = writeLinks() ? "Success" : "Failed writing remote shutdown settings";
        }

        // closing the window only hides it; the module form disposes it
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
