/*
 * Declares managed views of COM interfaces for a topic collection, transactions and their event,
 * utility conversions, scan results, web export callbacks and helpers, and a workspace. None of
 * these interfaces runs managed code. Every interface member is marked InternalCall with a Runtime
 * code type, so the runtime sends each call to the COM object through its vtable or through
 * IDispatch. No member is declared PreserveSig, so a failing HRESULT from the COM object surfaces
 * in .NET as an exception rather than as a return value. The marshaling attributes decide how
 * strings, arrays and VARIANTs cross the boundary.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using stdole;
namespace Elnerex.DalnoRix.Interop
{
	/// <summary>
	/// A dual interface, so vtable slots follow the order in which members are declared, not their
	/// DispIds. Reordering, inserting or removing members shifts every later slot and sends
	/// early-bound calls to the wrong method.
	/// </summary>
	[ComImport]
	[Guid("D2B00A94-1E5B-42F7-B7A9-EEEDF67406B8")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ITopics : IEnumerable
	{
		/// <summary>
		/// DispId -4 is the standard DISPID_NEWENUM. The custom marshaler wraps the COM enumerator
		/// in an IEnumerator, which lets foreach walk the collection. The new modifier makes
		/// IEnumerable.GetEnumerator resolve to this member. FRestricted hides the member from
		/// scripting clients.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		new IEnumerator GetEnumerator();

		/// <summary>
		/// When a C# caller omits pTemplateFile, the empty string from DefaultParameterValue is
		/// sent as the BSTR. What the COM object does with it is decided on its side. The new Topic
		/// comes back as an interface pointer.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topic Add([In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string pTemplateFile);

		/// <summary>
		/// Omitting index passes 0. The topic crosses as an interface pointer, not as a copy.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Insert([In] [MarshalAs(UnmanagedType.Interface)] Topic pTopic, [In] [Optional] [DefaultParameterValue(0)] int index);

		/// <summary>
		/// The GUID crosses as BSTR text rather than as System.Guid, so the caller is responsible
		/// for its string format.
		/// </summary>
		[DispId(51001)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Topic AddWithGuid([In] [MarshalAs(UnmanagedType.BStr)] string pGuid);
	}
}

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[Guid("3D8D6698-CDD9-469A-A3A6-54F478CC4D09")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ITransaction : ICallbackBase
	{
		/// <summary>
		/// Commit is declared before Start even though its DispId is larger. Because slots follow
		/// declaration order, this order has to stay as it is.
		/// </summary>
		[DispId(3101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Commit();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(100)]
		void Start();

		/// <summary>
		/// FHidden only keeps Begin and End out of type-library browsers. They can still be called
		/// through this interface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(201101)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void Begin();

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(201102)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void End();
	}
}

namespace Elnerex.DalnoRix.Interop
{
	/// <summary>
	/// A pure dispinterface: every call goes through IDispatch::Invoke by DispId. Member order does
	/// not matter here, but DispId 1 must match the COM object's event definition.
	/// </summary>
	[ComImport]
	[Guid("AAB64746-F9E0-4F25-AF4F-6A7B8600BE27")]
	[TypeLibType(TypeLibTypeFlags.FDispatchable)]
	[InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
	public interface ITransactionEvents
	{
		[DispId(1)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Execute([In] [MarshalAs(UnmanagedType.Interface)] Document pDocument);
	}

	/// <summary>
	/// Has the same parameter list and marshaling as ITransactionEvents.Execute. ComVisible(false)
	/// keeps the delegate out of anything exported to COM.
	/// </summary>
	[ComVisible(false)]
	public delegate void ITransactionEvents_ExecuteEventHandler([In] [MarshalAs(UnmanagedType.Interface)] Document pDocument);
}

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[Guid("49646D10-B68C-4C30-A7B4-596D00EEFA58")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IUtilities
	{
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetCustomIconSignature([In] [MarshalAs(UnmanagedType.BStr)] string pFileName);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string LoadBinaryAsBase64([In] [MarshalAs(UnmanagedType.BStr)] string pFilenameToBinary);

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SaveBase64AsBinary([In] [MarshalAs(UnmanagedType.BStr)] string pFilenameToBinary, [In] [MarshalAs(UnmanagedType.BStr)] string pBase64String);

		/// <summary>
		/// All three values are written by the callee, and nothing is sent in. Callers must supply
		/// variables to receive them.
		/// </summary>
		[DispId(103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetCommandImageInfo(out int pWidth, out int pHeight, out int pColorBits);

		/// <summary>
		/// The float is marshaled in both directions, and the converted value overwrites the
		/// caller's variable in place. MillimetersToPixels below follows the same pattern.
		/// </summary>
		[DispId(104)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void PixelsToMillimeters([In] [Out] ref float Value);

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void MillimetersToPixels([In] [Out] ref float Value);

		/// <summary>
		/// The byte[] is marshaled as a SAFEARRAY of VT_UI1.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(51101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string BinaryToBase64([In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] byte[] pBinaryBuffer);

		/// <summary>
		/// The buffer crosses in both directions as a SAFEARRAY of VT_UI1, and a count comes back
		/// separately through pLength. Callers should read pLength rather than rely on the array's
		/// length. CalculateBinaryLength takes the same kind of base64 input and returns an int.
		/// </summary>
		[DispId(51102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Base64ToBinary([In] [Out] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_UI1)] byte[] pBinaryBuffer, out int pLength, [In] [MarshalAs(UnmanagedType.BStr)] string pBase64String);

		[DispId(51103)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int CalculateBinaryLength([In] [MarshalAs(UnmanagedType.BStr)] string pBase64String);

		/// <summary>
		/// When the optional arguments are omitted, startInPath and commandArguments are sent as
		/// empty strings and showErrorMessage as true. The bool is marshaled as VARIANT_BOOL, which
		/// is COM interop's default.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(51104)]
		MmExecuteShellCommandResult ExecuteShellCommand([In] [MarshalAs(UnmanagedType.BStr)] string commandPath, [In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string startInPath, [In] [Optional] [DefaultParameterValue("")] [MarshalAs(UnmanagedType.BStr)] string commandArguments, [In] [Optional] [DefaultParameterValue(true)] bool showErrorMessage);

		[DispId(52101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string StringToBase64([In] [MarshalAs(UnmanagedType.BStr)] string pString);

		[DispId(52102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Base64ToString([In] [MarshalAs(UnmanagedType.BStr)] string pBase64String);

		/// <summary>
		/// If suggestedWidth or suggesetdHeight is omitted, -1 is passed. graphicType is sent as
		/// its enum value.
		/// </summary>
		[DispId(60101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SaveImageForExtension([In] [MarshalAs(UnmanagedType.BStr)] string pExtension, [In] [MarshalAs(UnmanagedType.BStr)] string pPath, [In] MmGraphicType graphicType, [In] [Optional] [DefaultParameterValue(-1)] int suggestedWidth, [In] [Optional] [DefaultParameterValue(-1)] int suggesetdHeight);

		[DispId(60102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		int GetSystemColor([In] MmSystemColor Color);

		/// <summary>
		/// The return value is marshaled as a VARIANT, so it arrives as whatever boxed .NET type
		/// matches the VARIANT's type. The parameters go out as a SAFEARRAY of VARIANTs, one per
		/// array element. The action name is a plain string and is not checked on the managed side.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		[DispId(60103)]
		[return: MarshalAs(UnmanagedType.Struct)]
		object ExecuteInternalAction([In] [MarshalAs(UnmanagedType.BStr)] string pActionName, [In] [MarshalAs(UnmanagedType.SafeArray, SafeArraySubType = VarEnum.VT_VARIANT)] object[] pParameters);

		/// <summary>
		/// A pair with RegistryToGuidBase64 below: both take and return plain BSTRs. No parsing
		/// happens on the managed side, so bad input is reported only through a failing HRESULT,
		/// which becomes an exception.
		/// </summary>
		[DispId(81101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GuidBase64ToRegistry([In] [MarshalAs(UnmanagedType.BStr)] string pGuidBase64String);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(211101)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string RegistryToGuidBase64([In] [MarshalAs(UnmanagedType.BStr)] string pRegistryString);

		/// <summary>
		/// The result is marshaled as VARIANT_BOOL and converted to a .NET bool by the runtime.
		/// </summary>
		[DispId(220101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool IsCloudShareLink([In] [MarshalAs(UnmanagedType.BStr)] string pUrl);

		[DispId(220102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetRemoteUrlFromCloudShareLink([In] [MarshalAs(UnmanagedType.BStr)] string pCloudShareLinkUrl);
	}
}

namespace Elnerex.DalnoRix.Interop
{
	/// <summary>
	/// Every member is a read-only property. The DispId appears on both the property and its
	/// getter, and the two must agree.
	/// </summary>
	[ComImport]
	[Guid("E0CFFD2E-1891-40D4-9049-367BE660804A")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IVirusScan
	{
		[DispId(30)]
		string ScannedByProduct
		{
			[DispId(30)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(31)]
		string ScannedByVersion
		{
			[DispId(31)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		/// <summary>
		/// By default, DateTime crosses COM as an OLE Automation DATE. Precision is therefore
		/// limited to what that double-based format holds.
		/// </summary>
		[DispId(32)]
		DateTime ScanTime
		{
			[DispId(32)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}

		[DispId(33)]
		string VirusInfo
		{
			[DispId(33)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			[return: MarshalAs(UnmanagedType.BStr)]
			get;
		}

		[DispId(34)]
		bool HasVirus
		{
			[DispId(34)]
			[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
			get;
		}
	}
}

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("2CB90AF3-5540-4BFD-AFD3-47CCC44F7C90")]
	public interface IWebExportCallback
	{
		/// <summary>
		/// C# cannot declare a named property that takes a parameter. So the Document-keyed
		/// property is written as explicit get_ and set_ methods marked SpecialName. Both share
		/// DispId 31, and IDispatch tells them apart by the property-get or property-put invoke
		/// flag.
		/// </summary>
		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		[SpecialName]
		string get_DocumentExportPath([In] [MarshalAs(UnmanagedType.Interface)] Document pDocument);

		[DispId(31)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[SpecialName]
		void set_DocumentExportPath([In] [MarshalAs(UnmanagedType.Interface)] Document pDocument, [In] [MarshalAs(UnmanagedType.BStr)] string pExportDocumentExportPath);

		/// <summary>
		/// DispId 32 has only a getter, so through this interface the absolute path can be read but
		/// not set.
		/// </summary>
		[SpecialName]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(32)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_AbsoluteDocumentExportPath([In] [MarshalAs(UnmanagedType.Interface)] Document pDocument);

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTemplateNameForDisplay([In] [MarshalAs(UnmanagedType.BStr)] string packageRelativeTemplatePath);

		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTemplateDescription([In] [MarshalAs(UnmanagedType.BStr)] string packageRelativeTemplatePath);

		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTemplatePreviewImage([In] [MarshalAs(UnmanagedType.BStr)] string packageRelativeTemplatePath);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(103)]
		bool ShowEditingTemplatesDialog([In] [MarshalAs(UnmanagedType.BStr)] string packageRelativeTemplatePath);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(104)]
		void ResetTemplate([In] [MarshalAs(UnmanagedType.Interface)] Document pDocument, [In] [MarshalAs(UnmanagedType.BStr)] string packageRelativeTemplatePath, [In] bool resetCommonParameters, [In] bool resetTemplateSpecificParameters);

		[DispId(105)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void SaveParameterOverrides([In] [MarshalAs(UnmanagedType.Interface)] Document pDocument, [In] [MarshalAs(UnmanagedType.BStr)] string packageRelativeTemplatePath);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(106)]
		void SingleMapExport([In] [MarshalAs(UnmanagedType.Interface)] Document pMap);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(107)]
		bool MultimapExport([In] [MarshalAs(UnmanagedType.Interface)] Document pPrimaryMap, [In] [MarshalAs(UnmanagedType.BStr)] string secondaryMapList);

		/// <summary>
		/// pUrl is output only. pTextToDisplay and pTarget carry the caller's values in and may
		/// come back changed. Callers must pass initialized strings for the two ref parameters.
		/// </summary>
		[DispId(108)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void UrlFromHyperlink([In] [MarshalAs(UnmanagedType.Interface)] Document Document, [In] [MarshalAs(UnmanagedType.Interface)] Hyperlink Hyperlink, [MarshalAs(UnmanagedType.BStr)] out string pUrl, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string pTextToDisplay, [In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string pTarget);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(109)]
		void TransferWebExportParameters([In] [MarshalAs(UnmanagedType.Interface)] Document fromDocument, [In] [MarshalAs(UnmanagedType.Interface)] Document toDocument);
	}
}

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	[Guid("4E63D0D3-2C08-4C7A-A55E-3E99CA2D44A0")]
	public interface IWebExportHelper
	{
		/// <summary>
		/// The template string goes in and may come back replaced. The bool return is separate from
		/// that string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(100)]
		bool ShowSelectTemplateDialog([In] [Out] [MarshalAs(UnmanagedType.BStr)] ref string ppTemplate);

		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string PackageRelativeToAbsolutePath([In] [MarshalAs(UnmanagedType.BStr)] string pPackageRelativePath);

		/// <summary>
		/// The hyperlink type is delivered through an out parameter instead of the return value, as
		/// an MmWebExportHyperlinkType value.
		/// </summary>
		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void GetHyperlinkType([In] [MarshalAs(UnmanagedType.Interface)] Hyperlink pHyperlink, out MmWebExportHyperlinkType pType);
	}
}

namespace Elnerex.DalnoRix.Interop
{
	[ComImport]
	[Guid("FF0F16AC-8FA6-4BE3-BA67-71DEB4376E0B")]
	[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IWorkspace
	{
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		bool ContainsAttributesNamespace([In] [MarshalAs(UnmanagedType.BStr)] string NamespaceUri);

		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		[DispId(101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CustomAttributes GetAttributes([In] [MarshalAs(UnmanagedType.BStr)] string NamespaceUri);

		/// <summary>
		/// ClientState is marshaled as a VARIANT, so any value that converts to a VARIANT can be
		/// passed. pHost crosses as an interface pointer.
		/// </summary>
		[DispId(102)]
		[MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
		void Import([In] [MarshalAs(UnmanagedType.BStr)] string filePath, [In] [MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In] [MarshalAs(UnmanagedType.Struct)] object ClientState);
	}
}
