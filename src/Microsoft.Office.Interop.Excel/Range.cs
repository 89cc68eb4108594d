/*
 * Declares a dispatch interface that offers one default indexed member and can be enumerated
 * through IEnumerable.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [ComImport, Guid("00020846-0000-0000-C000-000000000046"), TypeIdentifier, InterfaceType((short) 2)]
    public interface Range : IEnumerable
    {
        /// <summary>
        /// DispId 0 makes this the default member, so indexing reads or writes an element as a
        /// VARIANT. Either index may be omitted, and IndexerName gives the indexer the metadata
        /// name _Default.
        /// </summary>
        [IndexerName("_Default"), DispId(0)]
        object this[[In, Optional, MarshalAs(UnmanagedType.Struct)] object RowIndex, [In, Optional, MarshalAs(UnmanagedType.Struct)] object ColumnIndex] { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] [return: MarshalAs(UnmanagedType.Struct)] get; [param: In, Optional, MarshalAs(UnmanagedType.Struct)] [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0)] set; }
    }
}
