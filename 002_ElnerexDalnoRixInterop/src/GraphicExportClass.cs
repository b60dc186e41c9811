/*
 * Wraps a COM-creatable graphic export object whose extern members forward to the COM object with
 * the Guid below. The Add methods take Topic references, some with a detail level, frame level,
 * Color values and an MmLineDashStyle. ExportZoomed and ExportSized write a file of a chosen
 * MmGraphicType. GetImageMap and GetImageSize read results back.
 */
namespace Elnerex.DalnoRix.Interop
{
	using Elnerex.DalnoRix.Interop;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Security.Permissions;

	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[ClassInterface(ClassInterfaceType.None)]
	[Guid("EDEFE745-C848-4BEB-A4CE-295CAA0AA00D")]
	[ComImport]
	public class GraphicExportClass : IGraphicExport, GraphicExport
	{
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(100)]
		public virtual extern void AddTopic([MarshalAs(UnmanagedType.Interface), In] Topic pTopic);
		[DispId(0x65)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddCustomizedTopic([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic, [In] int levelOfDetail);
		/// <summary>
		/// The frame variants take fill and line colors as Color interface pointers, plus an int
		/// line width and a dash style. AddCustomizedTopicWithFrame takes levelOfDetail before
		/// frameLevel.
		/// </summary>
		[DispId(0x66)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddTopicWithFrame([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic, [In] int frameLevel, [In, MarshalAs(UnmanagedType.Interface)] Color pFillColor, [MarshalAs(UnmanagedType.Interface), In] Color pLineColor, [In] int LineWidth, [In] MmLineDashStyle lineStyle);
		[DispId(0x67)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void AddCustomizedTopicWithFrame([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic, [In] int levelOfDetail, [In] int frameLevel, [MarshalAs(UnmanagedType.Interface), In] Color pFillColor, [MarshalAs(UnmanagedType.Interface), In] Color pLineColor, [In] int LineWidth, [In] MmLineDashStyle lineStyle);
		/// <summary>
		/// Scales by a float zoom factor. When the trailing arguments are omitted, the compiler
		/// fills in high color resolution and a maximum width and height of 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x68)]
		public virtual extern void ExportZoomed([MarshalAs(UnmanagedType.BStr), In] string pFileName, [In] MmGraphicType graphicType, [In] float theZoomFactor, [In] bool useHighColorResolution = true, [In] int maximumWidth = 0, [In] int maximumHeight = 0);
		/// <summary>
		/// Takes a fixed width and height instead of a zoom factor. Both fitToGraphic and
		/// useHighColorResolution default to true.
		/// </summary>
		[DispId(0x69)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void ExportSized([MarshalAs(UnmanagedType.BStr), In] string pFileName, [In] MmGraphicType graphicType, [In] int fixedWidth, [In] int fixedHeight, [In] bool useHighColorResolution = true, [In] bool fitToGraphic = true);
		[DispId(0x6a)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		public virtual extern void Reset();
		/// <summary>
		/// Type is an MmLinkType, and pHref, pAlt and pExtra are sent as BSTRs. pExtra may be
		/// omitted.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6b)]
		public virtual extern void AddLink([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic, [In] MmLinkType Type, [MarshalAs(UnmanagedType.BStr), In] string pHref, [In, MarshalAs(UnmanagedType.BStr)] string pAlt, [MarshalAs(UnmanagedType.BStr), In] string pExtra = "");
		[DispId(0x6c)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		public virtual extern string GetImageMap([In, MarshalAs(UnmanagedType.BStr)] string pMapId);
		/// <summary>
		/// Both arguments are ref, so callers must pass initialized int variables. After the call
		/// they hold the values the COM object wrote.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0x6d)]
		public virtual extern void GetImageSize(ref int pWidth, ref int pHeight);
	}
}
