using System.Reflection;

namespace SyreMex.Tests
{
    // reaches a form's private controls and handlers, as the user reaches them through the window
    static class Reflect
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public static T Get<T>(object o, string name)
        {
            System.Type type = o.GetType();
            while (type.GetField(name, Any) == null)
                type = type.BaseType;
            return (T)type.GetField(name, Any).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            System.Type type = o.GetType();
            while (type.GetMethod(name, Any) == null)
                type = type.BaseType;
            return type.GetMethod(name, Any).Invoke(o, args);
        }
    }
}
