using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;

namespace SyreMex
{
	public partial class frmChemInjSP : System.Windows.Forms.Form, IToolkitForm, ImportExport_PrimarySettings, ImportExport_ChemInj, IHaveSerialPort
	{
		#region IToolkitForm

		/// <summary>
		/// Explicit implementation routes the interface property to the form's own Icon, so setting
		/// it through IToolkitForm changes the form itself.
		/// </summary>
		Icon IToolkitForm.Icon
		{
			get { return this.Icon; }
			set { this.Icon = value; }
		}

		/// <summary>
		/// Forwards to the form's Name the same way, so both names always match.
		/// </summary>
		string IToolkitForm.Name
		{
			get { return this.Name; }
			set { this.Name = value; }
		}
		#endregion

		private delegate void ByteBufferDelegate(byte[] data);
		private delegate void StringDelegate(string msg);
		
	}

    public class Chem_Inj_Data_SP
    {
        public bool isValid;

        public const int LOG_TYPE_HRLY_VOL = 0;
        public const int LOG_TYPE_PUMP_CONST = 1;

        #region Enums
        public enum CIC_OP_MODE
        {
            DISABLED = 0,
            MANUAL,
            ENABLED = 5,
            CIC_OP_MODE_MAX = 3
        };

        /// <summary>
        /// Members after the first are numbered implicitly, so GEAR_METER is 1 and CIC_TYPE_MAX is
        /// 2, the count of real types; inserting a member shifts the later values.
        /// </summary>
        public enum CIC_TYPE
        {
            STAND_PIPE =0,
            GEAR_METER,
            CIC_TYPE_MAX
        };

        /// <summary>
        /// Same numbering as CIC_TYPE: PNEUMATIC_PUMP is 1 and CIC_PUMP_TYPE_MAX is 2.
        /// </summary>
        public enum CIC_PUMP_TYPE
        {
            DC_POWER_PUMP = 0,
            PNEUMATIC_PUMP,
            CIC_PUMP_TYPE_MAX
        };

        #endregion


        #region PumpStatus Values
        public const ushort CHEM_INJ_CAL_FAILED = 0x0001;        // cal failed     Automatic
        public const ushort CHEM_INJ_LOW_CAL_LEVEL = 0x0002;        //    "               "
        public const ushort CHEM_INJ_PUMP_FAIL = 0x0004;        //    "               "                         
        public const ushort CHEM_INJ_INVALID_CAL_PARAM = 0x0008;    	//    "               "

        public const ushort CHEM_INJ_CAL_ABORTED = 0x0010;      // Manual

        /// <summary>
        /// A nonzero result of ErrorStatus &amp; this mask means at least one calibration error bit
        /// is set, whichever it is.
        /// </summary>
        public const ushort CHEM_INJ_CAL_ERRORS =	0x001f;		// CHEM_INJ_CAL_FAILED  | CHEM_INJ_LOW_CAL_LEVEL | CHEM_INJ_PUMP_FAIL | 
                                    //  CHEM_INJ_INVALID_CAL_PARAM | CHEM_INJ_CAL_ABORTED

        public const ushort CHEM_INJ_LOW_TANK_LEVEL =   0x0020; // Automatic
        public const ushort CHEM_INJ_OVER_DOSING =      0x0040; //       "                                 

        public const ushort CHEM_INJ_UNDER_DOSING=      0x0080; //       "    
        public const ushort CHEM_INJ_INVALID_PARAM =    0x0100; // Manual
        public const ushort CHEM_INJ_PUMP_NOT_CAL=      0x0200; //        "
        public const ushort CHEM_INJ_NO_FLOW =          0x0400;
        public const ushort CHEM_INJ_HIGH_TEMP  =       0x0800;

