/*
 * Copies cached device settings (check-in interval, Modbus id, node name and HART device
 * selection) into the form's controls. Each FILL_ method returns early while its cached value
 * still equals the unknown sentinel. Otherwise it writes the control and resets the background to
 * the window color. The HART methods set checkboxes from a 16-bit mask. bIgnoreHARTDeviceChange is
 * set to true during those edits and cleared afterwards. FILL_hartdevices also colors each box by
 * connection state and rebuilds the register list from the selected mask.
 */
using System.Windows.Forms;
using System.Drawing;

namespace SyreMex
{
    public partial class frmLinkScout : Form, IToolkitForm, ImportExport_PrimarySettings, IHaveSerialPort, IRemoteConfig
    {
        private void FILL_checkinInterval()
        {
            if (unknown_uint == currentCheckinIntSeconds)
                return;

            if (currentCheckinIntSeconds < default_checkin_interval)
                this.checkinbox.Text = currentCheckinIntSeconds.ToString() + " seconds";
            else if (currentCheckinIntSeconds == default_checkin_interval)
                this.checkinbox.Text = "1 minute";
            else
                this.checkinbox.Text = (currentCheckinIntSeconds / default_checkin_interval).ToString() + " minutes";

            setBackColor(this.checkinbox, System.Drawing.SystemColors.Window);
        }

        private void FILL_modbusId()
        {
            if (unknown_uint == currentModbusId)
                return;

            this.modbusidbox.Text = currentModbusId.ToString();
            setBackColor(this.modbusidbox, System.Drawing.SystemColors.Window);
        }

        private void FILL_nodename()
        {
            if (unknown_string == currentNodeName)
                return;

            this.nodenamebox.Text = currentNodeName;
            setBackColor(this.nodenamebox, System.Drawing.SystemColors.Window);
        }


        private void FILL_importedhartdevices(int tmpHARTDeviceMask)
        {
            bIgnoreHARTDeviceChange = true;
            // Bit n of the mask drives checkbox hart<n>. Only the low 16 bits are read and higher
            // bits are ignored.
            this.hart0.Checked = (0x0001 & tmpHARTDeviceMask) != 0;
            this.hart1.Checked = (0x0002 & tmpHARTDeviceMask) != 0;
            this.hart2.Checked = (0x0004 & tmpHARTDeviceMask) != 0;
            this.hart3.Checked = (0x0008 & tmpHARTDeviceMask) != 0;
            this.hart4.Checked = (0x0010 & tmpHARTDeviceMask) != 0;
            this.hart5.Checked = (0x0020 & tmpHARTDeviceMask) != 0;
            this.hart6.Checked = (0x0040 & tmpHARTDeviceMask) != 0;
            this.hart7.Checked = (0x0080 & tmpHARTDeviceMask) != 0;

            this.hart8.Checked = (0x0100 & tmpHARTDeviceMask) != 0;
            this.hart9.Checked = (0x0200 & tmpHARTDeviceMask) != 0;
            this.hart10.Checked = (0x0400 & tmpHARTDeviceMask) != 0;
            this.hart11.Checked = (0x0800 & tmpHARTDeviceMask) != 0;
            this.hart12.Checked = (0x1000 & tmpHARTDeviceMask) != 0;
            this.hart13.Checked = (0x2000 & tmpHARTDeviceMask) != 0;
            this.hart14.Checked = (0x4000 & tmpHARTDeviceMask) != 0;
            this.hart15.Checked = (0x8000 & tmpHARTDeviceMask) != 0;
            bIgnoreHARTDeviceChange = false;
        }

        private void updateConnectionIndicator(int i, CheckBox box)
        {
            Color indicatorColor;
            // An unselected device always gets the neutral color, whatever the connection masks
            // say. The connected mask is tested before the unconnected one, so a bit set in both
            // shows green.
            if(0 == (selectHARTDeviceMask & (0x0001<<i)))
                indicatorColor = System.Drawing.SystemColors.Control;
            else if (0 != (curHARTDeviceConnectedMask & (0x0001 << i)))
                indicatorColor = Color.Green;
            else if (0 != (curHARTDeviceUnconnectedMask & (0x0001 << i)))
                indicatorColor = Color.Red;
            else
                indicatorColor = System.Drawing.SystemColors.Control;

            setBackColor(box, indicatorColor);
        }

        private void FILL_hartdevices()
        {
            bIgnoreHARTDeviceChange = true;
            for (int i = 0; i < 16; i++)
            {
                CheckBox box = getCheckBox(i);
                // For example, a mask of 0x0005 checks boxes 0 and 2 and unchecks the other
                // fourteen.
                box.Checked = (0 != (selectHARTDeviceMask & (0x0001 << i)));
                updateConnectionIndicator(i, box);
            }
            bIgnoreHARTDeviceChange = false;

            // This runs after the flag is cleared, using the same mask that set the checkboxes.
            GenerateRegisterlist(this.selectHARTDeviceMask);
        }
    }
}
