/*
 * Holds the settings of one Modbus step (slave id, function code, register address, register count
 * and register size) plus a flag for whether they are saved to the device. The default constructor
 * fills each field with an out-of-range sentinel (UNKNOWN_BYTE or UNKNOWN_UINT) and the Read
 * Holding Registers code, so the string properties show blanks until real values are set. The
 * validity checks do not read the instance's fields: stepIsValid takes the id, address and count
 * as arguments and ANDs the three per-field checks. Enumerations give function codes, grid column
 * indexes and step statuses.
 */
using System;
using System.Linq;

namespace SyreMex
{
    public class MBSTEP
    {
        #region enumeration FUNCCODE
        // copied from MBSTEP.h
        public enum FUNCCODE
        {
            /// <summary>
            /// Codes 1 to 5 are the Modbus function codes for these reads and for writing a single
            /// coil.
            /// </summary>
            READ_COIL				 = 1,
            READ_DISCRETE_IN         = 2,
            READ_ANALOG_OUT          = 3,    //read modbus holding registers
            READ_ANALOG_IN           = 4,
            WRITE_COIL               = 5,
            /// <summary>
            /// Each failed code is its request code with the Modbus exception bit 0x80 set, e.g.
            /// READ_COIL_FAILED is 1 + 128 = 129.
            /// </summary>
            READ_COIL_FAILED		 = 129,
            READ_DISCRETE_IN_FAILED  = 130,
            READ_ANALOG_OUT_FAILED   = 131,
            READ_ANALOG_IN_FAILED    = 132,
            WRITE_COIL_FAILED        = 133
        };
        #endregion

        #region enumeration DATAGRIDVIEW
        /// <summary>
        /// Zero-based grid column indexes; members after MODBUSID count up by one, so STATUS is
        /// column 5.
        /// </summary>
        public enum COLUMN
        {
            MODBUSID = 0,
            FUNC_CODE,
            REG_ADDR,
            REG_COUNT,
            REG_SIZE,
            STATUS
        };
        #endregion


        #region enumeration STATUS
        /// <summary>
        /// Implicit values run 0 to 6 in declared order, so any stored or cast integer depends on
        /// this order.
        /// </summary>
        public enum STATUS
        {
            UNKNOWN = 0,
            PASSED,
            FAILED,
            TIMEOUT,
            SAVED,
            UNSAVED,
            ERR_REG_COUNT
        };
        #endregion


        #region constants
        /// <summary>
        /// 0xFF00 is the value a Modbus write-single-coil request sends to switch a coil on.
        /// </summary>
        public const ushort ENERGIZE_COIL = 0xFF00;
        public const uint REG_SIZE_2BYTES = 2;
        public const uint REG_SIZE_4BYTES = 4;
        /// <summary>
        /// Resolves to 3, reading holding registers; the default constructor starts every step with
        /// it.
        /// </summary>
        public const int DEFAULT_FUNCCODE = (int)SyreMex.MBSTEP.FUNCCODE.READ_ANALOG_OUT;
        public const uint NUM_PROGRAM_STEPS = 34;
        /// <summary>
        /// 0x19 is 25 two-byte registers and 0x0E is 14 four-byte registers per step.
        /// </summary>
        public const uint MAX_2BYTE_REGISTERS_PER_STEP = 0x19;
        public const uint MAX_4BYTE_REGISTERS_PER_STEP = 0x0E;
        public const int DEFAULT_BAUDRATE = 0x8;    //.hex dccolinitmb() default baud rate
        public const int DEFAULT_UARTMODE = 0x0;    //.hex dccolinitmb() default uint8_t uartmode
        public const int DEFAULT_CMD_TIMEOUT = 1000; //ms
        public const int DEFAULT_CMD_PAUSE = 100; //ms
        /// <summary>
        /// 0x10000 is 65536, one past the largest 16-bit register address, so it marks an unset
        /// address, count or size; the string properties and regAddrIsValid treat it and anything
        /// above it as absent.
        /// </summary>
        public const uint UNKNOWN_UINT = 0x10000;
        /// <summary>
        /// 255 lies outside the valid ids 1 to 240, so it marks an unset slave id.
        /// </summary>
        public const byte UNKNOWN_BYTE = 0xff;
        #endregion



        #region internal variables
        /// <summary>
        /// modbus id (slave)
        /// </summary>
        private byte _modbusid;
        /// <summary>
        /// function code
        /// </summary>
        private uint _funccode;
        /// <summary>
        /// 0x0000 ~ 0xFFFF
        /// </summary>
        private uint _regaddr;
        /// <summary>
        /// number of 2-bytes registers
        /// </summary>
        private uint _regcount;
        /// <summary>
        /// == REG_SIZE_2BYTES or REG_SIZE_4BYTES
        /// </summary>
        private uint _regsize;
        /// <summary>
        /// true if the STEP parameters are saved to the device
        /// </summary>
        private bool _bissynced;
        #endregion


