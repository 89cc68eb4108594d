namespace SyreMex
{
    // relay 2's state as "program relay 2 <n>" and the RELAY2_CTRL frame send it
    public enum RELAY2_STATE { deenergized = 0, energized = 1 }
}
