namespace SyreMex
{
    // A node's radio mode, as "radio show" reports it (radio_mode = n); the names are renvoVik.strRadioMode's
    public enum RadioMode : uint
    {
        Repeater = 0,
        Gateway = 1,
        Sniffer = 2,
        Sleeping = 3,
        Node = 4
    }
}
