/*
 * Checks that the specific gravity is positive, packs it as a tag byte followed by its 4 float
 * bytes, and hands that payload to the configuration window's setParameters. The status label
 * shows the result, and closing by the user only hides the form.
 */
using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The specific gravity of the measured liquid (a float, tag CHEM_INJ_SPEC_GRAV)
    public partial class frmNodeChecker_config_specGravity : Form
    {
        private frmNodeChecker_config config;

        public frmNodeChecker_config_specGravity(frmNodeChecker_config owner)
        {
            InitializeComponent();
            config = owner;
        }

        private void setSpecGravity_Click(object sender, EventArgs e)
        {
            float sg;
            // Zero and negative values are refused, so 0 or -1.2 never reach the node.
            if (!float.TryParse(specgravity.Text, out sg) || sg <= 0)
            {
                status.Text = "Invalid specific gravity";
                return;
            }
            status.Text = "Setting specific gravity...";
            // BitConverter uses the host's byte order, so on little-endian Windows the low byte
            // comes first.
            byte[] value = BitConverter.GetBytes(sg);
            byte[] payload = { (byte)sfConfig.NCConfigTag.CHEM_INJ_SPEC_GRAV, value[0], value[1], value[2], value[3] };
            if (config.setParameters(payload, "Set Specific Gravity to " + sg))
                status.Text = "Success";
            else
                status.Text = "Failed to set the specific gravity";
        }

        // closing the window only hides it; the configuration window keeps it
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
