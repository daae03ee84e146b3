/*
 * Declares COM interop types for a signature object: its text, capture state, size, keyed extra
 * data, clearing and bitmap rendering, plus the render flag bits and a capture interface. ISigObj3
 * extends ISigObj2, which extends ISigObj, and each level redeclares SigText with new at DispId 0.
 * As a result, the default property stays reachable whichever interface a caller holds.
 * TypeIdentifier marks each type as a type-equivalent local copy, matched to other copies by GUID
 * or by scope and name.
 */
namespace Florentis
{
    using System.Reflection;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// DefaultMember lets late-bound callers reach SigText without naming it, matching its DispId
    /// 0.
    /// </summary>
    [ComImport, Guid("26E59DD5-389B-4D42-ABEC-0FE6B957296D"), DefaultMember("SigText"), TypeIdentifier]
    public interface ISigObj2 : ISigObj
    {
        [DispId(0)]
        new string SigText { [return: MarshalAs(UnmanagedType.BStr)][DispId(0), MethodImpl(MethodImplOptions.InternalCall)] get; [MethodImpl(MethodImplOptions.InternalCall)][DispId(0)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }

    [ComImport, Guid("DCB4391F-BA9B-4753-B673-E281F91B9397"), DefaultMember("SigText"), TypeIdentifier]
    public interface ISigObj
    {
        [DispId(0)]
        string SigText { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
    }
    /// <summary>
    /// Declaration order sets the vtable slots for early-bound calls, so reordering these members
    /// breaks non-dispatch calls.
    /// </summary>
    [ComImport, Guid("4FCEFD0C-1054-47F0-AF82-4BD571D50A88"), TypeIdentifier]
    public interface ISigObj3 : ISigObj2
    {
        [DispId(0)]
        new string SigText { [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][return: MarshalAs(UnmanagedType.BStr)] get; [MethodImpl(MethodImplOptions.InternalCall), DispId(0)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        [DispId(3)]
        bool IsCaptured { [MethodImpl(MethodImplOptions.InternalCall), DispId(3)] get; }
        [DispId(4)]
        int Width { [DispId(4), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [DispId(5)]
        int Height { [DispId(5), MethodImpl(MethodImplOptions.InternalCall)] get; }
        [MethodImpl(MethodImplOptions.InternalCall), DispId(20)]
        void Clear();
        /// <summary>
        /// IndexerName exposes this indexer to COM as ExtraData, a string property keyed by a
        /// string.
        /// </summary>
        [DispId(12), IndexerName("ExtraData")]
        string this[[MarshalAs(UnmanagedType.BStr), In] string Key] { [return: MarshalAs(UnmanagedType.BStr)][DispId(12), MethodImpl(MethodImplOptions.InternalCall)] get; [DispId(12), MethodImpl(MethodImplOptions.InternalCall)][param: In, MarshalAs(UnmanagedType.BStr)] set; }
        /// <summary>
        /// The return is a VARIANT, so its runtime type depends on what the COM side produces for
        /// the given Flags.
        /// </summary>
        [return: MarshalAs(UnmanagedType.Struct)]
        [DispId(0x1b), MethodImpl(MethodImplOptions.InternalCall)]
        object RenderBitmap([MarshalAs(UnmanagedType.BStr), In] string OutputFilename, [In] int DimensionX, [In] int DimensionY, [MarshalAs(UnmanagedType.BStr), In] string MimeType, [In] float InkWidth, [In] uint InkColor, [In] uint BackgroundColor, [In] float PaddingX, [In] float PaddingY, [In] RBFlags Flags);
    }
    /// <summary>
    /// Values are separate bits meant to be OR-combined, e.g. RenderOutputFilename |
    /// RenderColor24BPP gives 0x1000 | 0x40000 = 0x41000.
    /// </summary>
    [TypeIdentifier("b0452e4e-db2a-472d-91ea-9f77c9885a39", "Florentis.RBFlags")]
    public enum RBFlags : int
    {
        RenderOutputBinary = 0x800,
        RenderOutputFilename = 0x1000,
        RenderOutputPicture = 0x200000,
        RenderOutputBase64 = 0x2000,
        RenderBackgroundTransparent = 0x10000,
        RenderColor1BPP = 0x20000,
        RenderColor24BPP = 0x40000,
        RenderColor32BPP = 0x80000,
        RenderColorAntiAlias = 0x100000,
        RenderEncodeData = 0x400000,
        RenderWatermark = 0x800000
    }
    [ComImport, Guid("B56F6FD7-A89E-4E8B-BF27-54DA17C7119A"), TypeIdentifier]
    public interface IDynamicCapture2 : IDynamicCapture
    {
        /// <summary>
        /// C# may omit the Optional VARIANT arguments, which are then passed as Type.Missing.
        /// </summary>
        [DispId(1), MethodImpl(MethodImplOptions.InternalCall)]
        DynamicCaptureResult Capture([MarshalAs(UnmanagedType.Interface), In] ISigCtl2 SigCtl, [MarshalAs(UnmanagedType.Struct), In, Optional] object Who, [MarshalAs(UnmanagedType.Struct), In, Optional] object Why, [MarshalAs(UnmanagedType.Struct), Optional, In] object What, [MarshalAs(UnmanagedType.Struct), In, Optional] object Key);
    }
}
