/*
 * Plain public fields for one controller, with no behaviour of their own: callers fill them from
 * the device's replies and read them back for display or for writing settings. Nothing here checks
 * ranges or converts units. isValid starts false, and nothing in this class sets it.
 */
using System;

namespace SyreMex
{
    // one controller of the Chemical Injection Controller (frmChemInj): its settings and its reported values
    public class Chem_Inj_Data
    {
        public enum CIC_TYPE { OIL, GAS }
        public enum CIC_OP_MODE { DISABLED, MANUAL, TIMED, AUTO }
        public enum CIC_DOSING_UNIT { QT_MCF, GAL_MCF, PT_MCF, OZ_MCF }

        // settings
        public CIC_OP_MODE mode;
        /// <summary>
        /// Contract hour and minute are unsigned 16-bit fields with no range check; any clamping to
        /// a clock time happens wherever they are filled.
        /// </summary>
        public UInt16 contractHour;
        public UInt16 contractMinute;
        public UInt16 ProdRate;
        public UInt16 DosingAmount;
        public float scaleLow;
        public float scaleHigh;
        public float specificGravity;
        public float sensorOffset;
        public UInt16 POT;
        public UInt16 POI;
        public UInt16 calRunTime;
        public UInt16 autoCalInterval;
        public float sightTubeDiam;
        public CIC_DOSING_UNIT gasUnit;
        public UInt16 gasProdThresh;
        public UInt16 gasStayOn;

        // calibration and relays
        public DateTime lastCalTime = new DateTime(2014, 1, 1, 0, 0, 0);   // the form shows this date as "Not Calibrated"
        public float pumpConstant;
        public bool pumpOn;
        public bool valveClosed;
        public bool auxOn;
        public bool calActive;

        // reported values
        public UInt16 ErrorStatus;
        public UInt16 calcPOT;
        public UInt16 calcPOI;
        public UInt16 hoursSinceCal;
        public short internalTemp;
        public UInt16 analog_uA;
        public UInt16 analog_mV;
        public float analog_scaled;
        public float tankLevel;
        public float tankVol;
        public float volPumpedThisPeriod;
        public float volPumpedLastPeriod;
        /// <summary>
        /// Defaults to false, so a freshly built instance reads as not yet filled until a caller
        /// sets it.
        /// </summary>
        public bool isValid;
    }
}
