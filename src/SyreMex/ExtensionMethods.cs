using System.Reflection;
using System.Windows.Forms;

namespace SyreMex
{
    public static class ExtensionMethods
    {
        // sets the protected DoubleBuffered property of a grid or list, so that it redraws without flicker
        public static void DoubleBuffered(this Control c, bool on)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, on, null);
        }
    }
}