        /// <summary>
        /// Mask of bits 0x0020 through 0x0800: 0x20|0x40|0x80|0x100|0x200|0x400|0x800 = 0x0FE0. It
        /// shares no bit with CHEM_INJ_CAL_ERRORS, and the two masks together cover 0x0FFF, so a
        /// status bit above 0x0800 falls in neither mask.
        /// </summary>
        public const ushort CHEM_INJ_RUNTIME_ERRORS=	0x0FE0;
        #endregion


        #region digitalStates

        /// <summary>
        /// PUMP_BIT and VALVE_BIT are separate bits of one byte, so pump and valve states can be
        /// tested or changed independently.
        /// </summary>
        public const byte PUMP_BIT	=	0x01;	// Bit set when the pump is ON
        public const byte VALVE_BIT =	0x02;		// Bit set when the calibration valve is open

        #endregion


        #region pressureSensors

        public const byte PRESSURE_SENSOR =    0x01;	    //	Bit clear means pressure sensor enabled

        #endregion


        #region tempSensors
        public const byte TEMP_SENSOR =    0x01; 	// Bit clear means temperature sensor enabled
        public const byte TEMP_SHUTOFF =   0x02;	// Bit clear means temperature sensor shutoff y/n is enabled  
        #endregion

        #region DataRelatedItems

        public DateTime curTime = new DateTime(2014, 1, 1, 0, 0, 0);
        public DateTime lastCalTime = new DateTime(2014, 1, 1, 0, 0, 0);
        

        public CIC_OP_MODE mode;
        public bool valveState;	
        public float kfactor;


        public ushort digital_in_state;                /* state of digital input i3 0 = low 1 = high */
        public uint digital_in_counts;	            /* counter of high pules - can use rising edge to count pulses */

        public float autoVolume;                       /* Automatic - Volume injected last hour */
        public float volPumpedThisPeriod;
        public float volPumpedLastPeriod;
        public byte pressureSensor;
        public byte tempSensor;
        public ushort MinTankLevel;
        public ushort POT;
        public ushort POI;
        public ushort ProdRate;
        public ushort DosingAmount;

        public ushort ErrorStatus;		        /* Automatic */    //MANUAL   // Tells to Check bits from 0x10 to 0x800 

        public ushort calcPOT;
        public ushort calcPOI;

        public ushort hoursSinceCal;
        public short internalTemp;

        public ushort analog_mV;
        public ushort pump_current;
        public float analog_scaled;	/* scaled value for the analog input */
        public float tankLevel;                    /* % full of tank */

        public bool pumpOn;
        public bool calActive;                     /* Cal run state machine is active */
        public ushort autoCalInterval;                  /* in hours - set to 0 to Disable */
        public ushort calRunCycles;                /* extends cal run to next 1/2 cycle after time has expired. */

        /* Manual cal run ends at contractHour:contractMinute */
        public ushort contractHour;
        public ushort contractMinute;
        public float pumpConstant;           /* ml per minute Pump constant - Volume of chemical injected every minute when Motor is Running */
        public float specificGravity;        /* Specific Gravity of the Fluid being injected */
        public float sightTubeDiam;          /* Inner Diameter of the Sight Tube */
        public float scaleLow;
        public float scaleHigh;
        public float sensorOffset;
        public float hightempShutoff;

        public const float MAX_POT = 180.0f;
        public const float MAX_POI = 180.0f;
        public const ushort MIN_CAL_RUN_CYCLES = 4;
        public const ushort MAX_CAL_RUN_CYCLES = 10;
        public const float MIN_SPEC_GRAVITY = 0.5f;
        public const float MAX_SPEC_GRAVITY = 2.0f;

        public const float MIN_SIGHT_TUBE_DIAM = 0.125f;
        public const float MAX_SIGHT_TUBE_DIAM = 2.0f;

        /// <summary>
        /// The offset range is symmetric, ±36.
        /// </summary>
        public const float  MIN_SENSOR_OFFS = -36.0f;
        public const float  MAX_SENSOR_OFFS = 36.0f;

        #endregion DataRelatedItems
    }
}
