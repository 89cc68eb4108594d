namespace SyreMex
{
    // Radio mode numbers as the Wireless RSD's radio mode list orders them (renvoVik.RM_*): interval is the sleeping mode
    public static class FormatData
    {
        public enum EnumRadioMode { sfInterval = (int)renvoVik.RM_SLEEPING }
    }
}
