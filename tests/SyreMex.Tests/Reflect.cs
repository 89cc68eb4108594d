using System;
using System.Reflection;

namespace SyreMex.Tests
{
    // reaches a form's private controls and handlers, as the user reaches them through the window
    static class Reflect
    {
        /// <summary>
        /// Includes private and static members, so handlers and controls that the designer declares
        /// private are found.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            System.Type type = o.GetType();
            // Each step up the class chain is needed because GetField does not return private
            // fields declared in a base class. A name found nowhere makes type null, and the next
            // GetField then throws NullReferenceException.
            while (type.GetField(name, Any) == null)
                type = type.BaseType;
            return (T)type.GetField(name, Any).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            System.Type type = o.GetType();
            // GetMethod by name alone throws AmbiguousMatchException if the name is overloaded
            // anywhere it looks.
            while (type.GetMethod(name, Any) == null)
                type = type.BaseType;
            return type.GetMethod(name, Any).Invoke(o, args);
        }

        // clicks as the user does: runs the form's handler with the form (or the control given) as sender
        public static void Click(object form, string handler, object sender = null)
        {
            Call(form, handler, sender ?? form, EventArgs.Empty);
        }

        // the text that the control shows, and text typed into it
        public static string Text(object form, string name)
        {
            return Get<System.Windows.Forms.Control>(form, name).Text;
        }

        public static void SetText(object form, string name, string value)
        {
            Get<System.Windows.Forms.Control>(form, name).Text = value;
        }

        // text typed key by key (WM_CHAR) into the control, which keeps to its length limit as for the user
        public static void TypeKeys(object form, string name, string text)
        {
            System.Windows.Forms.Control box = Get<System.Windows.Forms.Control>(form, name);
            foreach (char c in text)
                Call(box, "WndProc", System.Windows.Forms.Message.Create(box.Handle, 0x0102, (IntPtr)c, IntPtr.Zero));
        }
    }
}
