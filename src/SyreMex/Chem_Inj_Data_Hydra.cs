namespace SyreMex
{
    // The Hydra controller's settings and reported values: the controller's own (mode, contract hour, tank and
    // temperature sensors) and, for each of its up to 6 injections (wells), the arrays indexed 0-5.
    public class Chem_Inj_Data_Hydra
    {
        // the order of the form's mode list
        public enum CIC_OP_MODE : byte { DISABLED, MANUAL, TIMED, AUTO_TRACKING, AUTO_VOLUME }

        public bool isValid;
        public CIC_OP_MODE mode;
        public int numWells = 4;
        public short internalTemp;
        public ushort analog_uA;
        public ushort analog_mV;
        public float analog_scaled;
        public float tankLevel;
        public bool pumpOn;
        public ushort contractHour;
        public ushort contractMinute;
        public byte pressureSensor;
        public byte tempSensor;
        public float scaleLow;
        public float scaleHigh;
        public float specificGravity;
        public float sensorOffset;
        public float MinTankLevel;
        public float hightempShutoff;
        public float kfactor;
        // the longest pump on time (seconds) that fits the device's POT register (sec*10 in 16 bits)
        public float maxPumpOnTime = 6553.5f;

        public bool[] valveOpen = new bool[6];
        public ushort[] ErrorStatus = new ushort[6];
        public ushort[] POT = new ushort[6];
        public ushort[] ProdRate = new ushort[6];
        public ushort[] DosingAmount = new ushort[6];
        public ushort[] calcPOT = new ushort[6];
        public ushort[] pump_current = new ushort[6];
        public float[] autoVolume = new float[6];
        public float[] autoVolumePerDay = new float[6];
        public float[] pumpConstant = new float[6];
        public float[] volPumpedThisPeriod = new float[6];
        public float[] volPumpedLastPeriod = new float[6];
    }
}
