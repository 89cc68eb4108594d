/*
 * Builds, parses and serializes field-device frames, and maps unit and display codes to and from
 * text labels. Two constructors assemble an outgoing frame from fields: the long form takes a
 * five-byte device ID and the short form a one-byte address. The third constructor decodes
 * received bytes into the same fields and checks the XOR checksum. getBytes writes the fields back
 * out in wire order and recomputes the checksum, and getString hex-encodes that result. Each
 * constructor fixes frame_length, which sizes the array getBytes fills, so the fields and the
 * length must agree.
 */
using System;
using System.Linq;

namespace SyreMex
{
    public class HARTFrame
    {
        /// <summary>
        /// Bytes a long frame adds beyond preamble and payload: the start byte, five address bytes,
        /// command, byte count and checksum. For example, five preambles and two payload bytes give
        /// 2 + 5 + 9 = 16.
        /// </summary>
        public const int LONG_FRAME_OVERHEAD = 9;
        /// <summary>
        /// The short-frame equivalent: start byte, one address byte, command, byte count and
        /// checksum.
        /// </summary>
        public const int SHORT_FRAME_OVERHEAD = 5;
        public const int MAX_PREAMBLE = 20;
        public const int UID_LENGTH = 5;

        /// <summary>
        /// The top two bits of the first address byte carry the primary-client and burst-mode
        /// flags. AddressMask keeps the remaining six bits for the address or for the first ID
        /// byte.
        /// </summary>
        const byte PrimaryClientBit = 0x80;
        const byte BurstModeBit = 0x40;

        /// <summary>
        /// In the start byte, the top bit selects long framing and the low seven bits, taken with
        /// StartDirectionMask, give the direction code.
        /// </summary>
        const byte StartLongFrameBit = 0x80;
        const byte StartDirectionMask = 0x7F;
        const byte StartFromClient = 0x02;
        const byte StartFromServer = 0x06;

        const byte AddressMask = 0x3F;

        int frame_length;
        int num_pream;
        bool primary_client = true;
        bool burst_mode;
        byte command;
        byte address;
        bool long_frame;
        bool from_client;
        byte payload_byte_count;
        byte checksum;
        /// <summary>
        /// Both arrays keep these default sizes unless a constructor replaces them. The short-form
        /// constructor leaves uid as five zero bytes, and a null payload leaves the 256-byte buffer
        /// in place with a count of zero.
        /// </summary>
        byte[] uid = new byte[UID_LENGTH];
        byte[] payload = new byte[256];
        /// <summary>
        /// Set true for frames built from fields, since getBytes computes their checksum; only the
        /// parsing constructor can set it false.
        /// </summary>
        bool checksum_is_valid;

