namespace SyreMex
{
    // Radio network group choices: the plain list for a drop-down list, the expanded one where a group number may also be typed
    public static class sfNetwork
    {
        public static readonly string[] NetworkGroupSelections = { "0", "1", "2", "3", "4", "5", "6", "7" };
        public static readonly string[] NetworkGroupSelections_Expanded = { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10", "11", "12", "13", "14", "15" };
    }
}
