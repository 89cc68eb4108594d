/*
 * Pairs an address string with a value string; the constructor sets both, and either can be
 * reassigned later.
 */
namespace SyreMex
{
    public class RegData
    {
        public string Address { get; set; }
        public string Value { get; set; }

        public RegData( string address, string value )
        {
            Address = address;
            Value = value;
        }
    }
}
