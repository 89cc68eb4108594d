/*
 * A callback signature that hands a single true or false value to its handler.
 */
namespace SyreMex
{
    public delegate void BoolDelegate(bool b);
}