        /// <summary>
        /// Long-form constructor: uniqueIdentifier needs at least UID_LENGTH bytes, and any bytes
        /// beyond that are dropped.
        /// </summary>
        public HARTFrame(bool fromClient, bool primaryClient, bool burstMode, int numPreamble, byte[] uniqueIdentifier,
                byte commandByte, byte[] payloadBytes)
        {
            // An exception inside the block, such as ArgumentNullException from Take on a null ID,
            // is caught, and fields assigned before it keep their values.
            try
            {
                long_frame = true;
                from_client = fromClient;
                primary_client = primaryClient;
                burst_mode = burstMode;
                num_pream = numPreamble;
                uid = uniqueIdentifier.Take(UID_LENGTH).ToArray();
                command = commandByte;

                if (payloadBytes != null)
                {
                    // The count field is one byte, so payloads longer than 255 bytes don't fit.
                    // The array is kept by reference rather than copied.
                    payload_byte_count = (byte)payloadBytes.Length;
                    payload = payloadBytes;
                }
                else
                {
                    payload_byte_count = 0;
                }

                checksum_is_valid = true;

                // This is the total number of bytes getBytes will emit; for example, 5 preambles
                // and a 3-byte payload give 3 + 5 + 9 = 17.
                frame_length = payload_byte_count + num_pream + LONG_FRAME_OVERHEAD;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Short-form constructor: only the low six bits of Address reach the wire, because
        /// getBytes masks it with AddressMask before adding the flag bits.
        /// </summary>
        public HARTFrame(bool fromClient, bool primaryClient, bool burstMode, int numPreamble, byte Address, byte commandByte, byte[] payloadBytes)
        {
            try
            {
                long_frame = false;
                from_client = fromClient;
                primary_client = primaryClient;
                burst_mode = burstMode;
                num_pream = numPreamble;
                address = Address;
                command = commandByte;

                if (payloadBytes != null)
                {
                    payload_byte_count = (byte)payloadBytes.Length;
                    payload = payloadBytes;
                }
                else
                {
                    payload_byte_count = 0;
                }

                checksum_is_valid = true;

                // For example, 5 preambles and no payload give 0 + 5 + 5 = 10 bytes.
                frame_length = payload_byte_count + num_pream + SHORT_FRAME_OVERHEAD;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parsing constructor: reads the fields in wire order with a running index j, then
        /// verifies the checksum. If the array ends before a field it expects, the index error is
        /// caught and parsing stops. Fields read so far keep their values, and ChecksumIsValid
        /// stays false.
        /// </summary>
        public HARTFrame(byte[] frame)
        {
            try
            {
                byte calc_checksum = 0;
                int j = 0;

                // frame_length comes from the array itself, so getBytes later emits exactly as
                // many bytes as were received.
                frame_length = frame.Length;

                // Every leading 0xFF counts as preamble, and the count is kept so a rebuilt frame
                // repeats the same preamble.
                while (frame[j] == 0xFF)
                {
                    num_pream++;
                    j++;
                }

                byte frame_start = frame[j++];
                if ((frame_start & StartLongFrameBit) != 0)
                {
                    long_frame = true;
                }
                else
                {
                    long_frame = false;
                }

                // Only the client code matches exactly; any other value under the mask, not just
                // StartFromServer, leaves from_client false.
                if ((frame_start & StartDirectionMask) == StartFromClient)
                {
                    from_client = true;
                }
                else
                {
                    from_client = false;
                }

                // The flags are read from the first address byte before j moves past it, because
                // that byte is consumed just below.
                primary_client = (frame[j] & PrimaryClientBit) != 0;
                burst_mode = (frame[j] & BurstModeBit) != 0;

                if (long_frame)
                {
                    // The flag bits are stripped from the first ID byte so that DeviceID holds
                    // only the address bits.
                    uid[0] = (byte)(frame[j++] & AddressMask);
                    uid[1] = frame[j++];
                    uid[2] = frame[j++];
                    uid[3] = frame[j++];
                    uid[4] = frame[j++];
                }
                else
                {
                    // Unlike the long form, the short address byte is stored with its flag bits.
                    // getBytes masks them off and re-adds them from the flag fields, so a round
                    // trip gives back the same byte.
                    address = frame[j++];
                }

                command = (byte)frame[j++];
                payload_byte_count = (byte)frame[j++];

                // This replaces the default buffer, so for parsed frames Payload.Length equals
                // PayloadByteCount.
                payload = new byte[payload_byte_count];

                for (int k = 0; k < payload_byte_count; k++)
                {
                    payload[k] = frame[j++];
                }

                checksum = frame[j++];

                // The XOR runs from the start byte, the first index after the preamble, up to the
                // array's second-to-last byte. It therefore treats the final array byte as the
                // checksum, regardless of where j ended.
                for (int n = num_pream; n < (frame_length - 1); n++)
                {
                    calc_checksum ^= frame[n];
                }

                // Example: for received bytes FF FF FF FF FF 02 80 00 00 82, the XOR 02 ^ 80 ^ 00
                // ^ 00 = 82 matches the last byte, so the frame is valid.
                if (calc_checksum == checksum)
                {
                    checksum_is_valid = true;
                }
                else
                {
                    checksum_is_valid = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns getBytes as uppercase hex, two digits per byte with no separators; the example
        /// frame above becomes FFFFFFFFFF0280000082.
        /// </summary>
        public string getString()
        {
            string frameString = "";

            byte[] frameBytes = getBytes();

            for (int i = 0; i < frameBytes.Length; i++)
            {
                frameString += String.Format("{0:X2}", frameBytes[i]);
            }

            return frameString;
        }

        /// <summary>
        /// Serializes the fields in the order the parsing constructor reads them: preamble, start,
        /// address, command, count, payload, checksum. The array length comes from frame_length
        /// rather than from the fields. An exception part-way through leaves the rest of the array
        /// zeroed.
        /// </summary>
        public byte[] getBytes()
        {
            byte[] frameBytes = new byte[frame_length];

            try
            {
                byte frameStart = 0;
                byte addrByte;
                byte calc_checksum = 0;
                int j = 0;

                for (int i = 0; i < num_pream; i++)
                {
                    frameBytes[j++] = 0xFF;
                }

                // The long-frame bit is OR-ed with the direction code, so a long client frame
                // starts with 0x82 and a short server frame with 0x06.
                if (long_frame)
                {
                    frameStart |= StartLongFrameBit;
                }

                if (from_client)
                {
                    frameStart |= StartFromClient;
                }
                else
                {
                    frameStart |= StartFromServer;
                }

                frameBytes[j++] = frameStart;

                if (long_frame)
                {
                    // Masking before OR-ing in the flags means stale top bits in uid[0] or address
                    // never reach the output; the flag fields alone decide those two bits.
                    addrByte = (byte)(uid[0] & AddressMask);
                    addrByte |= (byte)(primary_client ? PrimaryClientBit : 0);
                    addrByte |= (byte)(burst_mode ? BurstModeBit : 0);

                    frameBytes[j++] = addrByte;
                    frameBytes[j++] = uid[1];
                    frameBytes[j++] = uid[2];
                    frameBytes[j++] = uid[3];
                    frameBytes[j++] = uid[4];
                }
                else
                {
                    addrByte = (byte)(address & AddressMask);
                    addrByte |= (byte)(primary_client ? PrimaryClientBit : 0);
                    addrByte |= (byte)(burst_mode ? BurstModeBit : 0);

                    frameBytes[j++] = addrByte;
                }

                frameBytes[j++] = command;
                frameBytes[j++] = payload_byte_count;

                for (int k = 0; k < payload_byte_count; k++)
                {
                    frameBytes[j++] = payload[k];
                }

                // The checksum slot at frame_length - 1 is left out. Example: a short client frame
                // with 5 preambles, address 0, primary client, command 0 and no payload has bytes
                // 02 80 00 00 after the preamble, which XOR to 0x82.
                for (int n = num_pream; n < (frame_length - 1); n++)
                {
                    calc_checksum ^= frameBytes[n];
                }

                // getBytes also updates the stored checksum field as a side effect.
                checksum = calc_checksum;

                frameBytes[j++] = checksum;
            }
            catch
            {
            }

            return frameBytes;
        }

        public bool IsLongFrame
        {
            get { return long_frame; }
        }

        public bool IsFromClient
        {
            get { return from_client; }
        }

        public int PreambleBytes
        {
            get { return num_pream; }
        }

        /// <summary>
        /// Returns the internal array itself, so changes a caller makes to it alter what getBytes
        /// emits. Short frames return five zero bytes.
        /// </summary>
        public byte[] DeviceID
        {
            get { return uid; }
        }

        public byte Command
        {
            get { return command; }
        }

        public bool ChecksumIsValid
        {
            get { return checksum_is_valid; }
        }

        public int FrameLength
        {
            get { return frame_length; }
        }

        public int PayloadByteCount
        {
            get { return payload_byte_count; }
        }
        /// <summary>
        /// For frames built with a null payload, this is the 256-byte default buffer, so read only
        /// PayloadByteCount bytes from it.
        /// </summary>
        public byte[] Payload
        {
            get { return payload; }
        }

        #region ENUMS AND STATIC METHODS

        /// <summary>
        /// The codes are int-backed. NONE is 0xFF because zero is already taken by
        /// READ_UNIQUE_IDENTIFIER.
        /// </summary>
        public enum HARTCmd
        {
            NONE = 0xFF,
            READ_UNIQUE_IDENTIFIER = 0,
            READ_CURRENT_AND_DYNAMIC_VARIABLES = 3,
            WRITE_POLLING_ADDRESS = 6,
            READ_DEVICE_INFORMATION = 0x0F,
            READ_LONG_TAG = 20,
            WRITE_DAMPING_VALUE = 34,
            WRITE_RANGE_VALUES = 35,
            WRITE_PV_UNITS = 44,
            READ_DYNAMIC_VARIABLE_ASSIGNMENTS = 50,
            WRITE_DYNAMIC_VARIABLE_ASSIGNMENTS = 51,
            READ_DEVICE_VARIABLE_INFORMATION = 54,

            READ_OHMART_VEGA = 128,
            WRITE_OHMART_VEGA = 129,

            READ_DISPLAY_SELECT = 152,
            WRITE_DISPLAY_SELECT = 153,

            //Rosemount
            READ_ROSEMOUNT_INPUT_REG = 200,
            READ_ROSEMOUNT_HOLDING_REG = 201,
            WRITE_ROSEMOUNT_HOLDING_REG = 202,

            //Magnetrol
            READ_MGNTRL_PROBE_MODEL = 0x81,
            WRITE_MGNTRL_PROBE_MODEL = 0x82,

            READ_MGNTRL_PROBE_LENGTH = 0x83,
            WRITE_MGNTRL_PROBE_LENGTH = 0x84,

            READ_MGNTRL_LEVEL_OFFSET = 0x85,
            WRITE_MGNTRL_LEVEL_OFFSET = 0x86,

            READ_MGNTRL_DIELECTRIC_RANGE = 0x87,
            WRITE_MGNTRL_DIELECTRIC_RANGE = 0x88,

            READ_MGNTRL_PROBE_MOUNT = 0x89,
            WRITE_MGNTRL_PROBE_MOUNT = 0x8A,

            READ_MGNTRL_LEVEL_TRIM = 0x8B,
            WRITE_MGNTRL_LEVEL_TRIM = 0x8C,

            READ_MGNTRL_MEASUREMENT_TYPE=0x8D,
            WRITE_MGNTRL_MEASUREMENT_TYPE=0x8E,

            READ_MGNTRL_THRESHOLD_AMPLITUDES = 0xB5,
            WRITE_MGNTRL_THRESHOLD_AMPLITUDES = 0xB6,

            READ_MGNTRL_PROBE_COATING = 0x93,
            WRITE_MGNTRL_PROBE_COATING = 0x94,

            WRITE_MGNTRL_HART_PASSWORD = 0x96,

            READ_MGNTRL_SENSITIVITY = 0x9F,
            WRITE_MGNTRL_SENSITIVITY = 0xA0,

            READ_MGNTRL_SN = 0xA1,

            READ_MGNTRL_HW_AND_FW_VERSION = 0xB2,

            READ_MGNTRL_SETPOINTS = 0xB9,
            WRITE_MGNTRL_SETPOINTS = 0xBA,

            READ_MGNTRL_UPPER_DIELECTRIC = 0xBD,
            WRITE_MGNTRL_UPPER_DIELECTRIC = 0xBE,

            WRITE_MGNTRL_SETUP_WIZARD_PARAMS = 0xFC,

            MGNTRL_DEVICE_FAMILY_COMMAND = 0x1F,

            /// <summary>
            /// These values exceed 0xFF, so they don't fit the single command byte that the frame
            /// constructors take; a byte cast keeps only the low byte.
            /// </summary>
            READ_MGNTRL_705_ADAPTOR = 0xFD08,
            WRITE_MGNTRL_705_ADAPTOR = 0xFD09,

            //Read/Write Probe Model for Magnetrol 705
            READ_MGNTRL_705_PROBE_MODEL = 0xFD0A,
            WRITE_MGNTRL_705_PROBE_MODEL = 0xFD0B,
        }

        /// <summary>
        /// Gaps in the numbering are codes with no member here. Casting such a number still yields
        /// a HARTUnit, and the lookups below treat it as unknown.
        /// </summary>
        public enum HARTUnit
        {
            NONE = 0,
            IN_H2O_68DEGF = 1,
            IN_HG = 2,
            FT_H2O_68DEGF = 3,
            MM_H2O_68DEGF = 4,
            MM_HG = 5,
            PSI = 6,
            BAR = 7,
            MBAR = 8,
            G_PER_CM2 = 9,
            KG_PER_CM2 = 10,
            PA = 11,
            KPA = 12,
            TORR = 13,
            ATM = 14,
            FT3_PER_MIN = 15,
            GAL_PER_MIN = 16,
            L_PER_MIN = 17,
            IMPGAL_PER_MIN = 18,
            M3_PER_HR = 19,
            FT_PER_SEC = 20,
            M_PER_SEC = 21,
            GAL_PER_SEC = 22,
            MGAL_PER_DAY = 23,
            L_PER_SEC = 24,
            ML_PER_DAY = 25,
            FT3_PER_SEC = 26,
            FT3_PER_DAY = 27,
            M3_PER_SEC = 28,
            M3_PER_DAY = 29,
            IMPGAL_PER_HR = 30,
            IMPGAL_PER_DAY = 31,
            DEG_C = 32,
            DEG_F = 33,
            MILLIVOLT = 36,
            OHM = 37,
            HZ = 38,
            MILLIAMP = 39,
            GAL = 40,
            LITER = 41,
            IMP_GAL = 42,
            M3 = 43,
            FT = 44,
            METER = 45,
            INCH = 47,
            CENTIMETER = 48,
            MILLIMETER = 49,
            PERCENT = 57,
            YD3 = 111,
            FT3 = 112,
            IN3 = 113,
            IN_PER_SEC = 114,
            IN_PER_MIN = 115,
            FT_PER_MIN = 116,
            HPA = 174,
            FT_H2O = 177,
            MPA = 237,
            IN_H2O = 238,
            MM_H2O = 239
        }

        public enum DisplayValue
        {
            PRES = 0,
            PRES_PERCENT = 1,
            ENGR_PRES = 2,
            SP = 3,
            SP_PERCENT = 4
        }

        /// <summary>
        /// Maps a unit code to its display label. NONE, members with no case here, and numbers with
        /// no member all return the empty string.
        /// </summary>
        public static string getUnitString(HARTUnit unit_code)
        {
            switch (unit_code)
            {
                case HARTUnit.IN_H2O_68DEGF:
                    return "inH2O @68°F";
                case HARTUnit.IN_HG:
                    return "inHg";
                case HARTUnit.FT_H2O_68DEGF:
                    return "ftH2O @68°F";
                case HARTUnit.MM_H2O_68DEGF:
                    return "mmH2O @68°F";
                case HARTUnit.MM_HG:
                    return "mmHg";
                case HARTUnit.PSI:
                    return "psi";
                case HARTUnit.BAR:
                    return "bar";
                case HARTUnit.MBAR:
                    return "mbar";
                case HARTUnit.G_PER_CM2:
                    return "g/cm2";
                case HARTUnit.KG_PER_CM2:
                    return "kg/cm2";
                case HARTUnit.PA:
                    return "Pa";
                case HARTUnit.KPA:
                    return "kPa";
                case HARTUnit.TORR:
                    return "Torr";
                case HARTUnit.ATM:
                    return "atm";
                case HARTUnit.FT3_PER_MIN:
                    return "ft3/min";
                case HARTUnit.GAL_PER_MIN:
                    return "gal/min";
                case HARTUnit.L_PER_MIN:
                    return "L/min";
                case HARTUnit.IMPGAL_PER_MIN:
                    return "Impgal/min";
                case HARTUnit.M3_PER_HR:
                    return "m3/h";
                case HARTUnit.FT_PER_SEC:
                    return "ft/s";
                case HARTUnit.M_PER_SEC:
                    return "m/s";
                case HARTUnit.GAL_PER_SEC:
                    return "gal/s";
                case HARTUnit.MGAL_PER_DAY:
                    return "Mgal/d";
                case HARTUnit.L_PER_SEC:
                    return "L/s";
                case HARTUnit.ML_PER_DAY:
                    return "Ml/d";
                case HARTUnit.FT3_PER_SEC:
                    return "ft3/s";
                case HARTUnit.FT3_PER_DAY:
                    return "ft3/d";
                case HARTUnit.M3_PER_SEC:
                    return "m3/s";
                case HARTUnit.M3_PER_DAY:
                    return "m3/d";
                case HARTUnit.IMPGAL_PER_HR:
                    return "Impgal/h";
                case HARTUnit.IMPGAL_PER_DAY:
                    return "Impgal/d";
                case HARTUnit.DEG_C:
                    return "°C";
                case HARTUnit.DEG_F:
                    return "°F";
                case HARTUnit.MPA:
                    return "MPa";
                case HARTUnit.IN_H2O:
                    return "inH2O";
                case HARTUnit.MM_H2O:
                    return "mmH2O";
                case HARTUnit.FT_H2O:
                    return "ftH2O";
                case HARTUnit.HPA:
                    return "hPa";
                case HARTUnit.NONE:
                    return "";
                case HARTUnit.FT:
                    return "ft";
                case HARTUnit.METER:
                    return "m";
                case HARTUnit.INCH:
                    return "in";
                case HARTUnit.CENTIMETER:
                    return "cm";
                case HARTUnit.MILLIMETER:
                    return "mm";
                case HARTUnit.PERCENT:
                    return "%";
                case HARTUnit.MILLIVOLT:
                    return "mV";
                case HARTUnit.IN_PER_SEC:
                    return "in/sec";
                case HARTUnit.IN_PER_MIN:
                    return "in/min";
                case HARTUnit.FT_PER_MIN:
                    return "ft/min";
                default:
                    return "";
            }
        }
              
        /// <summary>
        /// Reverses getUnitString using exact, case-sensitive matches on the same labels, and also
        /// accepts spelled-out names for five length units. A null or unmatched string returns
        /// NONE. Every label getUnitString produces maps back to its own code, so the pair
        /// round-trips.
        /// </summary>
        public static HARTUnit getUnitCode(string units)
        {
            switch (units)
            {
                case "inH2O @68°F":
                    return HARTUnit.IN_H2O_68DEGF;
                case "inHg":
                    return HARTUnit.IN_HG;
                case "ftH2O @68°F":
                    return HARTUnit.FT_H2O_68DEGF;
                case "mmH2O @68°F":
                    return HARTUnit.MM_H2O_68DEGF;
                case "mmHg":
                    return HARTUnit.MM_HG;
                case "psi":
                    return HARTUnit.PSI;
                case "bar":
                    return HARTUnit.BAR;
                case "mbar":
                    return HARTUnit.MBAR;
                case "g/cm2":
                    return HARTUnit.G_PER_CM2;
                case "kg/cm2":
                    return HARTUnit.KG_PER_CM2;
                case "Pa":
                    return HARTUnit.PA;
                case "kPa":
                    return HARTUnit.KPA;
                case "Torr":
                    return HARTUnit.TORR;
                case "atm":
                    return HARTUnit.ATM;
                case "ft3/min":
                    return HARTUnit.FT3_PER_MIN;
                case "gal/min":
                    return HARTUnit.GAL_PER_MIN;
                case "L/min":
                    return HARTUnit.L_PER_MIN;
                case "Impgal/min":
                    return HARTUnit.IMPGAL_PER_MIN;
                case "m3/h":
                    return HARTUnit.M3_PER_HR;
                case "ft/s":
                    return HARTUnit.FT_PER_SEC;
                case "m/s":
                    return HARTUnit.M_PER_SEC;
                case "gal/s":
                    return HARTUnit.GAL_PER_SEC;
                case "Mgal/d":
                    return HARTUnit.MGAL_PER_DAY;
                case "L/s":
                    return HARTUnit.L_PER_SEC;
                case "Ml/d":
                    return HARTUnit.ML_PER_DAY;
                case "ft3/s":
                    return HARTUnit.FT3_PER_SEC;
                case "ft3/d":
                    return HARTUnit.FT3_PER_DAY;
                case "m3/s":
                    return HARTUnit.M3_PER_SEC;
                case "m3/d":
                    return HARTUnit.M3_PER_DAY;
                case "Impgal/h":
                    return HARTUnit.IMPGAL_PER_HR;
                case "Impgal/d":
                    return HARTUnit.IMPGAL_PER_DAY;
                case "°C":
                    return HARTUnit.DEG_C;
                case "°F":
                    return HARTUnit.DEG_F;
                case "MPa":
                    return HARTUnit.MPA;
                case "inH2O":
                    return HARTUnit.IN_H2O;
                case "mmH2O":
                    return HARTUnit.MM_H2O;
                case "ftH2O":
                    return HARTUnit.FT_H2O;
                case "hPa":
                    return HARTUnit.HPA;
                case "ft":
                case "Feet":
                    return HARTUnit.FT;
                case "m":
                case "Meters":
                    return HARTUnit.METER;
                case "in":
                case "Inches":
                    return HARTUnit.INCH;
                case "cm":
                case "Centimeters":
                    return HARTUnit.CENTIMETER;
                case "mm":
                case "Millimeters":
                    return HARTUnit.MILLIMETER;
                case "%":
                    return HARTUnit.PERCENT;
                case "mV":
                    return HARTUnit.MILLIVOLT;
                case "in/sec":
                    return HARTUnit.IN_PER_SEC;
                case "in/min":
                    return HARTUnit.IN_PER_MIN;
                case "ft/min":
                    return HARTUnit.FT_PER_MIN;
                default:
                    return HARTUnit.NONE;
            }
        }

        /// <summary>
        /// Unknown values fall back to "PRES", and GetDispValue also falls back to PRES, so both
        /// directions default to the same entry.
        /// </summary>
        public static string GetDispValueString(DisplayValue value)
        {
            switch (value)
            {
                case DisplayValue.PRES:
                    return "PRES";
                case DisplayValue.PRES_PERCENT:
                    return "PRES %";
                case DisplayValue.ENGR_PRES:
                    return "ENGR. PRES";
                case DisplayValue.SP:
                    return "SP";
                case DisplayValue.SP_PERCENT:
                    return "SP %";
                default:
                    return "PRES";
            }
        }

        /// <summary>
        /// Matching is exact, so input such as "pres" or null reaches the default and gives PRES.
        /// </summary>
        public static DisplayValue GetDispValue(string value)
        {
            switch (value)
            {
                case "PRES":
                    return DisplayValue.PRES;
                case "PRES %":
                    return DisplayValue.PRES_PERCENT;
                case "ENGR. PRES":
                    return DisplayValue.ENGR_PRES;
                case "SP":
                    return DisplayValue.SP;
                case "SP %":
                    return DisplayValue.SP_PERCENT;
                default:
                    return DisplayValue.PRES;   
            }
        }
        #endregion //ENUMS AND STATIC METHODS
    }
}
