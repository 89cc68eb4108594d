/*
 * Declares the dispatch interface returned by Axis.AxisTitle, exposing only the title's text.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("0002084A-0000-0000-C000-000000000046"), TypeIdentifier, InterfaceType((short) 2)]
    public interface AxisTitle
    {
        /// <summary>
        /// The string crosses the COM boundary as a BSTR in both directions, and the setter passes
        /// its value in only.
        /// </summary>
        [DispId(0x8a)]
        string Text { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8a)] [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x8a)] set; }
    }
}
