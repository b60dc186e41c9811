/*
 * Describes a native shape setting that holds one value per topic kind: standard, floating and
 * callout. The values covered are the shape type, four margins, image files and an automatic flag.
 * Getters return all three values through out parameters and setters take all three at once. To
 * change one kind, read the current triple first and pass the other two back unchanged.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), Guid("B2630025-7112-410C-983D-11A973FF3CA1"), ComImport]
    public interface IShape
    {
        /// <summary>
        /// The three out parameters have distinct enum types, one per topic kind, so a value read
        /// for one kind cannot be passed as another without a cast.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
        void GetTypes(out MmStandardTopicShape pStandardType, out MmFloatingTopicShape pFloatingType, out MmCalloutTopicShape pCalloutType);
        [DispId(0x65), MethodImpl(MethodImplOptions.InternalCall)]
        void SetTypes([In] MmStandardTopicShape standardType, [In] MmFloatingTopicShape floatingType, [In] MmCalloutTopicShape calloutType);
        /// <summary>
        /// 0x66 through 0x6d are 102 to 109. Each side gets a Get and Set pair of float margins, in
        /// the order top, bottom, left, right.
        /// </summary>
        [DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
        void GetTopMargins(out float pStandardTopicMargin, out float pFloatingTopicMargin, out float pCalloutTopicMargin);
        [DispId(0x67), MethodImpl(MethodImplOptions.InternalCall)]
        void SetTopMargins([In] float standardTopicMargin, [In] float floatingTopicMargin, [In] float calloutTopicMargin);
        [DispId(0x68), MethodImpl(MethodImplOptions.InternalCall)]
        void GetBottomMargins(out float pStandardTopicMargin, out float pFloatingTopicMargin, out float pCalloutTopicMargin);
        [DispId(0x69), MethodImpl(MethodImplOptions.InternalCall)]
        void SetBottomMargins([In] float standardTopicMargin, [In] float floatingTopicMargin, [In] float clloutTopicMargin);
        [DispId(0x6a), MethodImpl(MethodImplOptions.InternalCall)]
        void GetLeftMargins(out float pStandardTopicMargin, out float pFloatingTopicMargin, out float pCalloutTopicMargin);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6b)]
        void SetLeftMargins([In] float standardTopicMargin, [In] float floatingTopicMargin, [In] float calloutTopicMargin);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6c)]
        void GetRightMargins(out float pStandardTopicMargin, out float pFloatingTopicMargin, out float pCalloutTopicMargin);
        [DispId(0x6d), MethodImpl(MethodImplOptions.InternalCall)]
        void SetRightMargins([In] float standardTopicMargin, [In] float floatingTopicMargin, [In] float calloutTopicMargin);
        /// <summary>
        /// DISPID 110 is 0x6e, so LoadImages and SaveImages continue the sequence. LoadImages takes
        /// only the three file names, while SaveImages also takes an MmGraphicType for the files it
        /// writes.
        /// </summary>
        [DispId(110), MethodImpl(MethodImplOptions.InternalCall)]
        void LoadImages([In, MarshalAs(UnmanagedType.BStr)] string pStandardTopicShapeFileName, [In, MarshalAs(UnmanagedType.BStr)] string pFloatingTopicShapeFileName, [In, MarshalAs(UnmanagedType.BStr)] string pCalloutTopicShapeFileName);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(0x6f)]
        void SaveImages([In] MmGraphicType Type, [In, MarshalAs(UnmanagedType.BStr)] string pStandardTopicShapeFileName, [In, MarshalAs(UnmanagedType.BStr)] string pFloatingTopicShapeFileName, [In, MarshalAs(UnmanagedType.BStr)] string pCalloutTopicShapeFileName);
        /// <summary>
        /// GetAutomatic reports one flag per topic kind, but SetAutomatic takes no arguments, so
        /// the kinds cannot be set separately through this interface.
        /// </summary>
        [DispId(0x70), MethodImpl(MethodImplOptions.InternalCall)]
        void GetAutomatic(out bool pIsStandardTopicAutomatic, out bool pIsFloatingTopicAutomatic, out bool pIsCalloutTopicAutomatic);
        [DispId(0x71), MethodImpl(MethodImplOptions.InternalCall)]
        void SetAutomatic();
    }
}
