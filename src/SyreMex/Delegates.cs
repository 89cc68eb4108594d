/*
 * Callback signatures that pass a string, nothing, or a byte buffer.
 */
namespace SyreMex
{
    public delegate void StringDelegate(string s);
    public delegate void NullDelegate();
    public delegate void ByteBufferDelegate(byte[] data);
}
