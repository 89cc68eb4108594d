/*
 * Holds the cryptographic-key and corporate-ID handlers of a multi-I/O device form, plus the data
 * model for one device's inputs and relays. Each handler checks the text box, then calls mbcommand
 * with a MIOCommand value, a command string and a number, and reports a false result in the status
 * label as a timeout. The form's Icon and Name are reached through IToolkitForm by forwarding
 * properties. Multi_IO_Data keeps eight analog inputs, six digital inputs, four relays and five
 * alarm slots in fixed arrays and bit masks. Its indexed accessors ignore writes at or past the
 * array size and return 0, "" or "None" for such reads.
 */
using System;
using System.Windows.Forms;

using System.Drawing.Imaging;
using Microsoft.VisualBasic;
namespace SyreMex
{
    public partial class frmMultiIO : Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_MIOM
    {

        #region firmware control vars

        /// <summary>
        /// Members take consecutive values from NONE = 0 in declaration order, so inserting or
        /// reordering a member shifts the numeric value of every later one.
        /// </summary>
        public enum MIOCommand
        {
            NONE = 0,
            ABORT,
            RETURN,
            PROGRAM_MODE,
            PROGRAM_ID,
            LIST,
            CHECKIN_INTERVAL,
            INFO,
            RADIO,
            RADIO_SHOW,
            RADIO_GROUP,
            RADIO_CORPID,
            RADIO_KEY,
            RADIO_NETWORK,
            RADIO_POWER,
            RADIO_CAL,
            SCALE,
            SCALE_SHOW_SINGLE,
            SCALE_SHOW_ALL,
            PROGRAM_DDICHAN,
            PROGRAM_DDICHAN_SHOW_SINGLE,
            PROGRAM_DDICHAN_SHOW_ALL,
            PROGRAM_AAICHAN,
            PROGRAM_AAICHAN_SHOW_SINGLE,
            PROGRAM_AAICHAN_SHOW_ALL,
            PROGRAM_AAITHRESH,
            PROGRAM_AAITHRESH_SHOW_SINGLE,
            PROGRAM_AAITHRESH_SHOW_ALL,
            PROGRAM_RELAY_ALARM,
            PROGRAM_RELAY_ALARM_SHOW_SINGLE,
            PROGRAM_RELAY_ALARM_SHOW_ALL,
            PROGRAM_DEBUG,
            PROGRAM_RELAY,
            PROGRAM_UNLATCH,
            PROGRAM_COUNTCLR,
            PROGRAM_GAIN,
            PROGRAM_COMMFAIL,
            PROGRAM_MESGFAIL,
            PROGRAM_MODFAIL,
            PROGRAM_FAILMASK,
            PROGRAM_FAILMASK_SHOW_SINGLE,
            PROGRAM_FAILMASK_SHOW_ALL,
            PROGRAM_DEBOUNCE,
            PROGRAM_DEBOUNCE_SHOW_SINGLE,
            PROGRAM_DEBOUNCE_SHOW_ALL,
            CHECKIN,
            DEVNAME,
            REBOOT
        }

        #endregion firmware control vars

        #region Event Source
        /// <summary>
        /// Delegate shapes for handing a received byte buffer or a message string to a method by
        /// reference.
        /// </summary>
        private delegate void ByteBufferDelegate(byte[] data);
        private delegate void StringDelegate(string msg);
        #endregion Event Source

        /// <summary>
        /// Explicit interface implementation: callers holding an IToolkitForm get and set the
        /// form's own Icon through this property.
        /// </summary>
        System.Drawing.Icon IToolkitForm.Icon
        {
            get
            {
                return this.Icon;

            }
            set
            {
                this.Icon = value;
            }
        }

        /// <summary>
        /// Forwards IToolkitForm.Name to the form's Name, so both views of the form always agree.
        /// </summary>
        string IToolkitForm.Name
        {
            get
            {
                return this.Name;
            }
            set
            {
                this.Name = value;
            }
        }

