namespace SyreMex
{
    // The sensor nodes' shared names
    public static class Sentinel
    {
        // scaling of the sensor reading: the first choice of the scaling list is none
        public enum SensorType : uint
        {
            NO_SCALING = 0
        }
    }
}
