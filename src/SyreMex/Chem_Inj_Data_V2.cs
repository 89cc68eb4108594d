/*
 * Plain public fields for one controller V2, with no behaviour: callers parse the device's reports
 * into them and read them back. Times such as POT and POI are whole counts of tenths of a second.
 * The two sensor bytes are bit flags, and the enums fix the numbering of the mode and type values
 * (DISABLED is 0, STAND_PIPE is 0).
 */
using System;

namespace SyreMex
{
    // The values of one chemical injection controller V2, as "cic N show" and the checkin report give them
    public class Chem_Inj_Data_V2
    {
        public enum CIC_OP_MODE { DISABLED, MANUAL, TIMED, AUTO_TRACK, AUTO_VOL }
        public enum CIC_TYPE { STAND_PIPE, GEAR_METER, TIME_BASED }
        public enum CIC_PUMP_TYPE { NORMAL }
        public enum ChemInjUnits { MCF, MMCF }

        /// <summary>
        /// Defaults to false; nothing in this class sets it.
        /// </summary>
        public bool isValid;
        public CIC_OP_MODE mode;
        public ushort contractHour;
        public ushort contractMinute;
        public byte pressureSensor;         // bit 0: pressure sensor enabled
        public byte tempSensor;             // bit 0: temperature sensor enabled, bit 1: high temperature shutoff
        public float scaleLow;
        public float scaleHigh;
        public float specificGravity;
        public float sensorOffset;
        public float hightempShutoff;
        public float kfactor;
        public ushort ProdRate;
        public ushort DosingAmount;
        /// <summary>
        /// A raw number kept as a ushort rather than as ChemInjUnits; in that enum MCF is 0 and
        /// MMCF is 1.
        /// </summary>
        public ushort units;
        /// <summary>
        /// Example: 35 means 3.5 s, and the largest ushort, 65535, means 6553.5 s.
        /// </summary>
        public ushort POT;                  // 0.1 s
        public ushort POI;                  // 0.1 s
        public float autoVolume;            // qt/hr
        public float autoVolumePerDay;
        public ushort MinTankLevel;
        public ushort calRunCycles;
        public ushort autoCalInterval;
        public float sightTubeDiam;
        public uint intervalFLC;
        public float minChangeFLC;
        public ushort maxFailCountFLC;
        public ushort ErrorStatus;
        public ushort calcPOT;
        public ushort calcPOI;
        public ushort hoursSinceCal;
        public short internalTemp;
        public ushort analog_mV;
        public ushort pump_current;
        public ushort digital_in_state;
        public uint digital_in_counts;
        public float analog_scaled;
        public float tankLevel;
        public float volPumpedThisPeriod;
        public float volPumpedLastPeriod;
        public ushort dosingPPM;
        public float dailyQuarts;
        public float pumpConstant;
        public DateTime lastCalTime = new DateTime(2014, 1, 1, 0, 0, 0);   // never calibrated
        public bool pumpOn;
        public bool valveClosed;
        public bool calActive;
    }
}
