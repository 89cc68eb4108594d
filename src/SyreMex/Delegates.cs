namespace SyreMex
{
    public delegate void StringDelegate(string s);
    public delegate void NullDelegate();
}
