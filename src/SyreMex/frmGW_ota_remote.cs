/*
 * Shows a remote node's configuration as a list, with the rows the parent fills kept at the top
 * and the parsed parameters added or updated below them. A refresh clears the parameter rows,
 * raises the sequence number and sends one request. Replies carrying that sequence number are
 * gathered packet by packet, with a bit mask recording which packet numbers have arrived, until
 * every packet of the announced total is in. The change log gates closing: the user can never
 * dispose the window, and it hides only once pending changes are confirmed.
 */
using System;
using System.Collections;
using System.Text;
using System.Windows.Forms;

namespace SyreMex
{
    // What the remote configuration windows that frmGW opens through the gateway (RemoteConfig_launch) share; each of them
    // (frmGW_ota_config_MIOM, _WIOM, _Chem_Inj, _HART, _TiltScout, _TotalizerV2, frmA2_SDI12v2) derives from it with its title,
    // the rows frmGW fills and what else frmGW calls on it. What frmGW calls here: UnlockButtons(), nodetype, ncconfiglist,
    // getAllParameters(), confirmChanges(), init_changelog(), ParseConfigResponse(string); written as frmGW_ota_config's remote code
    // does it: getAllParameters sends GET_ALL_PARAMS as an ota_frame through theParent.mbcommand ("radio ota pkt <frame>"),
    // ParseConfigResponse takes the "OTA RSP <frame>" replies (same seqnum; 0xFF accepted, 0xFE not) and parseTag lists
    // each tag and its value below the rows frmGW fills.
    public partial class frmGW_ota_remote : Form
    {
        private frmGW theParent;
        /// <summary>
        /// The request in flight; only GET_ALL_PARAMS sends replies through packet counting, and
        /// the state returns to NONE on success or to NAK on a refusal.
        /// </summary>
        private sfConfig.NCConfigCommand curCommand = sfConfig.NCConfigCommand.NONE;
        /// <summary>
        /// Raised before each request and wraps from 255 to 0 as a byte; a reply with any other
        /// value is ignored, so answers to an earlier refresh never reach the list.
        /// </summary>
        private byte seqnum = 0;
        /// <summary>
        /// Bit k-1 of packet_mask is set once packet k arrives; the target has the low packet_total
        /// bits set, e.g. a total of 3 gives 0b111 = 7.
        /// </summary>
        private int packet_index, packet_total, packet_mask, packet_mask_target;
        /// <summary>
        /// The reply's packet_index byte packs the packet number in the high nibble and the total
        /// in the low one, e.g. 0x23 is packet 2 of 3.
        /// </summary>
        private const int index_mask = 0xf0;
        private const int total_mask = 15;
        protected readonly int fixedRows;     // the rows frmGW fills
        protected static readonly string[] nodeRows = { "Mainboard Version", "Radio Version", "Radio Address", "Radio Network", "Radio Network Group" };
        private ArrayList changeLog = new ArrayList();

        protected frmGW_ota_remote(frmGW parent, string title, string[] rows)
        {
            SuspendLayout();    // the form scales to its font once, with what layoutWindow adds
            InitializeComponent();
            theParent = parent;
            Name = GetType().Name;
            Text = title;
            foreach (string row in rows)
                ncconfiglist.Items.Add(new ListViewItem(new string[] { row, "" }));
            // Counted after the rows are added, so removeParameters keeps exactly these.
            fixedRows = rows.Length;
            layoutWindow();
            ResumeLayout(false);
            PerformLayout();
        }

        // what a window lays out besides the common layout, in the designer's units
        protected virtual void layoutWindow()
        {
        }

        private void frmGW_ota_remote_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (confirmChanges())
            {
                this.Hide();
            }
            // Closing is always cancelled, so the parent keeps this instance; if the user refuses
            // to confirm, the window also stays visible.
            e.Cancel = true;
        }

        public void UnlockButtons()
        {
            refreshbtn.Enabled = true;
        }

        private void LockButtons()
        {
            refreshbtn.Enabled = false;
        }

        private void refreshbtn_Click(object sender, EventArgs e)
        {
            getAllParameters();
        }

        // the parameters of the last reply go; the rows frmGW fills stay
        protected void removeParameters()
        {
            // Each removal shifts the later rows down, so with 8 items and 5 fixed rows this
            // removes at index 5 three times.
            while (ncconfiglist.Items.Count > fixedRows)
                ncconfiglist.Items.RemoveAt(fixedRows);
        }

        public bool getAllParameters()
        {
            removeParameters();

            seqnum++;
            ota_frame ota_f = new ota_frame(seqnum, (byte)sfConfig.SVCModule.CONFIGURATION, (byte)sfConfig.NCConfigCommand.GET_ALL_PARAMS, new byte[0]);
            curCommand = sfConfig.NCConfigCommand.GET_ALL_PARAMS;
            LockButtons();
            // Cleared so packets from the previous reply don't count toward this one; the target
            // stays 0 until the first packet announces the total.
            packet_mask = 0;
            packet_mask_target = 0;
            ncconfiglabel.Text = "Getting all configurable parameters. Please Wait...";
            bool bResult = theParent.mbcommand(frmGW.GWCommand.OTA_REQUEST, "radio ota pkt " + ota_f.ToString(), 5);

            if (!bResult)
            {
                ncconfiglabel.Text = "Failed to get all configurable parameters.";
            }
            else if (changeLog.Count == 0)
            {
                // Runs only when the request succeeded and no edits are pending; every row in the
                // list is logged, fixed rows included.
                foreach (ListViewItem item in ncconfiglist.Items)
                {
                    theParent.GWConfiglog.AppendToLog("Configuration Modbus ID " + theParent.configModbusDevice + ": " + item.SubItems[0].Text + " = " + item.SubItems[1].Text, true);
                }
            }
            // Unlocked whatever the result, so a failed request can be retried.
            UnlockButtons();
            return bResult;
        }

