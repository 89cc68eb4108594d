/*
 * Keeps the module's per-channel values in fixed private arrays behind indexed get/set pairs, so
 * each value is read or written one channel at a time with a 0-based index. The array lengths set
 * the valid ranges: 4 for analog and debounce entries, and 2 for digital inputs, relays, counters
 * and frequencies. An index outside them throws IndexOutOfRangeException. The relay failsafe flags
 * live as bits of one byte and can be handled as the whole mask or bit by bit.
 */
namespace SyreMex
{
    // The Wireless I/O Control Module's values as its console reports them: 4 analog inputs and outputs,
    // 2 digital inputs with their counters, 2 relays, and the module settings the form writes back
    public class Wireless_IO_Data
    {
        /// <summary>
        /// A public byte with no helpers; any meaning of its bits is left to its callers.
        /// </summary>
        public byte Analog_Mode_Mask;

        /// <summary>
        /// The arrays are created here, so every getter works before any setter is called and
        /// returns 0 until then.
        /// </summary>
        private ushort[] analog_Reading_uA = new ushort[4];
        private ushort[] analog_Reading_mV = new ushort[4];
        private ushort[] analog_Output_uA = new ushort[4];
        private ushort[] analog_Output_Fail = new ushort[4];
        private float[] analog_Scaled_Reading = new float[4];
        /// <summary>
        /// The scale limits exist twice, as 16-bit integers and as floats; setting one kind does
        /// not change the other.
        /// </summary>
        private short[] analog_Scale_Low = new short[4];
        private short[] analog_Scale_High = new short[4];
        private float[] analog_Scale_Low_Float = new float[4];
        private float[] analog_Scale_High_Float = new float[4];
        private float[] analog_Adjust_Float = new float[4];
        private ushort[] digitalInput = new ushort[2];
        private ushort[] relayOutput = new ushort[2];
        private uint[] counter = new uint[2];
        private ushort[] avgFreq = new ushort[2];
        private ushort[] instFreq = new ushort[2];
        private ushort[] cpm = new ushort[2];
        /// <summary>
        /// Four debounce entries against two digital inputs; indices 0-3 are valid here.
        /// </summary>
        private ushort[] debounce = new ushort[4];
        private byte rly_failmask;

        /// <summary>
        /// Each pair indexes the array directly, with no check beyond the array bound.
        /// </summary>
        public ushort getAnalog_Reading_uA(int i) { return analog_Reading_uA[i]; }
        public void setAnalog_Reading_uA(int i, ushort v) { analog_Reading_uA[i] = v; }
        public ushort getAnalog_Reading_mV(int i) { return analog_Reading_mV[i]; }
        public void setAnalog_Reading_mV(int i, ushort v) { analog_Reading_mV[i] = v; }
        public ushort getAnalog_Output_uA(int i) { return analog_Output_uA[i]; }
        public void setAnalog_Output_uA(int i, ushort v) { analog_Output_uA[i] = v; }
        // 0xFFFF: the output keeps its value on a failure
        public ushort getAnalog_Output_Fail(int i) { return analog_Output_Fail[i]; }
        public void setAnalog_Output_Fail(int i, ushort v) { analog_Output_Fail[i] = v; }
        public float getAnalog_Scaled_Reading(int i) { return analog_Scaled_Reading[i]; }
        public void setAnalog_Scaled_Reading(int i, float v) { analog_Scaled_Reading[i] = v; }
        public short getAnalog_Scale_Low(int i) { return analog_Scale_Low[i]; }
        public void setAnalog_Scale_Low(int i, short v) { analog_Scale_Low[i] = v; }
        public short getAnalog_Scale_High(int i) { return analog_Scale_High[i]; }
        public void setAnalog_Scale_High(int i, short v) { analog_Scale_High[i] = v; }
        public float getAnalog_Scale_Low_Float(int i) { return analog_Scale_Low_Float[i]; }
        public void setAnalog_Scale_Low_Float(int i, float v) { analog_Scale_Low_Float[i] = v; }
        public float getAnalog_Scale_High_Float(int i) { return analog_Scale_High_Float[i]; }
        public void setAnalog_Scale_High_Float(int i, float v) { analog_Scale_High_Float[i] = v; }
        public float getAnalog_Adjust_Float(int i) { return analog_Adjust_Float[i]; }
        public void setAnalog_Adjust_Float(int i, float v) { analog_Adjust_Float[i] = v; }
        public ushort getDigitalInput(int i) { return digitalInput[i]; }
        public void setDigitalInput(int i, ushort v) { digitalInput[i] = v; }
        public ushort getRelayOutput(int i) { return relayOutput[i]; }
        public void setRelayOutput(int i, ushort v) { relayOutput[i] = v; }
        public uint getCounter(int i) { return counter[i]; }
        public void setCounter(int i, uint v) { counter[i] = v; }
        public ushort getAvgFreq(int i) { return avgFreq[i]; }
        public void setAvgFreq(int i, ushort v) { avgFreq[i] = v; }
        public ushort getInstFreq(int i) { return instFreq[i]; }
        public void setInstFreq(int i, ushort v) { instFreq[i] = v; }
        public ushort getCPM(int i) { return cpm[i]; }
        public void setCPM(int i, ushort v) { cpm[i] = v; }
        public ushort getDebounce(int i) { return debounce[i]; }
        public void setDebounce(int i, ushort v) { debounce[i] = v; }

        // the relay failsafe mask: bit i set = relay i goes to its failsafe state
        public byte get_RLY_failmask() { return rly_failmask; }
        public void set_RLY_failmask(byte mask) { rly_failmask = mask; }
        /// <summary>
        /// Shifts the wanted bit down and masks it. Example: mask 2 (binary 10) gives 1 for i = 1
        /// and 0 for i = 0.
        /// </summary>
        public int get_RLY_failsafe_enabled(int i) { return (rly_failmask >> i) & 1; }
        public void set_RLY_failsafe_enabled(int i, int on)
        {
            // Any nonzero value sets the bit. For i of 8 or more, (byte)(1 << i) is 0 and
            // (byte)~(1 << i) is 0xFF, so the mask does not change.
            if (on != 0)
                rly_failmask |= (byte)(1 << i);
            else
                rly_failmask &= (byte)~(1 << i);
        }
    }
}
