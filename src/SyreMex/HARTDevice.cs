/*
 * Stores one HART device's identity, its status byte and up to four dynamic variables, and formats
 * them as text for display. The constructor fixes the identity. FieldDeviceStatus and addVariable
 * can be filled afterwards. The string properties turn the status byte into named flags and each
 * variable into its value and unit text. A variable that has not been added shows an empty value.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace SyreMex
{
    // One HART device as a node reports it ("HART DEVICE <addr> MAN:<id> TYPE:<type> ID:<id>", "DEV_STS:0x..",
    // "PV= <value> UNITS=<code>" ... "QV= ..."): identity, field device status and the four dynamic variables
    public class HARTDevice
    {
        // frmSentinel.THERMOPOINT_MFG_ID: the manufacturer ID of the Thermopoint temperature sensors
        private const byte THERMOPOINT_MFG_ID = 0x97;

        // HART field device status bits, bit 7 first
        private static readonly string[] statusBits = { "Device Malfunction", "Configuration Changed", "Cold Start", "More Status Available",
            "Loop Current Fixed", "Loop Current Saturated", "Non-Primary Variable Out of Limits", "Primary Variable Out of Limits" };

        /// <summary>
        /// Kept from the constructor; no member of this class reads it back.
        /// </summary>
        private byte pollAddress;
        /// <summary>
        /// values, units and valueSet are parallel arrays indexed 0-3, so one index always refers
        /// to the same variable across all three.
        /// </summary>
        private float[] values = new float[4];
        private byte[] units = new byte[4];
        /// <summary>
        /// Tells an unset variable apart from one that really reads 0, so only added variables show
        /// a number.
        /// </summary>
        private bool[] valueSet = new bool[4];

        public HARTDevice(byte pollAddr, byte manufacturerId, byte deviceType, uint deviceId)
        {
            pollAddress = pollAddr;
            ManufacturerID = manufacturerId;
            DeviceType = deviceType;
            DeviceID = deviceId;
        }

        public byte ManufacturerID { get; private set; }
        public byte DeviceType { get; private set; }
        public uint DeviceID { get; private set; }
        public byte FieldDeviceStatus { get; set; }

        public string ManufacturerNameString
        {
            get { return ""; }   // the repo names no HART manufacturer
        }

        public string DeviceTypeString
        {
            // The check uses the manufacturer ID alone, not DeviceType, so every device from that
            // manufacturer reads "THERMOPOINT"; any other device gives an empty string.
            get { return ManufacturerID == THERMOPOINT_MFG_ID ? "THERMOPOINT" : ""; }
        }

        public string FieldDeviceStatusString
        {
            get
            {
                List<string> set = new List<string>();
                // Walks from bit 7 down to bit 0, so bit b maps to statusBits[7 - b]. Example:
                // status 0x81 sets bits 7 and 0 and gives "Device Malfunction, Primary Variable
                // Out of Limits".
                for (int bit = 7; bit >= 0; bit--)
                    if ((FieldDeviceStatus & (1 << bit)) != 0)
                        set.Add(statusBits[7 - bit]);
                // A status of 0 has no flags set and shows "OK".
                return set.Count == 0 ? "OK" : string.Join(", ", set);
            }
        }

        // index 0-3: primary, secondary, tertiary, quaternary variable
        public void addVariable(int index, float value, byte unit)
        {
            // An index outside 0-3 throws IndexOutOfRangeException before anything is stored.
            values[index] = value;
            units[index] = unit;
            valueSet[index] = true;
        }

        public bool parseValue(string text, out float value)
        {
            // The invariant culture means "1.5" parses the same on every machine. "1,5" fails,
            // because the Float style allows no group separator.
            return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        public static string UnitsToString(byte unit)
        {
            // Casts the raw byte straight to HARTFrame's unit enum, so a code the enum does not
            // name is passed through as a number.
            return HARTFrame.getUnitString((HARTFrame.HARTUnit)unit);
        }

        private string valueString(int index)
        {
            // Formats with the current culture, so the decimal mark follows the machine's
            // settings, unlike parseValue.
            return valueSet[index] ? values[index].ToString() : "";
        }

        public string PrimaryValueString { get { return valueString(0); } }
        public string SecondaryValueString { get { return valueString(1); } }
        public string TertiaryValueString { get { return valueString(2); } }
        public string QuaternaryValueString { get { return valueString(3); } }

        /// <summary>
        /// Stays 0 until addVariable sets that index.
        /// </summary>
        public byte PrimaryUnits { get { return units[0]; } }
        public byte SecondaryUnits { get { return units[1]; } }
        public byte TertiaryUnits { get { return units[2]; } }
        public byte QuaternaryUnits { get { return units[3]; } }

        public string PrimaryUnitsString { get { return UnitsToString(units[0]); } }
        public string SecondaryUnitsString { get { return UnitsToString(units[1]); } }
        public string TertiaryUnitsString { get { return UnitsToString(units[2]); } }
        public string QuaternaryUnitsString { get { return UnitsToString(units[3]); } }
    }
}
