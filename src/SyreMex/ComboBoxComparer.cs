using System;
using System.Collections;

namespace SyreMex
{
    // Sorts combo box entries; COM port names first and by their number, so COM2 comes before COM10
    public class ComboBoxComparer : IComparer
    {
        private bool comPorts;

        public ComboBoxComparer(bool comPorts)
        {
            this.comPorts = comPorts;
        }

        public int Compare(object x, object y)
        {
            string a = x.ToString(), b = y.ToString();
            int na, nb;
            if (comPorts && a.StartsWith("COM") != b.StartsWith("COM"))
                return a.StartsWith("COM") ? -1 : 1;
            if (comPorts && a.StartsWith("COM") && b.StartsWith("COM") &&
                int.TryParse(a.Substring(3), out na) && int.TryParse(b.Substring(3), out nb))
                return na.CompareTo(nb);
            return string.Compare(a, b, StringComparison.Ordinal);
        }
    }
}
