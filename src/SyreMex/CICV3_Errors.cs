using System;

namespace SyreMex
{
    /// <summary>
    /// Each error code is a distinct single bit of a 16-bit word, so several can be reported at
    /// once. Test a flag with a bitwise AND rather than equality.
    /// </summary>
    public class CICV3_Errors
    {
        public const UInt16 ERR_TARGET_RATE_TOO_LOW = 0x0001;           // Target flow rate requested too low
        public const UInt16 ERR_CAL_NO_INITIAL_DATA = 0x0002;           // Cal aborted. Fluid level below bases. No initial data collected. Try again with level > bases.
        public const UInt16 ERR_CAL_PUMP_FAIL = 0x0004;                 // No or too low flow. Check injector plunger, suction tube, liquid source, and calibration tube.  
        public const UInt16 ERR_INVALID_TUBE_PARAM = 0x0008;            // Injector cannot determine flow based on sensor reading and calibration tube dimensions and calibration or temperature data.
        public const UInt16 ERR_LOW_FLUID_LEVEL = 0x0010;               // Start level in column too low
        public const UInt16 ERR_LOW_TANK_LEVEL = 0x0020;                // Low tank level
        public const UInt16 ERR_TARGET_RATE_TOO_HIGH = 0x0040;          // Target flow rate requested too high
        public const UInt16 ERR_TEMP_INVALID = 0x0080;                  // Temperature sensor is defective.
        public const UInt16 ERR_INVALID_PARAM = 0x0100;                 // Invalid parameter
        public const UInt16 ERR_PUMP_NOT_CALIBRATED = (ushort)0x200;    // Pump unusable.  Abort everything.
        public const UInt16 ERR_CAL_LOW_FLOW = 0x0400;                  // Calibration only, did not move >second sight bubble down tube, yes this is a user error
        public const UInt16 ERR_HIGH_TEMP = 0x0800;                     // High temperature shutoff
        public const UInt16 ERR_AUTO_CAL_MISSING_DATA = 0x1000;         // Initial and/or final reading not collected properly
        public const UInt16 ERR_CAL_LEVEL_CHANGE_FAIL = 0x2000;         // Cal Failed: Fluid level change not detected
        public const UInt16 ERR_INVALID_CALIBRATION = 0x4000;           // Cal Result is bad pump constant
        public const UInt16 ERR_LOW_TUBE_LEVEL = 0x8000;                // Unable to refill fluid in calibration tube
        /// <summary>
        /// This mask covers 0x0002, 0x0004, 0x0008, 0x0010, 0x0400, 0x1000, 0x2000, 0x4000 and
        /// 0x8000. Together with the run mask below it covers every bit exactly once (0xF41E |
        /// 0x0BE1 = 0xFFFF, 0xF41E &amp; 0x0BE1 = 0). A new or moved code must be added to exactly
        /// one of the two masks.
        /// </summary>
        public const UInt16 CHEM_INJ_CAL_ONLY_ERRORS_MASK = 0xF41E;     // Errors only for chem injectors during calibrations
        /// <summary>
        /// This mask covers 0x0001, 0x0020, 0x0040, 0x0080, 0x0100, 0x0200 and 0x0800.
        /// </summary>
        public const UInt16 CHEM_INJ_RUN_OR_CAL_UPDATE_ERRORS_MASK = 0x0BE1;     // Errors only for chem injectors during run of cal update states

        /// <summary>
        /// There is one message per code, named after it. ERR_CAL_PUMP_FAIL and ERR_CAL_LOW_FLOW
        /// each have two alternative messages, and the flag alone does not pick which one applies.
        /// </summary>
        public const String errMsg_ERR_TARGET_RATE_TOO_LOW = "Inj setpoint below min.";
        public const String errMsg_ERR_CAL_NO_INITIAL_DATA = "Cal Failed: Below Sight Tube w/o initial reading.";
        public const String errMsg_ERR_CAL_PUMP_FAIL = "Cal Failed: Timed out after 60 min.";
        public const String errMsg_ERR_CAL_PUMP_FAIL_VISTA = "Cal Failed: Timed out after 5 min.";
        public const String errMsg_ERR_INVALID_TUBE_PARAM = "Invalid sight tube param.";
        public const String errMsg_ERR_LOW_FLUID_LEVEL = "Start level in column too low.";
        public const String errMsg_ERR_LOW_TANK_LEVEL = "Low Tank Level.";
        public const String errMsg_ERR_TARGET_RATE_TOO_HIGH = "Under target.";
        public const String errMsg_ERR_TEMP_INVALID = "High temperature invalid.";
        public const String errMsg_ERR_INVALID_PARAM = "Invalid parameter.";
        public const String errMsg_ERR_PUMP_NOT_CALIBRATED = "Pump Not Calibrated.";
        public const String errMsg_ERR_CAL_LOW_FLOW = "Failed to move >2\" of fluid in sight tube during calibration.";
        public const String errMsg_ERR_CAL_LOW_FLOW_VSP = "Failed to move >1\" of fluid in sight tube during calibration.";
        public const String errMsg_ERR_HIGH_TEMP = "High Temperature Shutoff.";
        public const String errMsg_ERR_AUTO_CAL_MISSING_DATA = "Auto Cal Failed: No initial and/or final reading.";
        public const String errMsg_ERR_CAL_LEVEL_CHANGE_FAIL = "Cal Failed: Fluid level change failed.";
        public const String errMsg_ERR_INVALID_CALIBRATION = "Invalid pump constant.";
        public const String errMsg_ERR_LOW_TUBE_LEVEL = "Low Tube Level.";
    }
}