        #region Encryption key / corporate ID (as the sibling forms' handlers on the same controls)
        private void cryptoOn_CheckedChanged(object sender, EventArgs e)
        {
            // The write-only box makes sense only for an encryption key, so it is shown only in
            // key mode and reset on every toggle.
            cryptoAP.Visible = cryptoOn.Checked;
            // Reset before the branch; only the "<not shown>" passphrase case below turns it back
            // on.
            cryptoAP.Checked = false;
            if (cryptoOn.Checked)
            {
                // Leading spaces appear to align this label with the longer "Corporate ID:" text
                // used in the other branch.
                cryptoDesc.Text = "              Key:";
                cryptoBox.Text = "Set Encryption Key";
                // Shows the stored passphrase; when it holds the "<not shown>" placeholder, the
                // key is treated as write-only and the box is checked.
                cryptoKey.Text = passphrase;
                if (passphrase == "<not shown>")
                {
                    cryptoAP.Checked = true;
                }
            }
            else
            {
                cryptoDesc.Text = "Corporate ID:";
                cryptoBox.Text = "Set Corporate ID";
                // In corporate-ID mode the same text box is reused for the numeric ID.
                cryptoKey.Text = corporateID.ToString();
            }
        }

        /// <summary>
        /// Applies either an encryption key or a corporate ID from the shared text box, depending
        /// on cryptoOn and encryption_supported. The button is disabled for the whole operation and
        /// re-enabled at the end, whatever the outcome. If key mode is chosen but encryption is not
        /// supported, the text is treated as a corporate ID.
        /// </summary>
        private void cryptoSet_Click(object sender, EventArgs e)
        {
            cryptoSet.Enabled = false;
            if (cryptoOn.Checked && encryption_supported)
            {
                // Keys are sent inside the command text "radio key r<key>", so a space or angle
                // bracket in the key is refused before anything is sent.
                if (cryptoKey.Text.Contains("<") || cryptoKey.Text.Contains(">") || cryptoKey.Text.Contains(" "))
                {
                    MessageBox.Show("Encryption keys may not contain angle brackets or spaces.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                    {
                        // In write-only mode the box may still hold the placeholder, so a rejected
                        // entry is cleared instead of left for editing.
                        cryptoKey.Text = "";
                    }
                }
                else if (cryptoKey.TextLength < 6 || cryptoKey.TextLength > 16)
                {
                    MessageBox.Show("Encryption keys must be between 6 and 16 characters.", "Invalid Encryption Key", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    if (cryptoAP.Checked)
                    {
                        cryptoKey.Text = "";
                    }
                }
                else if ((cryptoAP.Checked && MessageBox.Show("Are you sure you want to set your encryption key write-only? It will be unrecoverable!", "Confirmation", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
                         || !cryptoAP.Checked)
                {
                    mbstatuslabel.Text = "Setting encryption key...";
                    // Prefix "w" marks the key write-only and "r" readable. Sending is skipped
                    // when a readable key equals the stored passphrase; a write-only request is
                    // always sent. Example: key "abc123", write-only off, passphrase "abc123", so
                    // no command is sent and the label reads "Success".
                    if ((cryptoKey.Text == passphrase && !cryptoAP.Checked) || mbcommand(MIOCommand.RADIO_KEY, "radio key " + (cryptoAP.Checked ? "w" : "r") + cryptoKey.Text, 8))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting encryption key";
                    }
                }
            }
            else
            {
                ushort corpID;
                // TryParse to ushort rejects negatives, non-digits and anything over 65535; the
                // extra check narrows the accepted range to 0..4095, the largest value held in 12
                // bits.
                if (!ushort.TryParse(cryptoKey.Text, out corpID) || corpID > 4095)
                {
                    MessageBox.Show("This Corporate ID is invalid. Make sure it's a number between 0 and 4095.", "Invalid Corporate ID", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                else
                {
                    // Entering a corporate ID turns encryption off, so any stored key is erased
                    // first with "radio key e". The erase is skipped when the passphrase is
                    // already empty.
                    if (encryption_supported)
                    {
                        mbstatuslabel.Text = "Erasing encryption key...";
                        // Both outcomes of the erase only set the status text, and the
                        // corporate-ID step runs either way, so its message replaces this one.
                        if (passphrase == "" || mbcommand(MIOCommand.RADIO_KEY, "radio key e", 8))
                        {
                            mbstatuslabel.Text = "Success";
                        }
                        else
                        {
                            mbstatuslabel.Text = "Timed out setting encryption key";
                        }
                    }
                    // Rewrites the box with the parsed value so it shows the canonical form, e.g.
                    // "0042" becomes "42".
                    cryptoKey.Text = corpID.ToString();
                    mbstatuslabel.Text = "Setting corporate ID...";
                    // No command is sent when the ID matches the stored corporateID; otherwise
                    // "radio corpid 42" style text is sent and the result picks the status
                    // message.
                    if (corpID == corporateID || mbcommand(MIOCommand.RADIO_CORPID, "radio corpid " + corpID.ToString(), 16))
                    {
                        mbstatuslabel.Text = "Success";
                    }
                    else
                    {
                        mbstatuslabel.Text = "Timed out setting corporate ID";
                    }
                }
            }
            cryptoSet.Enabled = true;
        }

        private void crypto_hidePWField(object sender, EventArgs e)
        {
            // Masks the key as it is typed in write-only mode, but leaves the "<not shown>"
            // placeholder readable so the user can see there is no real key in the box.
            cryptoKey.UseSystemPasswordChar = (cryptoAP.Checked && cryptoKey.Text != "<not shown>");
        }

        private void cryptoHelp_Click(object sender, EventArgs e)
        {
            // Opens the cryptography help dialog modally, so the form waits until it is closed.
            new frmCryptoHelp().ShowDialog();
        }
        #endregion

        private void helpToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            frmMain.launchHelp();
        }
    }
    /// <summary>
    /// Plain in-memory snapshot of one multi-I/O unit: readings, scaling, alarm routing, counters
    /// and relay states. It does no I/O itself. The per-channel numbered properties and the indexed
    /// get/set methods read and write the same arrays.
    /// </summary>
    public class Multi_IO_Data
    {
        public const int NUM_AI = 8;
        public const int NUM_AI_ALARM = 4;
        public const int NUM_DI = 6;
        public const int NUM_DI_ALARM = 1;
        public const int NUM_RLY = 4;
        /// <summary>
        /// Five alarm slots: slot 0 carries the digital-input alarm and slots 1 to 4 the four
        /// analog alarms, as get_RLY_Alarm_Channel_Name shows.
        /// </summary>
        public const int NUM_ALARM = NUM_AI_ALARM + NUM_DI_ALARM;
        /// <summary>
        /// Bit positions of each relay in rly_mask, one bit per relay.
        /// </summary>
        public const byte RELAY1 = 0x01;
        public const byte RELAY2 = 0x02;
        public const byte RELAY3 = 0x04;
        public const byte RELAY4 = 0x08;
        /// <summary>
        /// Layout of the packed fail mask: two bits per relay, failsafe in the even bit and latch
        /// in the odd bit above it. Used only by set_RLY_failmask and get_RLY_failmask.
        /// </summary>
        public const byte RELAY1_FAILSAFE = 0x01;
        public const byte RELAY1_LATCH = 0x02;
        public const byte RELAY2_FAILSAFE = 0x04;
        public const byte RELAY2_LATCH = 0x08;
        public const byte RELAY3_FAILSAFE = 0x10;
        public const byte RELAY3_LATCH = 0x20;
        public const byte RELAY4_FAILSAFE = 0x40;
        public const byte RELAY4_LATCH = 0x80;
        /// <summary>
        /// Sentinel returned by findAnalog_Alarm_Channel_Index when no slot matches.
        /// </summary>
        public const byte INDEX_NONE = 0xFF;


        private bool isValid;

        /// <summary>
        /// One bit per analog input; a set bit means 4-20 mA mode and a clear bit 1-5 V mode.
        /// </summary>
        private byte analog_mode_mask;

        private UInt16[] analog_readings;

        private float[] analog_scaled_readings;

        /// <summary>
        /// Integer and float scale limits are held in separate arrays, and setting one kind never
        /// updates the other.
        /// </summary>
        private Int16[] scale_low;
        private Int16[] scale_high;

        private Single[] scale_low_f;
        private Single[] scale_high_f;
        private Single[] scale_adjust_f;

        /// <summary>
        /// Each entry is the analog input watched by that alarm slot; 0 is treated as no input.
        /// </summary>
        private Byte[] analog_alarm_channel;
        private UInt16[] analog_alarm_threshold;

        /// <summary>
        /// Live digital-input states, bit n for input n.
        /// </summary>
        private byte di_mask;

        private byte di_alarm_channel;

        private UInt32[] counters;
        private UInt16[] avgfreq;
        private UInt16[] instfreq;
        private UInt16[] cpm;
        private UInt16[] debounce;

        private byte rly_mask;

        private Byte[] rly_failsafe_enabled;
        private Byte[] rly_failsafe_latch_enabled;

        /// <summary>
        /// Per alarm slot, a byte whose bits are OR-ed in by set_RLY_Alarm_Channel.
        /// </summary>
        private Byte[] rly_alarm_channel;
        /// <summary>
        /// Sizes every array from the constants and leaves all values zero. isValid starts false
        /// and changes only through the IsValid setter.
        /// </summary>
        public Multi_IO_Data()
        {
            isValid = false;
            analog_mode_mask = 0;
            analog_readings = new UInt16[NUM_AI];
            analog_scaled_readings = new float[NUM_AI];
            scale_low = new Int16[NUM_AI];
            scale_high = new Int16[NUM_AI];
            scale_low_f = new float[NUM_AI];
            scale_high_f = new float[NUM_AI];
            scale_adjust_f = new float[NUM_AI];
            analog_alarm_channel = new byte[NUM_AI_ALARM];
            analog_alarm_threshold = new UInt16[NUM_AI_ALARM];
            di_mask = 0;
            di_alarm_channel = 0;
            counters = new UInt32[NUM_DI];
            debounce = new UInt16[NUM_DI];
            avgfreq = new UInt16[NUM_DI];
            instfreq = new UInt16[NUM_DI];
            cpm = new UInt16[NUM_DI];
            rly_mask = 0;
            rly_failsafe_enabled = new byte[NUM_RLY];
            rly_failsafe_latch_enabled = new byte[NUM_RLY];
            rly_alarm_channel = new byte[NUM_ALARM];
        }

        public bool IsValid
        {
            set { isValid = value; }
            get { return isValid; }
        }

        public byte Analog_Mode_Mask
        {
            set { analog_mode_mask = value; }
            get { return analog_mode_mask; }
        }

        public UInt16 Analog_Reading_0
        {
            set { analog_readings[0] = value; }
            get { return analog_readings[0]; }
        }
        public UInt16 Analog_Reading_1
        {
            set { analog_readings[1] = value; }
            get { return analog_readings[1]; }
        }
        public UInt16 Analog_Reading_2
        {
            set { analog_readings[2] = value; }
            get { return analog_readings[2]; }
        }
        public UInt16 Analog_Reading_3
        {
            set { analog_readings[3] = value; }
            get { return analog_readings[3]; }
        }
        public UInt16 Analog_Reading_4
        {
            set { analog_readings[4] = value; }
            get { return analog_readings[4]; }
        }
        public UInt16 Analog_Reading_5
        {
            set { analog_readings[5] = value; }
            get { return analog_readings[5]; }
        }
        public UInt16 Analog_Reading_6
        {
            set { analog_readings[6] = value; }
            get { return analog_readings[6]; }
        }
        public UInt16 Analog_Reading_7
        {
            set { analog_readings[7] = value; }
            get { return analog_readings[7]; }
        }
        /// <summary>
        /// Writes at or past NUM_AI are silently ignored.
        /// </summary>
        public void setAnalog_Reading(int index, UInt16 value)
        {
            if (index < NUM_AI)
            {
                analog_readings[index] = value;
            }
        }
        /// <summary>
        /// Returns 0 for an index out of range, which cannot be told apart from a real zero
        /// reading.
        /// </summary>
        public UInt16 getAnalog_Reading(int index)
        {
            if (index < NUM_AI)
            {
                return analog_readings[index];
            }
            return 0;
        }

        /// <summary>
        /// Units follow the channel's mode bit: "uA" in current mode, "mV" in voltage mode, "" past
        /// the last channel.
        /// </summary>
        public string getAnalog_Units(int index)
        {
            if (index < NUM_AI)
            {
                if (is4_20mAmode(index))
                {
                    return "uA";
                }
                else
                {
                    return "mV";
                }
            }
            return "";
        }
        /// <summary>
        /// Tests bit index of the mode mask. Example: mask 0x05 puts channels 0 and 2 in 4-20 mA
        /// mode and the rest in 1-5 V mode.
        /// </summary>
        public bool is4_20mAmode(int index)
        {
            //0 mask, 1 = 4-20mA
            return (analog_mode_mask & (1 << index)) > 0;
        }
        /// <summary>
        /// Exact complement of is4_20mAmode for the same index.
        /// </summary>
        public bool is1_5Vmode(int index)
        {
            return (analog_mode_mask & (1 << index)) == 0;

        }

        public float Analog_Scaled_Reading_0
        {
            set { analog_scaled_readings[0] = value; }
            get { return analog_scaled_readings[0]; }
        }
        public float Analog_Scaled_Reading_1
        {
            set { analog_scaled_readings[1] = value; }
            get { return analog_scaled_readings[1]; }
        }
        public float Analog_Scaled_Reading_2
        {
            set { analog_scaled_readings[2] = value; }
            get { return analog_scaled_readings[2]; }
        }
        public float Analog_Scaled_Reading_3
        {
            set { analog_scaled_readings[3] = value; }
            get { return analog_scaled_readings[3]; }
        }
        public float Analog_Scaled_Reading_4
        {
            set { analog_scaled_readings[4] = value; }
            get { return analog_scaled_readings[4]; }
        }
        public float Analog_Scaled_Reading_5
        {
            set { analog_scaled_readings[5] = value; }
            get { return analog_scaled_readings[5]; }
        }
        public float Analog_Scaled_Reading_6
        {
            set { analog_scaled_readings[6] = value; }
            get { return analog_scaled_readings[6]; }
        }
        public float Analog_Scaled_Reading_7
        {
            set { analog_scaled_readings[7] = value; }
            get { return analog_scaled_readings[7]; }
        }
        /// <summary>
        /// Scaled readings are stored as given; no conversion from the raw readings happens in this
        /// class.
        /// </summary>
        public void setAnalog_Scaled_Reading(int index, float value)
        {
            if (index < NUM_AI)
            {
                analog_scaled_readings[index] = value;
            }
        }
        public float getAnalog_Scaled_Reading(int index)
        {
            if (index < NUM_AI)
            {
                return analog_scaled_readings[index];
            }
            return 0;
        }




        /// <summary>
        /// Thresholds belong to alarm slots 0 to 3, not to input channels; use
        /// findAnalog_Alarm_Channel_Index to go from an input to its slot.
        /// </summary>
        public void setAnalog_Alarm_Threshold(int index, UInt16 value)
        {
            if (index < NUM_AI_ALARM)
            {
                analog_alarm_threshold[index] = value;
            }
        }

        public UInt16 getAnalog_Alarm_Threshold(int index)
        {
            if (index < NUM_AI_ALARM)
            {
                return analog_alarm_threshold[index];
            }
            return 0;
        }
        public void setAnalog_Alarm_Channel(int index, byte value)
        {
            // Accepts input numbers 0 to NUM_AI inclusive, i.e. nine values. A value above 8 or a
            // slot at or past NUM_AI_ALARM leaves the entry unchanged with no error.
            if (index < NUM_AI_ALARM && value <= NUM_AI)
            {
                analog_alarm_channel[index] = value;
            }
        }

        public byte getAnalog_Alarm_Channel(int index)
        {
            if (index < NUM_AI_ALARM)
            {
                return analog_alarm_channel[index];
            }
            return 0;
        }

        //0xFF return means not found
        public int findAnalog_Alarm_Channel_Index(byte inputNum)
        {
            // Returns the first slot whose channel equals inputNum. Since unassigned slots hold 0,
            // passing 0 finds the first free slot. Example: slots [3,0,5,0] and inputNum 5 give 2;
            // inputNum 7 gives INDEX_NONE.
            if (inputNum <= NUM_AI)
            {
                for (int i = 0; i < NUM_AI_ALARM; i++)
                {
                    if (getAnalog_Alarm_Channel(i) == inputNum)
                    {
                        return i;
                    }
                }
            }
            return INDEX_NONE;
        }

        public void setAnalog_Scale_Low(int index, Int16 value)
        {
            if (index < NUM_AI)
            {
                scale_low[index] = value;
            }
        }



        public Int16 getAnalog_Scale_Low(int index)
        {
            if (index < NUM_AI)
            {
                return scale_low[index];
            }
            return 0;
        }


        public void setAnalog_Scale_High(int index, Int16 value)
        {
            if (index < NUM_AI)
            {
                scale_high[index] = value;
            }
        }


        public Int16 getAnalog_Scale_High(int index)
        {
            if (index < NUM_AI)
            {
                return scale_high[index];
            }
            return 0;
        }

        /// <summary>
        /// Float counterpart of the integer scale limits, kept independently.
        /// </summary>
        public void setAnalog_Scale_Low_Float(int index, float value)
        {
            if (index < NUM_AI)
            {
                scale_low_f[index] = value;
            }
        }


        public float getAnalog_Scale_Low_Float(int index)
        {
            if (index < NUM_AI)
            {
                return scale_low_f[index];
            }
            return 0;
        }


        public void setAnalog_Scale_High_Float(int index, float value)
        {
            if (index < NUM_AI)
            {
                scale_high_f[index] = value;
            }
        }


        public float getAnalog_Scale_High_Float(int index)
        {
            if (index < NUM_AI)
            {
                return scale_high_f[index];
            }
            return 0;
        }

        /// <summary>
        /// Per-channel adjustment value, stored and returned as is; nothing in this class applies
        /// it to a reading.
        /// </summary>
        public void setAnalog_Adjust_Float(int index, float value)
        {
            if (index < NUM_AI)
            {
                scale_adjust_f[index] = value;
            }
        }


        public float getAnalog_Adjust_Float(int index)
        {
            if (index < NUM_AI)
            {
                return scale_adjust_f[index];
            }
            return 0;
        }

        public byte DI_Alarm_Chan
        {
            set {
                // Accepts 0 to NUM_DI inclusive; larger values are dropped and the old channel
                // kept. 0 is shown as "None".
                if (value <= NUM_DI)
                {
                    di_alarm_channel = value;
                }
            }
            get { return di_alarm_channel; }
        }

        public byte DI_Mask
        {
            set { di_mask = value; }
            get { return di_mask; }
        }

        /// <summary>
        /// Each DI_n property yields bit n of di_mask as 0 or 1.
        /// </summary>
        public int DI_0
        {
            get { return di_mask & 0x01; }
        }
        public int DI_1
        {
            get { return ((di_mask & 0x02) >> 1); }
        }
        public int DI_2
        {
            get { return ((di_mask & 0x04) >> 2); }
        }
        public int DI_3
        {
            get { return ((di_mask & 0x08) >> 3); }
        }
        public int DI_4
        {
            get { return ((di_mask & 0x10) >> 4); }
        }
        public int DI_5
        {
            get { return ((di_mask & 0x20) >> 5); }
        }
        /// <summary>
        /// Any positive value sets the bit; zero or negative clears it. Example: di_mask 0x05,
        /// set_DI(1, 1) gives 0x07, and get_DI(2) then gives (0x07 &amp; 0x04) &gt;&gt; 2 = 1.
        /// </summary>
        public void set_DI(int index, int value)
        {
            if (index < NUM_DI)
            {
                if (value > 0)
                {
                    di_mask |= (byte)(1 << index);
                }
                else
                {
                    di_mask &= (byte)(~(1 << index));
                }
            }
        }
        public int get_DI(int index)
        {
            if (index < NUM_DI)
            {
                return (di_mask & (1 << index)) >> index;
            }
            return 0;
        }

        /// <summary>
        /// OR-ing accumulates bits, so repeated calls add to the slot and never remove anything;
        /// call clear_RLY_Alarm_Channel first to replace the value.
        /// </summary>
        public void set_RLY_Alarm_Channel(int index, byte value)
        {
            if (index < NUM_ALARM)
            {
                rly_alarm_channel[index] |= value;
            }

        }

        public void clear_RLY_Alarm_Channel(int index)
        {
            if (index < NUM_ALARM)
            {
                rly_alarm_channel[index] = 0;
            }
        }

        public byte get_RLY_Alarm_Channel(int index)
        {
            if (index < NUM_ALARM)
            {
                return rly_alarm_channel[index];
            }
            return 0;
        }

        /// <summary>
        /// Builds a display label for an alarm slot. Slot 0 names the digital-input alarm, e.g.
        /// DI_Alarm_Chan 3 gives "DI3". Slots 1 to 4 name analog alarm slots 0 to 3, e.g. slot 2
        /// with getAnalog_Alarm_Channel(1) == 5 gives "AI5". A zero channel or an out-of-range slot
        /// gives "None".
        /// </summary>
        public string get_RLY_Alarm_Channel_Name(int index)
        {
            if (index < NUM_ALARM)
            {
                switch (index)
                {
                    case 0:
                        if (DI_Alarm_Chan == 0)
                        {
                            return "None";
                        }
                        else
                        {
                            return "DI" + DI_Alarm_Chan;
                        }
                    case 1:
                        if (getAnalog_Alarm_Channel(0) == 0)
                        {
                            return "None";
                        }
                        else
                        {
                            return "AI" + getAnalog_Alarm_Channel(0);
                        }
                    case 2:
                        if (getAnalog_Alarm_Channel(1) == 0)
                        {
                            return "None";
                        }
                        else
                        {
                            return "AI" + getAnalog_Alarm_Channel(1);
                        }
                    case 3:
                        if (getAnalog_Alarm_Channel(2) == 0)
                        {
                            return "None";
                        }
                        else
                        {
                            return "AI" + getAnalog_Alarm_Channel(2);
                        }
                    case 4:
                        if (getAnalog_Alarm_Channel(3) == 0)
                        {
                            return "None";
                        }
                        else
                        {
                            return "AI" + getAnalog_Alarm_Channel(3);
                        }
                    default:
                        return "None";
                }
            }
            return "None";
        }

        /// <summary>
        /// Counter_n properties index counters directly and share storage with setCounter and
        /// getCounter.
        /// </summary>
        public UInt32 Counter_0
        {
            set { counters[0] = value; }
            get { return counters[0]; }
        }
        public UInt32 Counter_1
        {
            set { counters[1] = value; }
            get { return counters[1]; }
        }
        public UInt32 Counter_2
        {
            set { counters[2] = value; }
            get { return counters[2]; }
        }
        public UInt32 Counter_3
        {
            set { counters[3] = value; }
            get { return counters[3]; }
        }
        public UInt32 Counter_4
        {
            set { counters[4] = value; }
            get { return counters[4]; }
        }
        public UInt32 Counter_5
        {
            set { counters[5] = value; }
            get { return counters[5]; }
        }
        public void setCounter(int index, UInt32 value)
        {
            if (index < NUM_DI)
            {
                counters[index] = value;
            }
        }
        public UInt32 getCounter(int index)
        {
            if (index < NUM_DI)
            {
                return counters[index];
            }
            return 0;
        }
        /// <summary>
        /// Average frequency, instantaneous frequency, counts per minute and debounce are kept per
        /// digital input, with the same out-of-range handling as the counters.
        /// </summary>
        public void setAvgFreq(int index, UInt16 value)
        {
            if (index < NUM_DI)
            {
                avgfreq[index] = value;
            }
        }
        public UInt16 getAvgFreq(int index)
        {
            if (index < NUM_DI)
            {
                return avgfreq[index];
            }
            return 0;
        }
        public void setInstFreq(int index, UInt16 value)
        {
            if (index < NUM_DI)
            {
                instfreq[index] = value;
            }
        }
        public UInt16 getInstFreq(int index)
        {
            if (index < NUM_DI)
            {
                return instfreq[index];
            }
            return 0;
        }
        public void setCPM(int index, UInt16 value)
        {
            if (index < NUM_DI)
            {
                cpm[index] = value;
            }
        }
        public UInt16 getCPM(int index)
        {
            if (index < NUM_DI)
            {
                return cpm[index];
            }
            return 0;
        }

        public void setDebounce(int index, UInt16 value)
        {
            if (index < NUM_DI)
            {
                debounce[index] = value;
            }
        }
        public UInt16 getDebounce(int index)
        {
            if (index < NUM_DI)
            {
                return debounce[index];
            }
            return 0;
        }

        public byte RLY_Mask
        {
            set { rly_mask = value; }
            get { return rly_mask; }
        }
        /// <summary>
        /// RLY_n yields bit n of rly_mask as 0 or 1, matching RELAY1 to RELAY4.
        /// </summary>
        public int RLY_0
        {
            get { return rly_mask & 0x01; }
        }
        public int RLY_1
        {
            get { return ((rly_mask & 0x02) >> 1); }
        }
        public int RLY_2
        {
            get { return ((rly_mask & 0x04) >> 2); }
        }
        public int RLY_3
        {
            get { return ((rly_mask & 0x08) >> 3); }
        }
        /// <summary>
        /// Same set/clear rule as set_DI, applied to the four relay bits.
        /// </summary>
        public void set_RLY(int index, int value)
        {
            if (index < NUM_RLY)
            {
                if (value > 0)
                {
                    rly_mask |= (byte)(1 << index);
                }
                else
                {
                    rly_mask &= (byte)(~(1 << index));
                }
            }
        }

        public int get_RLY(int index)
        {
            if (index < NUM_RLY)
            {
                return (rly_mask & (1 << index)) >> index;
            }
            return 0;
        }

        /// <summary>
        /// Stores the flag normalized to 0 or 1, so the getter returns only those two values
        /// whatever positive number was passed.
        /// </summary>
        public void set_RLY_failsafe_enabled(int index, int value)
        {
            if (index < NUM_RLY)
            {
                if (value > 0)
                {
                    rly_failsafe_enabled[index] = 1;
                }
                else
                {
                    rly_failsafe_enabled[index] = 0;
                }
            }
        }

        public int get_RLY_failsafe_enabled(int index)
        {
            if (index < NUM_RLY)
            {
                return rly_failsafe_enabled[index];
            }
            return 0;
        }

        public void set_RLY_failsafe_latch_enabled(int index, int value)
        {
            if (index < NUM_RLY)
            {
                if (value > 0)
                {
                    rly_failsafe_latch_enabled[index] = 1;
                }
                else
                {
                    rly_failsafe_latch_enabled[index] = 0;
                }
            }
        }

        public int get_RLY_failsafe_latch_enabled(int index)
        {
            if (index < NUM_RLY)
            {
                return rly_failsafe_latch_enabled[index];
            }
            return 0;
        }

        /// <summary>
        /// Unpacks the two-bit-per-relay fail mask into the per-relay arrays; bits above 0x80 are
        /// ignored. Example: 0x46 sets RELAY1_LATCH (0x02), RELAY2_FAILSAFE (0x04) and
        /// RELAY4_FAILSAFE (0x40), giving failsafe [0,1,0,1] and latch [1,0,0,0].
        /// </summary>
        public void set_RLY_failmask(int mask)
        {
            rly_failsafe_enabled[0] = (byte)((mask & RELAY1_FAILSAFE) == 0 ? 0 : 1);
            rly_failsafe_enabled[1] = (byte)((mask & RELAY2_FAILSAFE) == 0 ? 0 : 1);
            rly_failsafe_enabled[2] = (byte)((mask & RELAY3_FAILSAFE) == 0 ? 0 : 1);
            rly_failsafe_enabled[3] = (byte)((mask & RELAY4_FAILSAFE) == 0 ? 0 : 1);
            rly_failsafe_latch_enabled[0] = (byte)((mask & RELAY1_LATCH) == 0 ? 0 : 1);
            rly_failsafe_latch_enabled[1] = (byte)((mask & RELAY2_LATCH) == 0 ? 0 : 1);
            rly_failsafe_latch_enabled[2] = (byte)((mask & RELAY3_LATCH) == 0 ? 0 : 1);
            rly_failsafe_latch_enabled[3] = (byte)((mask & RELAY4_LATCH) == 0 ? 0 : 1);
        }
        /// <summary>
        /// Inverse of set_RLY_failmask: packs the eight flags back into one byte, so passing a byte
        /// through set and then get returns the same byte. Example: failsafe [0,1,0,1] with latch
        /// [1,0,0,0] gives 0x02 | 0x04 | 0x40 = 0x46.
        /// </summary>
        public byte get_RLY_failmask()
        {
            byte mask = 0;
            mask |= (byte)(rly_failsafe_enabled[0] > 0 ? RELAY1_FAILSAFE : 0);
            mask |= (byte)(rly_failsafe_enabled[1] > 0 ? RELAY2_FAILSAFE : 0);
            mask |= (byte)(rly_failsafe_enabled[2] > 0 ? RELAY3_FAILSAFE : 0);
            mask |= (byte)(rly_failsafe_enabled[3] > 0 ? RELAY4_FAILSAFE : 0);
            mask |= (byte)(rly_failsafe_latch_enabled[0] > 0 ? RELAY1_LATCH : 0);
            mask |= (byte)(rly_failsafe_latch_enabled[1] > 0 ? RELAY2_LATCH : 0);
            mask |= (byte)(rly_failsafe_latch_enabled[2] > 0 ? RELAY3_LATCH : 0);
            mask |= (byte)(rly_failsafe_latch_enabled[3] > 0 ? RELAY4_LATCH : 0);
            return mask;
        }
    }
}
