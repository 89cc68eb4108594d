namespace SyreMex
{
    // Values of the node's requests that the OTA configuration parser compares: the scale types a
    // SCALE_TYPE tag carries (the setters send 4 for 4-20mA and 1 for 1-5V; LEVEL_3G is chosen) and
    // the Modbus function code of a coil write.
    public static class sfRequest
    {
        public enum ScaleTypes : byte { NONE = 0, PRESSURE = 1, LEVEL = 4, LEVEL_3G = 5 }

        public enum ModbusFunctionCode : byte { WRITE_SINGLE_COIL = 5 }
    }
}
