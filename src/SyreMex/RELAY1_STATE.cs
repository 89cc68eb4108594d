namespace SyreMex
{
    // relay 1's state as "program relay 1 <n>" and the RELAY1_CTRL frame send it
    public enum RELAY1_STATE { deenergized = 0, energized = 1 }
}