        #region constructor/destructor
        /// <summary>
        /// With these sentinels stepIsValid on the step's own values returns false and the string
        /// properties return empty strings.
        /// </summary>
        public MBSTEP()
        {
            _modbusid = UNKNOWN_BYTE;
            _funccode = DEFAULT_FUNCCODE;
            _regaddr = UNKNOWN_UINT;
            _regcount = UNKNOWN_UINT;
            _regsize = UNKNOWN_UINT;
            _bissynced = false;
        }

        /// <summary>
        /// Stores the arguments as given with no range checks, so bad values are only caught if
        /// stepIsValid is called on them.
        /// </summary>
        public MBSTEP(byte modbusid, uint funccode, uint regaddr, uint regcount, uint regsize, bool bissynced)
        {
            _modbusid = modbusid;
            _funccode = funccode;
            _regaddr = regaddr;
            _regcount = regcount;
            _regsize = regsize;
            _bissynced = bissynced;
        }
        #endregion


        #region access methods
        public byte ModbusId
        {
            get { return _modbusid; }
            set
            {
                if (_modbusid != value)
                {
                    _modbusid = value;
                }
            }
        }

        /// <summary>
        /// ModbusId as string
        /// </summary>
        public string strModbusId
        {
            get
            {
                // Ids of 240 and above give an empty string, so the sentinel 255 shows blank while
                // 17 gives "17".
                if (240 <= _modbusid)
                { return String.Empty; }

                return _modbusid.ToString();
            }
        }


        public uint FuncCode
        {
            get { return _funccode; }
            set
            {
                if (_funccode != value)
                {
                    _funccode = value;
                }
            }
        }


        public uint RegAddr
        {
            get { return _regaddr; }
            set
            {
                if (_regaddr != value)
                {
                    _regaddr = value;
                }
            }
        }

        /// <summary>
        /// RegAddr as string 
        /// </summary>
        public string strRegAddr
        {
            get
            {
                // Addresses at or above 0x10000 show blank, so an unset step has an empty address
                // while address 0 shows "0".
                if (SyreMex.MBSTEP.UNKNOWN_UINT <= _regaddr)
                { return String.Empty; }

                return _regaddr.ToString();
            }
        }


        /// <summary>
        /// Number of values in one step. One value could be 2 or 4 bytes
        /// </summary>
        public uint RegCount
        {
            get { return _regcount; }
            set
            {
                if (_regcount != value)
                {
                    _regcount = value;
                }
            }
        }

        /// <summary>
        /// RegCount as string 
        /// </summary>
        public string strRegCount
        {
            get
            {
                // Same sentinel rule as strRegAddr, applied to the count.
                if (SyreMex.MBSTEP.UNKNOWN_UINT <= _regcount)
                { return String.Empty; }

                return _regcount.ToString();
            }
        }


        /// <summary>
        /// register size. it is either 2 or 4 bytes
        /// </summary>
        public uint RegSize
        {
            get { return _regsize; }
            set
            {
                if (_regsize != value)
                {
                    _regsize = value;
                }
            }
        }

        /// <summary>
        /// Changing the other properties leaves this flag as it is; the class never clears it
        /// itself.
        /// </summary>
        public bool bIsSynced
        {
            get { return _bissynced; }
            set
            {
                if (_bissynced != value)
                { _bissynced = value; }
            }
        }
        #endregion


        #region methods
        /// <summary>
        /// Checks the passed values, not this step's fields, and stops at the first failing check;
        /// e.g. (5, 100, 10) passes, while (0, 100, 10) fails at the id.
        /// </summary>
        public bool stepIsValid(byte modbusid, uint addr, uint count)
        {
            return ((modbusIdIsValid(modbusid)) &&
                    (regAddrIsValid(addr)) &&
                    (regCountIsValid(count)));
        }


        /// <summary>
        /// valid modbus ids are 1 to 240
        /// </summary>
        /// <param name="modbusid"></param>
        /// <returns></returns>
        public bool modbusIdIsValid(byte modbusid)
        {
            bool bisvalid = false;

            // Accepts 1 through 240 inclusive; 0 and 241 to 255, including UNKNOWN_BYTE, return
            // false.
            if ((0 < modbusid) && 
                (241 > modbusid))
            {
                bisvalid = true;
            }
            return (bisvalid);
        }


        public bool regAddrIsValid(uint addr)
        {
            bool bisvalid = false;
            // Any value from 0 to 65535 passes; UNKNOWN_UINT and above fail.
            if (UNKNOWN_UINT > addr)
            { bisvalid = true; }

            return (bisvalid);
        }


        public bool regCountIsValid(uint count)
        {
            bool bisvalid = false;
            // Compares against the two-byte limit of 25 whatever the register size, and 0 passes;
            // e.g. 25 is valid, 26 is not.
            if (MAX_2BYTE_REGISTERS_PER_STEP >= count)
            { bisvalid = true; }

            return (bisvalid);
        }
        #endregion
    }
}
