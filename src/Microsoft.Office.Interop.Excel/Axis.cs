/*
 * Declares a COM dispatch interface whose properties read and write values of a chart axis in a
 * running Excel instance. Each member is a runtime-implemented stub, so every get or set becomes
 * an IDispatch call keyed by that member's DispId. The AxisTitle property returns the separate
 * AxisTitle interface declared alongside it, which is how callers reach the title text.
 */
namespace Microsoft.Office.Interop.Excel
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// TypeIdentifier lets this locally declared interface count as equivalent to any interface
    /// with the same Guid in other assemblies. Interface type 2 selects dispatch-only binding, so
    /// the DispId values, not member order, decide which Excel member runs.
    /// </summary>
    [ComImport, Guid("00020848-0000-0000-C000-000000000046"), TypeIdentifier, InterfaceType((short) 2)]
    public interface Axis
    {
        [DispId(0x52)]
        AxisTitle AxisTitle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x52)] [return: MarshalAs(UnmanagedType.Interface)] get; }

        /// <summary>
        /// The getter and setter share one DispId, and the runtime issues them as property-get and
        /// property-put on the same dispatch member.
        /// </summary>
        [DispId(0x2b)]
        double CrossesAt { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x2b)] set; }

        [DispId(0x18)]
        bool HasMajorGridlines { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x18)] set; }

        [DispId(0x19)]
        bool HasMinorGridlines { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x19)] set; }

        [DispId(0x36)]
        bool HasTitle { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x36)] set; }

        [DispId(0x25)]
        double MajorUnit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x25)] set; }

        [DispId(0x23)]
        double MaximumScale { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x23)] set; }

        [DispId(0x21)]
        double MinimumScale { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x21)] set; }

        [DispId(0x27)]
        double MinorUnit { [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)] get; [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime), DispId(0x27)] set; }
    }
}
