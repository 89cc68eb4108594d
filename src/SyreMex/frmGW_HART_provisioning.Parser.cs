/*
 * Turns one raw HART reply into on-screen values and clears the pending-command marker. The bytes
 * are wrapped in a HARTFrame, and frames sent by the client or with a bad checksum are dropped.
 * The rest is dispatched on the command byte. Each case reads fixed payload offsets and writes
 * decoded numbers, unit texts and list selections into form fields and controls. Multi-byte
 * numbers arrive most-significant byte first, so they are reversed into a scratch array before
 * BitConverter reads them. When a reply matches curCommand, curCommand is set back to NONE so the
 * sender can tell the exchange is done. Any exception inside the parser is caught and discarded,
 * which leaves curCommand unchanged.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;                            // for matching regex patterns
using System.Windows.Forms;
using System.IO;                                                //to generate files on PC
using System.Diagnostics;                                       //to open files

namespace SyreMex
{
public partial class frmGW_HART_provisioning : Form, IToolkitForm
{
    //-----------------------------------------------------------------------------------------------
    // Response to HART message
    //-----------------------------------------------------------------------------------------------
    public void ParseHARTResponse(byte[] response)
    {
        // Some reads receive data in Big Endian format (most significant byte first),
        // which Windows OS and this code do not natively handle, so we need to reverse those bytes.
        try
        {
        // The frame object parses the raw buffer. Every later step reads its Command, Payload,
        // PayloadByteCount and IsLongFrame instead of indexing the response array directly, so
        // offsets below are relative to the payload, not to the wire frame.
        HARTFrame hf = new HARTFrame(response);
        // Only device-to-host replies with a valid checksum go further. An echoed request or a
        // corrupted reply returns here without touching any field or curCommand, so the pending
        // command stays set and the sender keeps waiting.
        if (hf.IsFromClient || !hf.ChecksumIsValid) return;

        // The command byte of the reply selects the decoder. Most cases also require a long frame
        // and a matching curCommand, so a reply to a command nobody is waiting for is ignored
        // except where noted.
        byte cmd = hf.Command;
        switch (cmd)
        {
        // This reply is decoded without a long-frame or length check. The two status bytes come
        // first, then the identity fields at offsets 3, 4, 5 and 11 to 13.
        case 0x00:   // READ_UNIQUE_ID
            // In HART replies, payload byte 0 is the communication/response status and byte 1 is
            // the field-device status. Most decoders below copy both into these shared fields
            // before reading data.
            comm_status = hf.Payload[0];
            dev_status = hf.Payload[1];
            min_preamble = hf.Payload[5];
            // device_id is filled as a five-byte address. Manufacturer and device type go into
            // slots 0 and 1, and the three identifier bytes go into slots 2 to 4. The same bytes
            // also go into the separate mfg fields shown in the text boxes.
            mfg_id_code = device_id[0] = hf.Payload[3];
            mfg_dev_type = device_id[1] = hf.Payload[4];
            device_id[2] = hf.Payload[11]; device_id[3] = hf.Payload[12]; device_id[4] = hf.Payload[13];

            // fill in the fields
            mfg_id_code_box.Text = "0x" + mfg_id_code.ToString("X2");
            mfg_dev_type_box.Text = "0x" + mfg_dev_type.ToString("X2");
            // The three identifier bytes are printed as one hex number. For example, 0x12, 0x34
            // and 0x56 show as "0x123456". Format "X2" keeps leading zeros, so 0x05 becomes "05"
            // rather than "5".
            dev_id_box.Text = "0x" + device_id[2].ToString("X2") + device_id[3].ToString("X2") + device_id[4].ToString("X2");

            // other stuff
            field_status_box.Text = "0x" + dev_status.ToString("X2");

            // Here curCommand is compared with the enum's zero value rather than a named member.
            // It is cleared only when that zero value is the pending command.
            if (curCommand == 0)
                curCommand = HARTFrame.HARTCmd.NONE;

            break;
        // Layout: status at 0 and 1, loop current as a big-endian float at 2 to 5, then up to four
        // 5-byte groups (unit byte plus float) for PV, SV, TV and QV. Later groups are read only
        // when PayloadByteCount reaches them.
        case 0x03:   // READ_CURRENT_AND_DYNAMIC_VARIABLES
            if (hf.IsLongFrame)
            {
                // One 4-byte scratch array is reused for every float in this case. Each use
                // overwrites all four slots before BitConverter reads it, so no bytes carry over
                // between values.
                byte[] temp = new byte[4];
                comm_status = hf.Payload[0];
                dev_status = hf.Payload[1];

                // loop current
                temp[0] = hf.Payload[5]; temp[1] = hf.Payload[4]; temp[2] = hf.Payload[3]; temp[3] = hf.Payload[2];
                // The reversal turns wire order into the little-endian order BitConverter expects
                // on Windows. For example, payload bytes 2 to 5 = 41 20 00 00 become temp = 00 00
                // 20 41, which reads as 10.0.
                loop_current = BitConverter.ToSingle(temp, 0);
                // "0.0##" always shows one decimal and at most three. So 4.0 prints as "4.0" and
                // 12.34567 prints as "12.346".
                loop_current_box.Text = loop_current.ToString("0.0##");

                // PV
                pv_units = hf.Payload[6];
                // A unit code of zero is treated as "no primary variable". The float is not
                // decoded, the value is zeroed, and pv_box keeps whatever text it had before.
                if (pv_units != 0)
                {
                    // setUnits gets the primary variable's unit code before the value is
                    // formatted. The unit text appended below comes from getUnitString on the same
                    // code.
                    this.setUnits((HARTFrame.HARTUnit)pv_units);
                    temp[0] = hf.Payload[10]; temp[1] = hf.Payload[9]; temp[2] = hf.Payload[8]; temp[3] = hf.Payload[7];
                    pv = BitConverter.ToSingle(temp, 0);
                    // For the device type that curType singles out here, values get one decimal.
                    // Every other type uses "0.0##". In both branches the "@68°F" qualifier is
                    // removed from the unit string, so only the bare unit follows two spaces.
                    if (Type.Magnetrol_706 == curType)
                        pv_box.Text = pv.ToString("0.0") + "  " + HARTFrame.getUnitString((HARTFrame.HARTUnit)pv_units).Replace("@68°F", "");
                    else
                        pv_box.Text = pv.ToString("0.0##") + "  " + HARTFrame.getUnitString((HARTFrame.HARTUnit)pv_units).Replace("@68°F", "");
                }
                else
                {
                    pv_units = 0x00; pv = 0x00;
                }

                // SV
                if (hf.PayloadByteCount >= 16)
                {
                    // SV needs at least 16 bytes: the unit byte at 11 and the float at 12 to 15.
                    // With 15 or fewer bytes the else branch below runs instead.
                    sv_units = hf.Payload[11];
                    if (sv_units != 0)
                    {
                        temp[0] = hf.Payload[15]; temp[1] = hf.Payload[14]; temp[2] = hf.Payload[13]; temp[3] = hf.Payload[12];
                        sv = BitConverter.ToSingle(temp, 0);
                        if (Type.Magnetrol_706 == curType)
                            sv_box.Text = sv.ToString("0.0") + "  " + HARTFrame.getUnitString((HARTFrame.HARTUnit)sv_units).Replace("@68°F", "");
                        else
                            sv_box.Text = sv.ToString("0.0##") + "  " + HARTFrame.getUnitString((HARTFrame.HARTUnit)sv_units).Replace("@68°F", "");
                    }
                    else
                    {
                        sv_units = 0x00; sv = 0x00;
                    }
                }
                else
                {
                    // A reply too short to hold SV clears the stored value and shows "(none)". A
                    // present SV group with unit zero only zeroes the fields and leaves the box
                    // text unchanged.
                    sv_units = 0x00; sv = 0x00;
                    sv_box.Text = "(none)";
                }

                // TV
                if (hf.PayloadByteCount >= 21)
                {
                    // TV occupies bytes 16 to 20, so 21 bytes are required. The pattern is the
                    // same as for SV: unit byte first, then the reversed float.
                    tv_units = hf.Payload[16];
                    if (tv_units != 0)
                    {
                        temp[0] = hf.Payload[20]; temp[1] = hf.Payload[19]; temp[2] = hf.Payload[18]; temp[3] = hf.Payload[17];
                        tv = BitConverter.ToSingle(temp, 0);
                        if (Type.Magnetrol_706 == curType)
                            tv_box.Text = tv.ToString("0.0") + "  " + HARTFrame.getUnitString((HARTFrame.HARTUnit)tv_units).Replace("@68°F", "");
                        else
                            tv_box.Text = tv.ToString("0.0##") + "  " + HARTFrame.getUnitString((HARTFrame.HARTUnit)tv_units).Replace("@68°F", "");
                    }
                    else
                    {
                        tv_units = 0x00; tv = 0x00;
                    }
                }
                else
                {
                    tv_units = 0x00; tv = 0x00;
                    tv_box.Text = "(none)";
                }

                // QV
                if (hf.PayloadByteCount >= 26)
                {
                    // QV occupies bytes 21 to 25, so a full four-variable reply is 26 bytes long.
                    // Shorter replies show "(none)" for QV.
                    qv_units = hf.Payload[21];
                    if (qv_units != 0)
                    {
                        temp[0] = hf.Payload[25]; temp[1] = hf.Payload[24]; temp[2] = hf.Payload[23]; temp[3] = hf.Payload[22];
                        qv = BitConverter.ToSingle(temp, 0);
                        if (Type.Magnetrol_706 == curType)
                            qv_box.Text = qv.ToString("0.0") + "  " + HARTFrame.getUnitString((HARTFrame.HARTUnit)qv_units).Replace("@68°F", "");
                        else
                            qv_box.Text = qv.ToString("0.0##") + "  " + HARTFrame.getUnitString((HARTFrame.HARTUnit)qv_units).Replace("@68°F", "");
                    }
                    else
                    {
                        qv_units = 0x00; qv = 0x00;
                    }
                }
                else
                {
                    qv_units = 0x00; qv = 0x00;
                    qv_box.Text = "(none)";
                }
                // other stuff
                field_status_box.Text = "0x" + dev_status.ToString("X2");
  
                // The whole decode above runs even when no read was pending, for example on an
                // unsolicited reply. Only the marker reset depends on curCommand.
                if (curCommand == HARTFrame.HARTCmd.READ_CURRENT_AND_DYNAMIC_VARIABLES)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // At least 20 bytes are required before any offset is read. This case does not need a
        // matching curCommand to update the display.
        case 0x0F:   // READ_DEVICE_INFORMATION
            if (hf.IsLongFrame && hf.PayloadByteCount >= 20)
            {
                if (Type.Magnetrol_706 == curType)
                {
                    // For this curType only the unit byte at offset 4 is kept, in
                    // mg_HART_LengthUnit, and the range values are skipped. Later probe-length,
                    // offset and trim replies format their floats with this stored unit, so this
                    // reply should be handled first.
                    this.mg_HART_LengthUnit = (HARTFrame.HARTUnit)hf.Payload[4];
                    this.mgntrl_UpdateLevelUnits();
                }
                else
                {
                    byte[] temp = new byte[4];
                    comm_status = hf.Payload[0];
                    dev_status = hf.Payload[1];
                    // The unit byte at 4 governs both range values. The upper range value is a
                    // big-endian float at 5 to 8, and the lower at 9 to 12. Both boxes get the
                    // same unit text.
                    pv_units = hf.Payload[4];
                    if (pv_units != 0)
                    {
                        this.setUnits((HARTFrame.HARTUnit)pv_units);
                        temp[0] = hf.Payload[8]; temp[1] = hf.Payload[7]; temp[2] = hf.Payload[6]; temp[3] = hf.Payload[5];
                        urv = BitConverter.ToSingle(temp, 0);
                        urv_box.Text = urv.ToString("0.0");
                        urv_units.Text = HARTFrame.getUnitString((HARTFrame.HARTUnit)pv_units).Replace("@68°F", "");
                        temp[0] = hf.Payload[12]; temp[1] = hf.Payload[11]; temp[2] = hf.Payload[10]; temp[3] = hf.Payload[9];
                        lrv = BitConverter.ToSingle(temp, 0);
                        lrv_box.Text = lrv.ToString("0.0");
                        lrv_units.Text = HARTFrame.getUnitString((HARTFrame.HARTUnit)pv_units).Replace("@68°F", "");
                    }
                    else
                    {
                        // With unit zero both range values are zeroed, but their text boxes and
                        // unit labels keep their previous contents.
                        urv = lrv = 0.0f;
                    }

                    field_status_box.Text = "0x" + dev_status.ToString("X2");
                }

                // Status is shown only on the general branch, but the marker is cleared on both
                // branches when this read was pending.
                if (curCommand == HARTFrame.HARTCmd.READ_DEVICE_INFORMATION)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // Bytes 2 to 5 are used directly as list positions for the PV, SV, TV and QV selectors. A
        // value at or above a list's item count makes the ComboBox throw
        // ArgumentOutOfRangeException. That exception ends up in the outer catch, so later
        // selectors stay unchanged and curCommand stays pending.
        case 0x32:   // READ_DYNAMIC_VARIABLE_ASSIGNMENTS
           if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_DYNAMIC_VARIABLE_ASSIGNMENTS)
           {
                pvvalue.SelectedIndex = (int)hf.Payload[2];
                svvalue.SelectedIndex = (int)hf.Payload[3];
                tvvalue.SelectedIndex = (int)hf.Payload[4];
                qvvalue.SelectedIndex = (int)hf.Payload[5];

                if (curCommand == HARTFrame.HARTCmd.READ_DYNAMIC_VARIABLE_ASSIGNMENTS)
                    curCommand = HARTFrame.HARTCmd.NONE;
           }
            break;
        // Write acknowledgements like this one decode no payload. A long-frame reply that arrives
        // while this write is pending is enough to clear curCommand. Any other reply to this
        // command byte is ignored.
        case 0x33:   // WRITE_DYNAMIC_VARIABLE_ASSIGNMENTS
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_DYNAMIC_VARIABLE_ASSIGNMENTS)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_DYNAMIC_VARIABLE_ASSIGNMENTS)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // The limits share the unit byte at 6. Upper limit is at 7 to 10, lower limit at 11 to 14,
        // and minimum span at 19 to 22. Bytes 15 to 18 are skipped, and 25 bytes are required so
        // the span fits.
        case 0x36:   // READ_DEVICE_VARIABLE_INFORMATION
            if (hf.IsLongFrame && hf.PayloadByteCount >= 25)
            {
                byte[] temp = new byte[4];
                comm_status = hf.Payload[0];
                dev_status = hf.Payload[1];
                limits_units = hf.Payload[6];
                if (limits_units != 0)
                {
                    this.setUnits((HARTFrame.HARTUnit)limits_units);
                    // Each limit goes through the same four-byte reversal used for the dynamic
                    // variables. The displayed text is the value with one decimal plus the unit
                    // text without its "@68°F" qualifier.
                    temp[0] = hf.Payload[10]; temp[1] = hf.Payload[9]; temp[2] = hf.Payload[8]; temp[3] = hf.Payload[7];
                    usl = BitConverter.ToSingle(temp, 0);
                    usl_box.Text = usl.ToString("0.0") + " " + HARTFrame.getUnitString((HARTFrame.HARTUnit)limits_units).Replace("@68°F", "");
                    temp[0] = hf.Payload[14]; temp[1] = hf.Payload[13]; temp[2] = hf.Payload[12]; temp[3] = hf.Payload[11];
                    lsl = BitConverter.ToSingle(temp, 0);
                    lsl_box.Text = lsl.ToString("0.0") + " " + HARTFrame.getUnitString((HARTFrame.HARTUnit)limits_units).Replace("@68°F", "");
                    temp[0] = hf.Payload[22]; temp[1] = hf.Payload[21]; temp[2] = hf.Payload[20]; temp[3] = hf.Payload[19];
                    min_span = BitConverter.ToSingle(temp, 0);
                    min_span_box.Text = min_span.ToString("0.0") + " " + HARTFrame.getUnitString((HARTFrame.HARTUnit)limits_units).Replace("@68°F", "");
                }
                else
                {
                    // With unit zero all three limits are zeroed in memory. The boxes keep their
                    // old text, while the status box below is still refreshed.
                    limits_units = 0x00;
                    min_span = lsl = usl = 0;
                }

                field_status_box.Text = "0x" + dev_status.ToString("X2");

                if (curCommand == HARTFrame.HARTCmd.READ_DEVICE_VARIABLE_INFORMATION)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // Range, unit and polling-address writes are confirmed only by arrival. Status bytes are
        // not copied here, unlike the holding-register write acknowledgement.
        case 0x23:   // WRITE_RANGE_VALUES
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_RANGE_VALUES)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_RANGE_VALUES)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x2C:   // WRITE_PV_UNITS
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_PV_UNITS)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_PV_UNITS)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x06:   // WRITE_POLLING_ADDRESS
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_POLLING_ADDRESS)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_POLLING_ADDRESS)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // Byte 2 selects the display value and is handed to setDispValue as a DisplayValue. The
        // reply must carry 11 bytes, and the display updates even when this read was not pending.
        case 0x98:   // READ_DISPLAY_SELECT
            if (hf.IsLongFrame && hf.PayloadByteCount >= 11)
            {
                display_units = hf.Payload[2];
                this.setDispValue((HARTFrame.DisplayValue)display_units);
                if (curCommand == HARTFrame.HARTCmd.READ_DISPLAY_SELECT)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x99:   // WRITE_DISPLAY_SELECT
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_DISPLAY_SELECT)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_DISPLAY_SELECT)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
            
        // Input-register replies are acknowledged without decoding. Only the pending marker is
        // cleared.
        case 0xC8:   // READ_ROSEMOUNT_INPUT_REGISTERS
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_ROSEMOUNT_INPUT_REG)
            {
                if (curCommand == HARTFrame.HARTCmd.READ_ROSEMOUNT_INPUT_REG)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // Layout: status at 0 and 1, start register address at 2 and 3, register count at 4 and 5,
        // then Elements 16-bit registers from byte 6, each high byte first.
        case 0xC9:   // READ_ROSEMOUNT_HOLDING_REGISTERS
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_ROSEMOUNT_HOLDING_REG)
            {
                byte[] temp = new byte[4];
                comm_status = hf.Payload[0];
                dev_status = hf.Payload[1];
   
                // More than 6 bytes means at least one register byte follows the 6-byte header. A
                // header-only reply skips decoding, but curCommand is still cleared at the end of
                // this case.
                if (hf.PayloadByteCount > 6)
                {   
                    // The address and count are read at offsets 2 and 4 and passed through
                    // ReverseBytes. The same helper handles the sensor type and register number in
                    // the 0x80 case.
                    UInt16 Address = ReverseBytes(BitConverter.ToUInt16(hf.Payload, 2));
                    UInt16 Elements = ReverseBytes(BitConverter.ToUInt16(hf.Payload, 4));
                    // The data length must match the declared count exactly. For example, start
                    // 1000 with Elements 4 needs PayloadByteCount 14, because 6 header bytes plus
                    // 4 × 2 data bytes. On a mismatch nothing is decoded.
                    if (hf.PayloadByteCount-6 == Elements * 2)
                    {   
                        // i indexes registers in the payload and Address tracks the matching
                        // register number, so register i sits at bytes 6+i*2 and 6+i*2+1.
                        // Addresses without a case are skipped, including the second half of a
                        // 32-bit pair.
                        for (int i = 0; i < Elements; i++, Address++)
                        {
                            switch (Address)
                            {   
                                // Read probe/antenna type
                                case 282:
                                    // A 32-bit value spans register i and register i+1, and the
                                    // first register holds the low word. For example, registers
                                    // 0x0003 and 0x0000 arrive as 00 03 00 00 and are rearranged
                                    // to 03 00 00 00, giving 3.
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    // The raw type code is kept in rm_DefaultProtected_ProbeType
                                    // and passed to setProbeType, which updates the form from it.
                                    rm_DefaultProtected_ProbeType = BitConverter.ToUInt32(temp, 0);
                                    setProbeType(rm_DefaultProtected_ProbeType);
                                    break;
                                // Read probe length
                                case 284:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_DefaultProtected_ProbeLength = BitConverter.ToSingle(temp, 0);
                                    // The stored field keeps the raw register float. Only the
                                    // displayed text goes through convert_meters_to_units, printed
                                    // with three decimals.
                                    probeLength.Text = convert_meters_to_units(rm_DefaultProtected_ProbeLength).ToString("0.000");
                                    break;	
                                // Read HART_PV 
                                case 300:
                                    // A 16-bit register needs only its two bytes swapped into
                                    // temp[0] and temp[1]. ToInt16 reads just those two slots, so
                                    // any bytes left in temp[2] and temp[3] from an earlier
                                    // register do not matter.
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    rm_HART_PV = BitConverter.ToInt16(temp, 0);
                                    setPVsource(rm_HART_PV);
                                    break;
                                // Read HART_SV 
                                case 301:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    rm_HART_SV = BitConverter.ToInt16(temp, 0);
                                    setSVsource(rm_HART_SV);
                                    break;
                                // Read HART LengthUnit
                                case 304:
                                    temp[0] = hf.Payload[6+i*2+1];
                                    temp[1] = hf.Payload[6+i*2];
                                    // The register value is cast straight to a HARTUnit and passed
                                    // to setUnits. That makes it the unit context for this
                                    // device's length values.
                                    rm_HART_LengthUnit = BitConverter.ToInt16(temp, 0);
                                    setUnits((HARTFrame.HARTUnit)rm_HART_LengthUnit);
                                    break;
                                // Read Sip_TankHeight_R
                                 case 1000:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    // These length floats (tank height here, then calibration
                                    // distance, hold-off distance and nozzle height) all use the
                                    // same word order and the same metres-to-units display
                                    // conversion.
                                    rm_Sip_TankHeight_R = BitConverter.ToSingle(temp, 0);
                                    tankheight.Text = convert_meters_to_units(rm_Sip_TankHeight_R).ToString("0.000");
                                    break;
                                // Read Sip_CalibrationDist 
                                case 1004:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_CalibrationDist = BitConverter.ToSingle(temp, 0);
                                    caldistance.Text = convert_meters_to_units(rm_Sip_CalibrationDist).ToString("0.000");
                                    break;
                                // Read Sip_HoldOffDist
                                case 1008:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_HoldOffDist = BitConverter.ToSingle(temp, 0);
                                    holdoffDist.Text = convert_meters_to_units(rm_Sip_HoldOffDist).ToString("0.000");
                                    break;
                                // Read Sip_TankPresentation
                                case 1016:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_TankPresentation = BitConverter.ToUInt32(temp, 0);
                                    // Only the bit selected by rm_BelowProbe0 is tested, and the
                                    // checkbox mirrors it. The full 32-bit word stays in
                                    // rm_Sip_TankPresentation, and readTankPresentation records
                                    // that it has been read.
                                    if ((rm_Sip_TankPresentation & rm_BelowProbe0) != 0)
                                    {
                                        belowprobe0.Checked = true;
                                    }
                                    else
                                    {
                                        belowprobe0.Checked = false;
                                    }
                                    readTankPresentation = true;
                                    break;
                                // Read Sip_AutoConfMeasFunc	
                                case 1220:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_AutoConfMeasFunc = BitConverter.ToUInt32(temp, 0);
                                    
                                    // Two independent bits of the same word drive two checkboxes,
                                    // selected by rm_AutoSurfaceThresh and rm_AutoInterfaceThresh.
                                    // readAutoConfMeasFunc marks the word as read, as
                                    // readTankPresentation does above.
                                    if ((rm_Sip_AutoConfMeasFunc & rm_AutoSurfaceThresh) != 0)
                                    {
                                        autosurfacethreshold.Checked = true;
                                    }
                                    else
                                    {
                                        autosurfacethreshold.Checked = false;
                                    }
                                    
                                    if ((rm_Sip_AutoConfMeasFunc & rm_AutoInterfaceThresh) != 0)
                                    {
                                        autointerfacethreshold.Checked = true;
                                    }
                                    else
                                    {
                                        autointerfacethreshold.Checked = false;
                                    }
                                    readAutoConfMeasFunc = true;
                                    break;
                                // Read Sip_UpperProductDC
                                case 1228:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_UpperProductDC = BitConverter.ToSingle(temp, 0);
                                    // The dielectric value is shown unconverted with three
                                    // decimals, unlike the length registers, which pass through
                                    // convert_meters_to_units.
                                    upperproductDC.Text = rm_Sip_UpperProductDC.ToString("0.000");
                                    break;
                                // Read Sip_InterfaceThresh	
                                case 1236:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_InterfaceThresh = BitConverter.ToSingle(temp, 0);
                                    // The float widens to double for Math.Round. Default rounding
                                    // sends midpoints to the even neighbour, so 2.5 shows as "2"
                                    // and 3.5 as "4".
                                    interfacethreshold.Text = Math.Round(rm_Sip_InterfaceThresh,0).ToString();
                                    break;
                                // Read Sip_PipeDiameter	
                                case 1254:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_PipeDiameter = BitConverter.ToUInt32(temp, 0);
                                    // The 32-bit code is used as a list position only when it is
                                    // below the item count. Otherwise SelectedIndex -1 clears the
                                    // selection instead of throwing. Mounting type below follows
                                    // the same rule.
                                    if (rm_Sip_PipeDiameter < innerdiameter.Items.Count)
                                    {
                                        innerdiameter.SelectedIndex = (int)rm_Sip_PipeDiameter;
                                    }
                                    else
                                    {
                                        innerdiameter.SelectedIndex = -1;
                                    }
                                    break;
                                // Read Sip_NozzleHeight 
                                case 1256:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_NozzleHeight = BitConverter.ToSingle(temp, 0);
                                    nozzleheight.Text = convert_meters_to_units(rm_Sip_NozzleHeight).ToString("0.000");
                                    break;
                                // Read Sip_MountingType	
                                case 1258:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    temp[2] = hf.Payload[6+i*2+3]; 
                                    temp[3] = hf.Payload[6+i*2+2];
                                    rm_Sip_MountingType = BitConverter.ToUInt32(temp, 0);
                                    if (rm_Sip_MountingType < mountingtype.Items.Count)
                                    {
                                        mountingtype.SelectedIndex = (int)rm_Sip_MountingType;
                                    }
                                    else
                                    {
                                        mountingtype.SelectedIndex = -1;
                                    }
                                    break;
                                // Read fixed holding register 50110 (surface threshold)
                                case 50110:
                                    temp[0] = hf.Payload[6+i*2+1]; 
                                    temp[1] = hf.Payload[6+i*2];
                                    // This register is a single unsigned 16-bit value. It is
                                    // byte-swapped like the other 16-bit registers and printed as
                                    // a plain integer.
                                    rm_SurfaceThresh = BitConverter.ToUInt16(temp, 0);
                                    surfacethreshold.Text = rm_SurfaceThresh.ToString();
                                    break;
                            }
                        }
                    }
                }

                // The marker is cleared unconditionally here, even when the header or length check
                // rejected the data. A malformed reply still ends the pending read.
                curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // The write acknowledgement records both status bytes before clearing the marker, so the
        // status fields reflect the device's answer to the write.
        case 0xCA:   // WRITE_ROSEMOUNT_HOLDING_REGISTERS
           if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG)
           {
                comm_status = hf.Payload[0];
                dev_status = hf.Payload[1];
         
                if (curCommand == HARTFrame.HARTCmd.WRITE_ROSEMOUNT_HOLDING_REG)
                    curCommand = HARTFrame.HARTCmd.NONE;
           }
            break;
 
        // Layout: status at 0 and 1, byte 2 read as outputMode, sensor type at 4 and 5, register
        // number at 6 and 7, and register data from byte 8. The register number alone picks the
        // decoder below.
        case 0x80:   // READ_OHMART_VEGA
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_OHMART_VEGA)
            {
                byte[] tempFloat = new byte[4];
                comm_status = hf.Payload[0];
                dev_status = hf.Payload[1];
                byte outputMode = hf.Payload[2];
                ushort sensorType = ReverseBytes(BitConverter.ToUInt16(hf.Payload, 4));
                ushort register = ReverseBytes(BitConverter.ToUInt16(hf.Payload, 6));
                
                switch (register)
                {
                // For register 161, byte 8 is read as lengthMode and the probe length is a
                // big-endian float at 9 to 12. It is shown with three decimals without unit
                // conversion.
                case 161:
                    byte lengthMode = hf.Payload[8];
                    tempFloat[0] = hf.Payload[12]; 
                    tempFloat[1] = hf.Payload[11]; 
                    tempFloat[2] = hf.Payload[10]; 
                    tempFloat[3] = hf.Payload[9];
                    ov_ProbeLength = BitConverter.ToSingle(tempFloat,0);
                    vegaprobeLength.Text = ov_ProbeLength.ToString("0.000");
                    break;

                 // Register 170 carries four consecutive big-endian floats at 8, 12, 16 and 20, in
                 // the order distance B, distance A, minimum adjustment and maximum adjustment.
                 // Register 176 uses the same slots for D, C and the interface adjustments.
                 case 170:
                    tempFloat[0] = hf.Payload[11]; 
                    tempFloat[1] = hf.Payload[10]; 
                    tempFloat[2] = hf.Payload[9]; 
                    tempFloat[3] = hf.Payload[8];
                    ov_DistanceB = BitConverter.ToSingle(tempFloat,0);
                    distanceB.Text = ov_DistanceB.ToString("0.000");

                    tempFloat[0] = hf.Payload[15]; 
                    tempFloat[1] = hf.Payload[14]; 
                    tempFloat[2] = hf.Payload[13]; 
                    tempFloat[3] = hf.Payload[12];
                    ov_DistanceA = BitConverter.ToSingle(tempFloat,0);
                    distanceA.Text = ov_DistanceA.ToString("0.000");

                    tempFloat[0] = hf.Payload[19]; 
                    tempFloat[1] = hf.Payload[18]; 
                    tempFloat[2] = hf.Payload[17]; 
                    tempFloat[3] = hf.Payload[16];
                    ov_MinAdjustment_level = BitConverter.ToSingle(tempFloat,0);
                    minadjustment.Text = ov_MinAdjustment_level.ToString("0.00");

                    tempFloat[0] = hf.Payload[23]; 
                    tempFloat[1] = hf.Payload[22]; 
                    tempFloat[2] = hf.Payload[21]; 
                    tempFloat[3] = hf.Payload[20];
                    ov_MaxAdjustment_level = BitConverter.ToSingle(tempFloat,0);
                    maxadjustment.Text = ov_MaxAdjustment_level.ToString("0.00");
                    break;

                case 176:
                    tempFloat[0] = hf.Payload[11]; 
                    tempFloat[1] = hf.Payload[10]; 
                    tempFloat[2] = hf.Payload[9]; 
                    tempFloat[3] = hf.Payload[8];
                    ov_DistanceD = BitConverter.ToSingle(tempFloat,0);
                    distanceD.Text = ov_DistanceD.ToString("0.000");
                        
                    tempFloat[0] = hf.Payload[15]; 
                    tempFloat[1] = hf.Payload[14]; 
                    tempFloat[2] = hf.Payload[13]; 
                    tempFloat[3] = hf.Payload[12];
                    ov_DistanceC = BitConverter.ToSingle(tempFloat,0);
                    distanceC.Text = ov_DistanceC.ToString("0.000");
                        
                    tempFloat[0] = hf.Payload[19]; 
                    tempFloat[1] = hf.Payload[18]; 
                    tempFloat[2] = hf.Payload[17]; 
                    tempFloat[3] = hf.Payload[16];
                    ov_MinAdjustment_interface = BitConverter.ToSingle(tempFloat,0);
                    minadjustment_int.Text = ov_MinAdjustment_interface.ToString("0.00");

                       
                    tempFloat[0] = hf.Payload[23]; 
                    tempFloat[1] = hf.Payload[22]; 
                    tempFloat[2] = hf.Payload[21]; 
                    tempFloat[3] = hf.Payload[20];
                    ov_MaxAdjustment_interface = BitConverter.ToSingle(tempFloat,0);
                    maxadjustment_int.Text = ov_MaxAdjustment_interface.ToString("0.00");

                    break;

                // Here the float starts at byte 9 rather than 8, as in register 161. The value
                // goes to the soundeddistance box with two decimals.
                case 132:
                    tempFloat[0] = hf.Payload[12];
                    tempFloat[1] = hf.Payload[11];
                    tempFloat[2] = hf.Payload[10];
                    tempFloat[3] = hf.Payload[9];
                    ov_FalseSignalSuppression = BitConverter.ToSingle(tempFloat,0);
                    soundeddistance.Text = ov_FalseSignalSuppression.ToString("0.00");
                    break;

                // The single unit byte at 9 sets the label text for probe length and all distance
                // fields at once. If getUnitString returns null or empty, all six labels are
                // cleared together.
                case 146:
                    ov_LengthUnits = hf.Payload[9];
                    
                    string s = HARTFrame.getUnitString((HARTFrame.HARTUnit)ov_LengthUnits);
                    
                    if(!(string.IsNullOrEmpty(s)))
                    {
                       probelengthunits.Text = s; 
                       distanceAunits.Text = distanceBunits.Text = distanceCunits.Text = distanceDunits.Text = soundeddistance_units.Text = s; 
                       
                    }
                    else
                    {
                        probelengthunits.Text = "";
                        distanceAunits.Text = distanceBunits.Text = distanceCunits.Text = distanceDunits.Text = soundeddistance_units.Text = "";             
                    }
                    break;

                // Register 158 packs several selections: medium type at 8, liquid application at
                // 9, solid application at 10, medium properties at 12, a liquid dielectric float
                // at 17 to 20 and a gas-layer flag at 21. All are stored before any control is
                // touched.
                case 158:

                    ov_TypeOfMedium = hf.Payload[8];
                    ov_Application_liquids = hf.Payload[9];
                    ov_Application_solids = hf.Payload[10];
                    ov_PropertiesMedium = hf.Payload[12];
                    tempFloat[0] = hf.Payload[20];
                    tempFloat[1] = hf.Payload[19];
                    tempFloat[2] = hf.Payload[18];
                    tempFloat[3] = hf.Payload[17];
                    ov_DielectricConstant_liquids = BitConverter.ToSingle(tempFloat,0);
                    ov_GasLayer = hf.Payload[21];

                    
                    // Medium type must be a valid list position. Only types 0 and 1 have further
                    // handling. Any other in-range type selects the list entry and leaves the
                    // dependent controls as they were.
                    if( ov_TypeOfMedium < typeofmedium.Items.Count)
                    {
                        typeofmedium.SelectedIndex = (int)ov_TypeOfMedium;
                        
                        if (ov_TypeOfMedium == 0)
                        {
                            // The application is matched by value, not position, against the
                            // liquids list. A value missing from the list clears the selection
                            // rather than picking a wrong entry.
                            if (liquidsApplication.Exists(a => a.Value == ov_Application_liquids))
                            {
                                application.SelectedValue = (int)ov_Application_liquids;
                            }else{
                                application.SelectedIndex = -1;
                            }
                                if(ov_GasLayer < gaslayerpresent.Items.Count)
                            {
                                gaslayerpresent.SelectedIndex = (int)ov_GasLayer;
                            }else{
                                gaslayerpresent.SelectedIndex = -1;
                            }
                            // The liquid dielectric constant is shown only for medium type 0. For
                            // type 1 the box is filled from register 305 instead.
                            dielectricconstant.Text = ov_DielectricConstant_liquids.ToString("0.000");
                        }else if (ov_TypeOfMedium == 1)
                        {
                            // Solid media use their own application list and the medium-properties
                            // selector instead of the gas-layer selector and the liquid dielectric
                            // value.
                            if (solidsApplication.Exists(a => a.Value == ov_Application_solids))
                            {
                                application.SelectedValue = (int)ov_Application_solids;
                            }
                            else
                            {
                                application.SelectedIndex = -1;
                            }
                            if (ov_PropertiesMedium < propertiesmedium.Items.Count)
                            {
                                propertiesmedium.SelectedIndex = (int)ov_PropertiesMedium;
                            }
                            else
                            {
                                propertiesmedium.SelectedIndex = -1;
                            }
                        }
                      
                    }else
                    {
                        // An out-of-range medium type resets every dependent control, so no stale
                        // application or dielectric value stays visible.
                        typeofmedium.SelectedIndex = -1;
                        application.SelectedIndex = -1; 
                        gaslayerpresent.SelectedIndex = -1;
                        dielectricconstant.Text = "";
                        propertiesmedium.SelectedIndex = -1;
                    }
                    break;

                // Register 305's solids dielectric float is always stored, but it is displayed
                // only when the medium type stored from an earlier register 158 reply is 1.
                // Reading 305 before 158 leaves the box unchanged whenever ov_TypeOfMedium is not
                // yet 1.
                case 305:

                    tempFloat[0] = hf.Payload[11];
                    tempFloat[1] = hf.Payload[10];
                    tempFloat[2] = hf.Payload[9];
                    tempFloat[3] = hf.Payload[8];
                    ov_DielectricConstant_solids = BitConverter.ToSingle(tempFloat,0);
                    
                    if (ov_TypeOfMedium == 1)
                    {
                        dielectricconstant.Text = ov_DielectricConstant_solids.ToString("0.000");
                    }   
                    break;

                // Bytes 8 to 11 hold the PV, SV, TV and QV selections. Each is passed to
                // setHARTValue with its slot number 0 to 3.
                case 232:

                        ov_PVSelect = hf.Payload[8];
                        setHARTValue(0, ov_PVSelect);
                        ov_SVSelect = hf.Payload[9];
                        setHARTValue(1, ov_SVSelect);
                        ov_TVSelect = hf.Payload[10];
                        setHARTValue(2, ov_TVSelect);
                        ov_QVSelect = hf.Payload[11];
                        setHARTValue(3, ov_QVSelect);
                    break;

                }
                
                // The marker is cleared after any register, including unknown numbers that matched
                // no case above.
                if (curCommand == HARTFrame.HARTCmd.READ_OHMART_VEGA)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // For the device type curType singles out here, byte 2 of this write acknowledgement is
        // passed to mgntrl_FillModelType706. Every other type only records the two status bytes.
        case 0x81:   // WRITE_OHMART_VEGA
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_OHMART_VEGA)
            {
                if (Type.Magnetrol_706 == curType)
                    this.mgntrl_FillModelType706(hf.Payload[2]);
                else
                {
                    comm_status = hf.Payload[0];
                    dev_status = hf.Payload[1];
                }

                if (curCommand == HARTFrame.HARTCmd.WRITE_OHMART_VEGA)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // Exactly 32 bytes from offset 2 are decoded as UTF-8 with no trimming, so any padding
        // bytes in that span stay in the text box.
        case 0x14:   // READ_LONG_TAG
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_LONG_TAG)
            {
                UTF8Encoding encode = new UTF8Encoding();
                string strValue = encode.GetString(hf.Payload, 2, 32);
                tbLongTag.Text = strValue.ToString();

                if (curCommand == HARTFrame.HARTCmd.READ_LONG_TAG)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x22:   // WRITE_DAMPING_VALUE
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_DAMPING_VALUE)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_DAMPING_VALUE)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x82:   // WRITE_MGNTRL_PROBE_MODEL
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_MODEL)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_MODEL)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x83:   // READ_MGNTRL_PROBE_LENGTH
        {//added brackets for scoping of temp[]
            // Payload bytes 2 to 5 form the big-endian float. valueFormattedInNewUnits formats it
            // with mg_HART_LengthUnit, the unit stored by the device-information reply. Level
            // offset and level trim below use the same layout.
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_PROBE_LENGTH)
            {
                byte[] temp = new byte[4];
                temp[0] = hf.Payload[5];
                temp[1] = hf.Payload[4];
                temp[2] = hf.Payload[3];
                temp[3] = hf.Payload[2];
                tbProbeLength.Text = valueFormattedInNewUnits(BitConverter.ToSingle(temp, 0), mg_HART_LengthUnit);

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_PROBE_LENGTH)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        }
        case 0x84:   // WRITE_MGNTRL_PROBE_LENGTH
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_LENGTH)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_LENGTH)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x85:   // READ_MGNTRL_LEVEL_OFFSET
        {//added brackets for scoping of temp[]
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_LEVEL_OFFSET)
            {
                byte[] temp = new byte[4];
                temp[0] = hf.Payload[5];
                temp[1] = hf.Payload[4];
                temp[2] = hf.Payload[3];
                temp[3] = hf.Payload[2];
                tbLevelOffset.Text = valueFormattedInNewUnits(BitConverter.ToSingle(temp, 0), mg_HART_LengthUnit);

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_LEVEL_OFFSET)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        }
        case 0x86:   // WRITE_MGNTRL_LEVEL_OFFSET
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_LEVEL_OFFSET)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_LEVEL_OFFSET)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x87:   // READ_MGNTRL_DIELECTRIC_RANGE
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_DIELECTRIC_RANGE)
            {
                // Byte 2 is used directly as the list position. The probe-mount, measurement-type
                // and probe-coating reads below follow the same pattern, with the same
                // out-of-range behaviour as the dynamic-variable selectors.
                cbDielectricRange.SelectedIndex = hf.Payload[2];

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_DIELECTRIC_RANGE)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x88:   // WRITE_MGNTRL_DIELECTRIC_RANGE
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_DIELECTRIC_RANGE)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_DIELECTRIC_RANGE)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x89:   // READ_MGNTRL_PROBE_MOUNT
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_PROBE_MOUNT)
            {
                cbProbeMount.SelectedIndex = hf.Payload[2];

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_PROBE_MOUNT)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x8A:   // WRITE_MGNTRL_PROBE_MOUNT
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_MOUNT)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_MOUNT)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x8B:   // READ_MGNTRL_LEVEL_TRIM
        {//added brackets for scoping of temp[]
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_LEVEL_TRIM)
            {
                byte[] temp = new byte[4];
                temp[0] = hf.Payload[5];
                temp[1] = hf.Payload[4];
                temp[2] = hf.Payload[3];
                temp[3] = hf.Payload[2];
                tbLevelTrim.Text = valueFormattedInNewUnits(BitConverter.ToSingle(temp, 0), mg_HART_LengthUnit);

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_LEVEL_TRIM)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        }
        case 0x8C:   // WRITE_MGNTRL_LEVEL_TRIM
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_LEVEL_TRIM)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_LEVEL_TRIM)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x8D:   // READ_MGNTRL_MEASUREMENT_TYPE
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_MEASUREMENT_TYPE)
            {
                cbMeasurementType.SelectedIndex = hf.Payload[2];

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_MEASUREMENT_TYPE)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x8E:   // WRITE_MGNTRL_MEASUREMENT_TYPE
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_MEASUREMENT_TYPE)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_MEASUREMENT_TYPE)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x93:   // READ_MGNTRL_PROBE_COATING
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_PROBE_COATING)
            {
                cbProbeCoating.SelectedIndex = hf.Payload[2];

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_PROBE_COATING)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x94:   // WRITE_MGNTRL_PROBE_COATING
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_COATING)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_PROBE_COATING)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x96:   // WRITE_MGNTRL_HART_PASSWORD
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_HART_PASSWORD)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_HART_PASSWORD)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0x9F:   // READ_MGNTRL_SENSITIVITY
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_SENSITIVITY)
            {
                // The single sensitivity byte is shown as a decimal number, 0 to 255.
                tbSensitivity.Text = hf.Payload[2].ToString();

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_SENSITIVITY)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0xA0:   // WRITE_MGNTRL_SENSITIVITY
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_SENSITIVITY)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_SENSITIVITY)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0xA1:   // READ_MGNTRL_SN
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_SN)
            {
                // Serial-number replies shorter than 13 bytes are ignored and curCommand stays
                // pending. With enough bytes, the 11 bytes from offset 2 are shown as
                // hyphen-separated hex pairs, for example "0A-1B-…", 32 characters in all.
                if (hf.PayloadByteCount >= 13)
                {
                    tbMagnetrolSN.Text = BitConverter.ToString(hf.Payload, 2, 11);

                    if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_SN)
                        curCommand = HARTFrame.HARTCmd.NONE;
                }
            }
            break;
        case 0xB2:   // READ_MGNTRL_HW_AND_FW_VERSION
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_HW_AND_FW_VERSION)
            {
                // A reply needs 19 bytes: the hardware version byte at 2 and 16 ASCII firmware
                // bytes at 3 to 18. Bytes above 0x7F decode as '?'. Shorter replies leave
                // curCommand pending.
                if (hf.PayloadByteCount >= 19)
                {
                    tbHWVersion.Text = hf.Payload[2].ToString();
                    ASCIIEncoding encode = new ASCIIEncoding();
                    string strValue = encode.GetString(hf.Payload, 3, 16);
                    tbFWVersion.Text = strValue.ToString();

                    if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_HW_AND_FW_VERSION)
                        curCommand = HARTFrame.HARTCmd.NONE;
                }
            }
            break;
        case 0xB5:   // READ_MGNTRL_THRESHOLD_AMPLITUDES
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_THRESHOLD_AMPLITUDES)
            {
	            //get Level threshold value
	            if (hf.Payload[2]==0)	tbLevelThreshValue.Text = hf.Payload[3].ToString();

                // The threshold box is updated only when byte 2 is zero. The marker is cleared
                // whatever byte 2 holds.
                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_THRESHOLD_AMPLITUDES)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0xB6:   // WRITE_MGNTRL_THRESHOLD_AMPLITUDES
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_THRESHOLD_AMPLITUDES)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_THRESHOLD_AMPLITUDES)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0xBA:   // WRITE_MGNTRL_SETPOINTS
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_SETPOINTS)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_SETPOINTS)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0xBD:   // READ_MGNTRL_UPPER_DIELECTRIC
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.READ_MGNTRL_UPPER_DIELECTRIC)
            {
                // As with the threshold read, data is used only when byte 2 is zero. Then the
                // float at 3 to 6 is reversed and shown with one decimal.
                if (hf.Payload[2] == 0)
                {
                    byte[] temp = new byte[4];
                    temp[0] = hf.Payload[6];
                    temp[1] = hf.Payload[5];
                    temp[2] = hf.Payload[4];
                    temp[3] = hf.Payload[3];
                    tbUpperDielectric.Text = BitConverter.ToSingle(temp, 0).ToString("0.0");
                }

                if (curCommand == HARTFrame.HARTCmd.READ_MGNTRL_UPPER_DIELECTRIC)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0xBE:   // WRITE_MGNTRL_UPPER_DIELECTRIC
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_UPPER_DIELECTRIC)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_UPPER_DIELECTRIC)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        case 0xFC:   // WRITE_MGNTRL_SETUP_WIZARD_PARAMS
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_SETUP_WIZARD_PARAMS)
            {
                if (curCommand == HARTFrame.HARTCmd.WRITE_MGNTRL_SETUP_WIZARD_PARAMS)
                    curCommand = HARTFrame.HARTCmd.NONE;
            }
            break;
        // This reply is subdivided by bytes 2 and 3. Byte 2 must be 0xfd and byte 3 selects the
        // sub-reply. Any other combination leaves curCommand pending, so the sender still sees the
        // command as outstanding.
        case 0x1F:   // READ_MGNTRL_DEVICE_FAMILY_COMMAND
            if (hf.IsLongFrame && curCommand == HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND)
            {   // GW command fingerprint
                if (hf.Payload[2] == 0xfd && hf.Payload[3] == 8)
                {
                    // Sub-reply 8: the checkbox is ticked only when byte 4 is exactly 1. Every
                    // other value unticks it.
                    chkbx705Adaptor.Checked = (hf.Payload[4] == 1) ? true : false;

                    if (curCommand == HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND)
                        curCommand = HARTFrame.HARTCmd.NONE;
                }
                else if ((hf.Payload[2] == 0xfd) && (hf.Payload[3] == 9))
                {
                    if (curCommand == HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND)
                        curCommand = HARTFrame.HARTCmd.NONE;
                }
                else if (hf.Payload[2] == 0xfd && hf.Payload[3] == 10)
                {
                    // Sub-reply 10: the probe-model selection changes only when byte 4 is zero and
                    // byte 5 is 26 or 27, which map to list positions 0 and 1. Other values leave
                    // the selection unchanged but still clear the marker.
                    if (hf.Payload[4] == 0)
                    {
                        if (hf.Payload[5] == 26)
                            cbProbeModel.SelectedIndex = 0;
                        else if (hf.Payload[5] == 27)
                            cbProbeModel.SelectedIndex = 1;
                    }
                    if (curCommand == HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND)
                        curCommand = HARTFrame.HARTCmd.NONE;
                }
                else if (hf.Payload[2] == 0xfd && hf.Payload[3] == 11)
                {
                    if (curCommand == HARTFrame.HARTCmd.MGNTRL_DEVICE_FAMILY_COMMAND)
                        curCommand = HARTFrame.HARTCmd.NONE;
                }
            }
            break;
        
        // Command bytes with no case are ignored. Fields stay as they were and curCommand stays
        // pending.
        default:
            break;        
        }
        }
        catch {  }
    } 
}
}
