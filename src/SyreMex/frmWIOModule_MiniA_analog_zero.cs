using System;
using System.Windows.Forms;

namespace SyreMex
{
    // The Wireless RSD's analog input zero: the zero offset is set to the reading entered, shown or reset.
    // On the port "scale zero 0 <value>" / "scale zero 0" / "scale zero 0 reset", answered "ZERO: 0 OFFS=<offset>";
    // over the air ZERO [channel 0, type, float], type 0x02 set, 0x82 show, 0x00 reset (types chosen). The module's
    // parsers show the offset here.
    public partial class frmWIOModule_MiniA_analog_zero : Form
    {
        private frmWIOModule_MiniA theParent;

        public frmWIOModule_MiniA_analog_zero(frmWIOModule_MiniA parent)
        {
            InitializeComponent();
            theParent = parent;
        }

        private void zeroCommand(frmWIOModule_MiniA.WIOMCommand cmd, string args, byte type, float value, string what)
        {
            status.Text = what + "...";
            bool success = false;
            // Remote config is tried before the serial port. With neither available, the result
            // stays false and "Failed" is shown.
            if (theParent.bRemoteConfig)
            {
                byte[] b = BitConverter.GetBytes(value);
                // Six-byte payload: channel 0, type, then the float's four bytes in this machine's
                // byte order.
                success = theParent.RC_Request(sfConfig.NCConfigCommand.ZERO, new byte[] { 0, type, b[0], b[1], b[2], b[3] });
            }
            else if (theParent.serialPort?.IsOpen == true)
            {
                success = theParent.mbcommand(cmd, "scale zero 0" + args, 5);
                if (!success)
                    theParent.curCommand = frmWIOModule_MiniA.WIOMCommand.NONE;
            }
            status.Text = success ? "Success" : "Failed " + what.ToLower();
        }

        private void zero_Click(object sender, EventArgs e)
        {
            float value;
            if (!float.TryParse(zeroval.Text, out value))
            {
                status.Text = "Invalid zero value";
                return;
            }
            // The text is parsed in the current culture but sent with the invariant culture and
            // "R", so the port always sees a '.' decimal point and the full value, e.g. " 1.5".
            zeroCommand(frmWIOModule_MiniA.WIOMCommand.SENSOR_ZERO, " " + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture), 0x02, value, "Zeroing the analog input");
        }

        private void show_Click(object sender, EventArgs e)
        {
            zeroCommand(frmWIOModule_MiniA.WIOMCommand.SENSOR_ZERO_SHOW, "", 0x82, 0, "Reading the zero offset");
        }

        private void reset_Click(object sender, EventArgs e)
        {
            zeroCommand(frmWIOModule_MiniA.WIOMCommand.SENSOR_ZERO_RESET, " reset", 0x00, 0, "Resetting the zero offset");
        }
    }
}
