/*
 * Declares a dispatch interface with a single Select call, made through DispId 0xeb.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00024439-0000-0000-C000-000000000046"), TypeIdentifier, InterfaceType((short) 2)]
    public interface Shape
    {
        /// <summary>
        /// Replace is an optional VARIANT, so callers may omit it.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0xeb)]
        void Select([In, Optional, MarshalAs(UnmanagedType.Struct)] object Replace);
    }
}
