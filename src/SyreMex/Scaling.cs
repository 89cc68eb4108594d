/*
 * Linear conversions between analog signal ranges (4 to 20 mA, 1 to 5 V, 0.5 to 2.5 V) and a
 * caller-given engineering range. The scale_ methods map absolute readings in both directions,
 * each pair being exact inverses, while the convert_ methods map only a span of signal with no
 * offset. Nothing is clamped, so inputs outside a signal range extrapolate past the scale ends.
 */
namespace SyreMex
{
    public static class Scaling
    {
        //
        // These functions scale 4-20mA, 1-5V, and 0.5 to 2.5V to any custom scale range
        //
        public static decimal scale_4to20mA_to_units(decimal milliamps, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            // For 12 mA on a 0 to 100 scale, (12 - 4) / 16 = 0.5, times 100 plus 0 gives 50.
            return (((milliamps - 4.0m) / 16.0m) * scale_range) + scale_low;
        }
        public static decimal scale_1to5V_to_units(decimal volts, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            return (((volts - 1.0m) / 4.0m) * scale_range) + scale_low;
        }
        public static decimal scale_0_5to2_5V_to_units(decimal volts, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            return (((volts - 0.5m) / 2.0m) * scale_range) + scale_low;
        }
        public static decimal scale_units_to_4to20mA(decimal units, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            // Inverts the mA mapping: 50 on 0 to 100 gives 0.5 * 16 + 4 = 12; equal scale_low and
            // scale_high make scale_range zero and the decimal division throws.
            return ((units - scale_low) / scale_range) * 16.0m + 4.0m;
        }
        public static decimal scale_units_to_1to5V(decimal units, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            return ((units - scale_low) / scale_range) * 4.0m + 1.0m;
        }
        public static decimal scale_units_to_0_5to2_5V(decimal units, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            return ((units - scale_low) / scale_range) * 2.0m + 0.5m;
        }

        
        public static decimal convert_mA_to_units(decimal milliamps, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            // No 4 mA offset is removed, so 8 mA on 0 to 100 gives 50 units of span, not an
            // absolute reading.
            return ((milliamps) / 16.0m) * scale_range;
        }
        public static decimal convert_V_to_units(decimal volts, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            return ((volts) / 4.0m) * scale_range;
        }
        public static decimal convert_0_5to2_5V_to_units(decimal volts, decimal scale_low, decimal scale_high)
        {
            decimal scale_range = scale_high - scale_low;
            return ((volts) / 2.0m) * scale_range;
        }
    }
}