        /** initialize the ArrayList of changed data **/
        public void init_changelog()
        {
            this.changeLog = new ArrayList();
        }

        public bool confirmChanges()
        {
            if (changeLog.Count != 0)
            {
                string msg = "The following configuration changes have been made to Modbus ID " + theParent.configModbusDevice.ToString() + ":\n\n";
                foreach (string delta in changeLog)
                {
                    msg += "- " + delta + "\n";
                }
                msg += "\nWould you like to continue?";
                // No is the default button, so pressing Enter returns false and keeps the change
                // log.
                if (MessageBox.Show(msg, "Confirm Configuration Changes", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    init_changelog();
                    return true;
                }
                return false;
            }
            // An empty change log counts as confirmed without a dialog.
            return true;
        }

        public void ParseConfigResponse(string response)
        {
            if (response.StartsWith("OTA RSP "))
            {
                // Splits on single spaces, so the frame must be the third token exactly.
                string[] dads_data = response.Split(' ');
                if (dads_data.Length >= 3)
                {
                    int data_pos = 0;

                    ota_frame of = new ota_frame(dads_data[2]);
                    if (of.seqnum == seqnum)
                    {
                        if (of.command == 0xff)
                        {
                            // Other commands succeed on the first 0xFF reply; GET_ALL_PARAMS
                            // succeeds only after its last packet.
                            if (curCommand == sfConfig.NCConfigCommand.GET_ALL_PARAMS)
                            {
                                packet_total = (of.packet_index & total_mask);
                                packet_index = (of.packet_index & index_mask) >> 4;
                                packet_mask |= 1 << (packet_index - 1);
                                packet_mask_target = (int)(Math.Pow(2, packet_total)) - 1;
                                int ret;
                                // At least two bytes must remain: one tag byte and one value byte.
                                while (data_pos + 1 < of.payload.Length)
                                {
                                    if ((ret = parseTag(of, data_pos)) == 0)
                                    {
                                        break;
                                    }
                                    data_pos += ret;
                                }
                                if (packet_mask != packet_mask_target)
                                {
                                    // Leaves curCommand set, so the remaining packets of the same
                                    // reply keep being counted.
                                    return;
                                }
                            }
                            this.ncconfiglabel.Text = "Success";
                            this.theParent.curCommand = frmGW.GWCommand.NONE;
                            this.curCommand = sfConfig.NCConfigCommand.NONE;
                        }
                        if (of.command == 254)
                        {
                            this.ncconfiglabel.Text = "Request was not accepted";
                            this.theParent.curCommand = frmGW.GWCommand.NONE;
                            this.curCommand = sfConfig.NCConfigCommand.NAK;
                        }
                    }
                }
            }
        }

        // lists one tag and its value (numbers little-endian, NAME 10 characters); returns the bytes read, 0 for a tag of unknown length
        private int parseTag(ota_frame frame, int index)
        {
            sfConfig.NCConfigTag Tag = (sfConfig.NCConfigTag)frame.payload[index];
            int length = sfConfig.getLengthfromTag(Tag);
            // An unknown length, or a value running past the payload, returns 0, which ends the
            // loop in ParseConfigResponse and drops the rest of that packet.
            if (length == 0 || index + 1 + length > frame.payload.Length)
            {
                return 0;
            }
            // For a 2-byte tag at index 0, the value is bytes 1 and 2 and the method returns 3, so
            // the next tag is read at index 3.
            int v = index + 1;
            string value;
            if (Tag == sfConfig.NCConfigTag.NAME)
                value = Encoding.Default.GetString(frame.payload, v, length).TrimEnd(new char[] { '\0' });
            else if (length == 1)
                value = frame.payload[v].ToString();
            else if (length == 2)
                value = BitConverter.ToUInt16(frame.payload, v).ToString();
            else if (length == 4)
                value = BitConverter.ToSingle(frame.payload, v).ToString();
            else
                value = BitConverter.ToString(frame.payload, v, length);
            AddOrUpdateListViewItem(Tag.ToString(), value);
            return 1 + length;
        }

        private void AddOrUpdateListViewItem(string item, string sub_item)
        {
            // ListView.FindItemWithText returns the first item whose text begins with the tag
            // name, ignoring case.
            ListViewItem id_item = ncconfiglist.FindItemWithText(item);

            if (id_item == null)
            {
                // New tags are appended after the fixed rows and any earlier tags, in the order
                // they arrive.
                ncconfiglist.Items.Add(item).SubItems.Add(sub_item);
            }
            else
            {
                id_item.SubItems[1].Text = sub_item;
            }
        }
    }
}
