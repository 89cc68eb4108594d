using System;
using System.Collections.Concurrent;
using System.Linq;

namespace SyreMex
{
    /// <summary>
    /// Holds injector state as public fields with no checks, so the ranges noted beside fields are
    /// not enforced here.
    /// </summary>
    public class Chem_Inj_Data_V3
    {
        /// <summary>
        /// These fixed starting values are not the current clock, so a new instance holds the same
        /// time until it is set.
        /// </summary>
        public DateTime curTime = new DateTime(2014, 1, 1, 0, 0, 0);
        public DateTime lastCalTime = new DateTime(2014, 1, 1, 0, 0, 0);
        public bool isSynced;        
        // Direct Control variables
        public CIC_OP_MODE mode;
        public byte tempSensorBits;
        public ushort MinTankLevel;     // min gal for RUN (100 default)
        public ushort POT;              // units of 0.1deg (1800 default)
        public ushort POI;              // units of 0.1deg (1800 default)        
        public ushort MasterVolume;     // Rate of loaded container (200 default)
        public ushort Timebase;
        public ushort ErrorStatus;
        // Outputs
        public ushort calcPOT;          // calculated product temp (2 decimal to int)
        public ushort calcPOI;             
        public ushort hoursSinceCal;    // hrs (0 to highest valid date from factory, if ==curHour, use as nothing set, -1)
        public short internalTemp;    // deg F -40 to 212
        
        public const int LOG_TYPE_HRLY_VOL = 0;
        public const int LOG_TYPE_PUMP_CONST = 1;
        /// <summary>
        /// These are floats so a division by them gives a fractional result instead of integer
        /// truncation.
        /// </summary>
        public const float HOURS_PER_DAY = 24.0f;
        public const float MINUTES_PER_HOUR = 60.0F;
        public ushort analog_mV = 0;                // Hardware Voltage
        public ushort pump_current = 0;
        public ushort avg_current = 0;
        public float dosingAmount = 0;
        public float analog_scaled = 0;             // analog input scaled to flow rate (0.00 to 32.00 under the current scale range)
        public float tankLevel = 0;                 // (0 to max of 32.00)
        public float volPumpedThisPeriod = 0;
        public float volPumpedLastPeriod = 0;
        public float pumpDailyQuarts = 0;           // user calc state : npump/post * pumpconstant
        public float calcDailyQuarts = 0;           // calc state: npump/npost * analog_scaled 

        // pump slope calc status
        public float quartsPerUnitVolume;
        // error bits
        public const ushort ERR_TARGET_RATE_TOO_LOW = 0x01;
        public const ushort ERR_CAL_NO_INITIAL_DATA = 0x02;
        public const ushort ERR_CAL_PUMP_FAIL       = 0x04;
        public const ushort ERR_INVALID_TUBE_PARAM  = 0x08;
        public const ushort ERR_LOW_FLUID_LEVEL     = 0x10;
        public const ushort ERR_LOW_TANK_LEVEL      = 0x20;   // 32
        public const ushort ERR_TARGET_RATE_TOO_HIGH = 0x40;
        public const ushort ERR_TEMP_INVALID = 0x80;
        public const ushort ERR_INVALID_PARAM = 0x100;
        public const ushort ERR_NO_PUMP_CONSTANT = 0x200;
        public const ushort ERR_CAL_LOW_FLOW = 0x400;
        public const ushort ERR_HIGH_TEMP = 0x800;
        public const ushort ERR_AUTO_CAL_NO_DATA = 0x1000;
        public const ushort ERR_AUTO_CAL_PUMP_FAIL = 0x2000;
        public const ushort ERR_INVALID_CALIBRATION = 0x4000;
        /// <summary>
        /// This uses the top bit of the ushort ErrorStatus, so no bit is left for another error
        /// code without widening the type.
        /// </summary>
        public const ushort ERR_LOW_TUBE_LEVEL = 0x8000;

