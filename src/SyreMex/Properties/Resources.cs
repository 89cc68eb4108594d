using System.Drawing;

namespace SyreMex.Properties
{
    internal static class Resources
    {
        // the program icon (WeldaZo.ico: a blank placeholder)
        internal static Icon WeldaZo
        {
            get { return new Icon(typeof(Resources).Assembly.GetManifestResourceStream("SyreMex.Properties.WeldaZo.ico")); }
        }
    }
}
