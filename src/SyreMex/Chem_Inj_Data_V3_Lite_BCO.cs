/*
 * Plain data holder for one injector's readings, settings and flags, made only of public mutable
 * fields with no methods, so any code holding an instance can read or overwrite any value
 * directly. It also carries bit masks for flag bytes and the operating-mode enum. The two DateTime
 * fields and the three four-element address arrays get values at construction; every other field
 * starts at its type default.
 */
using System;

namespace SyreMex
{
    public class Chem_Inj_Data_V3_Lite_BCO
    {
        public bool isSynced;
        public CIC_OP_MODE mode;
        
        public byte tempSensorBits;
        /// <summary>
        /// These three masks and the two temperature masks below reuse the same bit values (0x01
        /// and 0x02), so each group has to be tested against its own byte; tempSensorBits is the
        /// byte field declared here.
        /// </summary>
        public const byte PUMP_BIT = 0x01;
        public const byte VALVE_BIT = 0x02;
        public const byte CAL_ACTIVE_BIT = 0x04;
        public const byte TEMP_SENSOR_ENABLE = 0x01;
        public const byte TEMP_SHUTOFF_ENABLE = 0x02;

        public ushort MinTankLevel;
        public ushort MasterVolume;

        public ushort Timebase;
        public ushort ErrorStatus;
        public ushort hoursSinceCal;
        public Int16 internalTemp;

        public UInt16 analog_mV;
        public UInt16 pump_current;
        public UInt16 avg_current;

        public UInt16 bavBctUnits;
        public float bavBct;
        public float bavVolume;

        public UInt16 battBctUnits;
        public float battBct;
        public float battRatio;
        public float batvMasterVolume;
        public float batvVolume;

        public float bodVolume;

        public UInt16 preflushUnits;
        public float preflushTime;
        public UInt16 syncflush;

        public UInt16 overflushUnits;
        public float overflushTime;

        public float accumMasterVolume;
        public UInt16 batchActive;
        public float analog_scaled;
        public float tankLevel;
        public float volPumpedThisPeriod;
        public float volPumpedLastPeriod;
        public float pumpDailyQuarts;
        public float calcDailyQuarts;

        public UInt16 MinColumnLevel;
        /// <summary>
        /// Starts at a fixed constant date rather than default(DateTime), as lastCalTime does.
        /// </summary>
        public DateTime curTime = new DateTime(2014, 1, 1, 0, 0, 0);

        public UInt16 VoltageAdjust;
        public Boolean bTemporaryHold;

        public Boolean pumpOn;
        public Boolean valveClosed;
        public Boolean calActive;
        public Single sightTubeTop;
        public Single sightTubeBottom;

        public UInt16 contractHour;
        public UInt16 contractMinute;
        public DateTime lastCalTime = new DateTime(2014, 1, 1, 0, 0, 0);
        public Single lastPumpConstant;
        public Single pumpConstant;
        public Single pumpConstantCurrent;

        public UInt16 voltageAtCalibration_mV;
        public Single specificGravity;
        public Single sightTubeDiam;
        public Single scaleLow;
        public Single scaleHigh;
        public Single sensorOffset;
        public Single hightempShutoff;
        public Single zeroOffset;
        public Single minChangeFLC;
        public UInt32 intervalFLC;
        /// <summary>
        /// Each of these three arrays is allocated with exactly four elements per instance, one
        /// UInt16 per address octet slot.
        /// </summary>
        public UInt16[] mbIPaddress = new UInt16[4];
        public UInt16[] mbGWaddress = new UInt16[4];
        public UInt16[] mbNetmask = new UInt16[4];
        public UInt16 mbUseDHCP;

        /// <summary>
        /// Backed by int with implicit values counting up from 0, so DISABLED is 0 and
        /// CIC_OP_MODE_MAX is 9, equal to the number of modes before it and usable as an exclusive
        /// upper bound.
        /// </summary>
        public enum CIC_OP_MODE : int
        {
            DISABLED,
            MANUAL,
            TIMED,
            AUTO_TRACKING,
            AUTO_VOLUME,
            BAV,
            BAT_T,
            BAT_V,
            BOD,
            CIC_OP_MODE_MAX
        };

    }
}