        /// <summary>
        /// The two masks split all 16 error bits with no overlap: the calibration mask is 0xF41E
        /// and the run/update mask is 0x0BE1, and together they make 0xFFFF. A new error bit must
        /// be added to exactly one of them, or clearing by mask will miss it.
        /// </summary>
        public const ushort CHEM_INJ_ALL_CAL_ERRORS_MASK = ERR_CAL_NO_INITIAL_DATA |
                                                ERR_CAL_PUMP_FAIL | 
                                                ERR_INVALID_TUBE_PARAM |
                                                ERR_LOW_FLUID_LEVEL |
                                                ERR_CAL_LOW_FLOW|
                                                ERR_AUTO_CAL_NO_DATA |
                                                ERR_AUTO_CAL_PUMP_FAIL |
                                                ERR_INVALID_CALIBRATION |
                                                ERR_LOW_TUBE_LEVEL;


        public const ushort CHEM_INJ_RUN_OR_CAL_UPDATE_ERRORS_MASK = ERR_TARGET_RATE_TOO_LOW |
                                                        ERR_LOW_TANK_LEVEL |
                                                        ERR_TARGET_RATE_TOO_HIGH |
                                                        ERR_TEMP_INVALID |
                                                        ERR_INVALID_PARAM |
                                                        ERR_NO_PUMP_CONSTANT |
                                                        ERR_HIGH_TEMP;
        // Outputs
        public ushort MinColumnLevel;
        public ushort VoltageAdjust;
        public bool pumpOn;
        public bool valveClosed;
        public bool calActive;
        /////////////////////////////////////////////////
        // Pump  Calibration variables
        public const byte PUMP_BIT = 0x01;
        public const byte VALVE_BIT = 0x02;
        public const byte CAL_ACTIVE_BIT = 0x04;

        public CIC_PUMP_TYPE pumpType;
        public bool bVariableSpeedPump;      
        public ushort pumpRate;             // desired rate, quarts/period (In calibration)
        public ushort actualPumpRate;       // calculated
        public ushort pumpSlope;            // unset or calcualted with new type of calibration
        public ushort calTimeLimitMinutes;
        public ushort pumpRangemV;        // max flowrate to max voltage difference
        
        public float sightTubeTop;
        public float sightTubeBottom;
        public ushort contractHour;             // (0-23) volume and period are based on calibration and contract values
        public ushort contractMinute;           // (0-59) 
        /// <summary>
        /// MAX_POT and MAX_POI are in whole degrees, while POT and POI hold tenths. The raw default
        /// 1800 times 0.1 gives 180.0, which is exactly this limit.
        /// </summary>
        public const float MAX_POT = 180.0f;
        public const float MAX_POI = 180.0f;
        public float pumpConstant;  
        public float pumpConstantAtCalibration;

        public ushort voltageAtCalibration_mV;

        public float specificGravity;   // Set by user for the product being injected.  US water ~=1.0
        public float sightTubeDiam;     
        public float scaleLow;          // tank level 0 (0, 0.2, 2 or 0.021)
        public float scaleHigh;         // tank level max (32.00 or 3.36 are typical)
        public float sensorOffset;
        public float hightempShutoff;
        public float zeroOffset;

        /// <summary>
        /// Single-bit flags that fit within a byte such as tempSensorBits.
        /// </summary>
        public const byte TEMP_SENSOR_ENABLE = 0x01;
        public const byte TEMP_SHUTOFF_ENABLE = 0x02;

        // FLC info with its own validation status
        public float minChangeFLC;
        public uint intervalFLC;
        public ushort mbUseDHCP;
        /// <summary>
        /// Each instance gets its own four-element arrays from these initializers.
        /// </summary>
        public ushort[] mbIPaddress = new ushort[4];
        public ushort[] mbGWaddress = new ushort[4];
        public ushort[] mbNetmask = new ushort[4];
        /////////////////////////////////////////////////

        public enum CIC_OP_MODE { DISABLED, MANUAL, TIMED, AUTO_TRACK, AUTO_VOL, CIC_OP_MODE_MAX }
        /// <summary>
        /// NUM_PUMP_TYPES, like CIC_OP_MODE_MAX, equals the count of real values before it and must
        /// stay last.
        /// </summary>
        public enum CIC_PUMP_TYPE { DC_POWER_PUMP, VAR_SPEED_PUMP, NUM_PUMP_TYPES }
        public enum CIC_TIMEBASE { MINUTES, HOURS, DAYS }
    }
}
