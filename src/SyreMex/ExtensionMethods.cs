using System;
using System.Reflection;
using System.Windows.Forms;

namespace SyreMex
{
    public static class ExtensionMethods
    {
        // sets the protected DoubleBuffered property of a grid or list, so that it redraws without flicker
        public static void DoubleBuffered(this Control c, bool on)
        {
            // Reflection is needed because DoubleBuffered is protected on Control.
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(c, on, null);
        }

        // removes the first terminal escape sequence (ESC [ ... final byte '@'..'~', or to the end of the line) that a
        // device's console puts in a line; the readers call it while the line still holds one
        public static string RemoveFirstEscapeSequence(this string s)
        {
            // If s holds no ESC [, start is -1 and Remove throws.
            int start = s.IndexOf("\x1B[", StringComparison.Ordinal);
            int end = start + 2;
            while (end < s.Length && (s[end] < '@' || s[end] > '~')) end++;
            // Math.Min drops the rest of the line when no final byte follows; "ab\x1B[2Kcd" gives
            // "abcd".
            return s.Remove(start, Math.Min(end + 1, s.Length) - start);
        }
    }
}
