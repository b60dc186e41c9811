/*
 * Declares managed views of a host application's COM object model so .NET code can call it through
 * runtime callable wrappers. The runtime matches each interface to its native counterpart by Guid.
 * No ComInterfaceType is given, so each interface is dual, and early-bound calls bind to vtable
 * slots in declaration order, after the seven IUnknown and IDispatch slots. The application
 * interface hands out the other objects, such as documents, events, commands, ribbon and business
 * types. The collection interfaces expose an enumerator under DispId -4 so foreach can walk them.
 * No state is held on the managed side.
 */
namespace Elnerex.DalnoRix.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Dispatch interfaces.

	[ComImport, Guid("44D7472C-1C56-53FB-87A2-341BBF744C8E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IAccount
	{
		/// <summary>
		/// DispId 100 is the number a late-bound caller passes to IDispatch::Invoke. A C# call
		/// through this interface uses the first custom vtable slot instead, because Connect is the
		/// only member.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Connect();
	}

	/// <summary>
	/// The enumerator is the only member here, so this interface can walk accounts with foreach but
	/// cannot index or count them.
	/// </summary>
	[ComImport, Guid("22CD5BD5-4954-50CC-B2B7-6170DD499EFE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IAccounts
	{
		/// <summary>
		/// DispId -4 is DISPID_NEWENUM. The native method returns an IEnumVARIANT, and
		/// EnumeratorToEnumVariantMarshaler wraps it as an IEnumerator so foreach works.
		/// FRestricted hides it from script callers, which would otherwise see it as an ordinary
		/// member. The marshaler is named by an assembly-qualified string, so that assembly must be
		/// loadable at run time.
		/// </summary>
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();
	}

	/// <summary>
	/// Root of the object model. Its members take vtable slots in declaration order. Inserting a
	/// member anywhere but the end, or reordering members, sends every later early-bound call to
	/// the wrong native method, even though the DispIds would still be right.
	/// </summary>
	[ComImport, Guid("B213ECA6-E2A1-5DA9-89C7-C154BFE5B370"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IApplication
	{
		/// <summary>
		/// For an [In] BSTR parameter, the marshaler builds a BSTR copy of the managed string for
		/// the call and frees it when the call returns.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(100)]
		void RunMacro([In, MarshalAs(UnmanagedType.BStr)] string pFileName);

		/// <summary>
		/// UnmanagedType.Struct on an object parameter sends it as a VARIANT, so a string, array or
		/// COM object can be passed. The two trailing defaults are compiled into each call site, so
		/// changing them here only affects callers that are recompiled.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x65), TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void AddXmlSchema([In, MarshalAs(UnmanagedType.Struct)] object input, [In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri, [In, MarshalAs(UnmanagedType.BStr)] string pLocationUrl = "", [In, MarshalAs(UnmanagedType.BStr)] string pPrefix = "");

		/// <summary>
		/// FHidden only hides the member from type-library browsers; managed code can still call it
		/// normally.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x66), MethodImpl(MethodImplOptions.InternalCall)]
		void AddXmlSchemaFromUrl([In, MarshalAs(UnmanagedType.BStr)] string pLocationUrl, [In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri, [In, MarshalAs(UnmanagedType.BStr)] string pPrefix = "");

		/// <summary>
		/// In COM interop a bool parameter marshals by default as VARIANT_BOOL, so basicVersion
		/// crosses as -1 for true and 0 for false. versionPart crosses as the enum's underlying
		/// integer.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), TypeLibFunc(TypeLibFuncFlags.FHidden), DispId(0x67)]
		int GetXmlSchemaVersion([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri, [In] bool basicVersion, [In] MmXmlSchemaVersionPart versionPart);

		/// <summary>
		/// DispIds only need to be unique within one interface, so the gaps between values here
		/// carry no meaning for the call. For early-bound calls the slot, not the DispId, picks the
		/// native method.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x138e5)]
		void ShowHelp([In] int helpId);

		/// <summary>
		/// PreserveSig is off for these members. A failing HRESULT from the native call is
		/// therefore thrown as an exception, and the declared return value is read from the hidden
		/// out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x15ff5)]
		void UpdateUIState();

		/// <summary>
		/// The license key goes in as a BSTR. The result comes back as an MmLicense value read from
		/// the native out parameter.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x15ff6)]
		MmLicense CheckLicense([In, MarshalAs(UnmanagedType.BStr)] string licenseKey);

		/// <summary>
		/// A VARIANT_BOOL return becomes true for any nonzero value and false only for zero.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x1b9cd)]
		bool GetProductExpired();

		[TypeLibFunc(TypeLibFuncFlags.FHidden), MethodImpl(MethodImplOptions.InternalCall), DispId(0x22b14)]
		MmXmlSchemaVersionSuffix GetXmlSchemaVersionSuffix([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		/// <summary>
		/// MarshalAs Interface wraps the returned pointer in a runtime callable wrapper typed as
		/// Document. A null pointer from the host comes back as null, so check the result before
		/// using it.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x3d0f5)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Document FindDocumentByInstanceId([In, MarshalAs(UnmanagedType.BStr)] string pInstanceId);

		/// <summary>
		/// SpecialName and the get_ prefix give this method a property-getter shape in metadata,
		/// but C# still calls it as get_Path(directory). It holds its own vtable slot, separate
		/// from GetPath at 0xcb86.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0x2b)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string get_Path([In] MmDirectory directory);

		/// <summary>
		/// Follows the same pattern as get_Path. GetFileDialog below takes the same
		/// MmFileDialogType argument under another DispId and slot.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), SpecialName, DispId(0xc739)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FileDialog get_FileDialog([In] MmFileDialogType DialogType);

		[DispId(0xcb85), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		FileDialog GetFileDialog([In] MmFileDialogType DialogType);

		[DispId(0xcb86), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetPath([In] MmDirectory directory);

		/// <summary>
		/// The custom-attribute flags come in set/get pairs keyed by a Uri string:
		/// IsModifyingDocument, EmitsUndoHistory, IsCopied and IsPersonalized. Each setter sends
		/// pVal as a VARIANT_BOOL.
		/// </summary>
		[DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
		void SetCustomAttributeIsModifyingDocument([In, MarshalAs(UnmanagedType.BStr)] string Uri, [In] bool pVal);

		[DispId(0xeac5), MethodImpl(MethodImplOptions.InternalCall)]
		bool GetCustomAttributeIsModifyingDocument([In, MarshalAs(UnmanagedType.BStr)] string Uri);

		[DispId(0xeac6), MethodImpl(MethodImplOptions.InternalCall)]
		void SetCustomAttributeEmitsUndoHistory([In, MarshalAs(UnmanagedType.BStr)] string Uri, [In] bool pVal);

		[DispId(0xeac7), MethodImpl(MethodImplOptions.InternalCall)]
		bool GetCustomAttributeEmitsUndoHistory([In, MarshalAs(UnmanagedType.BStr)] string Uri);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xeead)]
		bool GetTrialExpired();

		/// <summary>
		/// GetAttributes and ContainsAttributesNamespace take the same namespace string.
		/// IMapMarkerGroup and IWorkspaceItemLink declare the same pair.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xf295)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CustomAttributes GetAttributes([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		[DispId(0xf296), MethodImpl(MethodImplOptions.InternalCall)]
		bool ContainsAttributesNamespace([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xf297)]
		void SetCustomAttributeIsCopied([In, MarshalAs(UnmanagedType.BStr)] string Uri, [In] bool pVal);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xf298)]
		bool GetCustomAttributeIsCopied([In, MarshalAs(UnmanagedType.BStr)] string Uri);

		/// <summary>
		/// An UnmanagedType.IDispatch return gives back a late-bound object. To use it, call it
		/// through dynamic or reflection, or cast it to an interface the object implements, which
		/// issues a QueryInterface.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xf299)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetAddInByProgramId([In, MarshalAs(UnmanagedType.BStr)] string progId);

		/// <summary>
		/// The interface id is sent as a BSTR rather than a Guid, so the caller must format it as a
		/// string.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xf29a)]
		[return: MarshalAs(UnmanagedType.IDispatch)]
		object GetAddInByInterfaceId([In, MarshalAs(UnmanagedType.BStr)] string iid);

		[DispId(0x111d7), MethodImpl(MethodImplOptions.InternalCall)]
		void SendEmail([In, MarshalAs(UnmanagedType.BStr)] string pTo, [In, MarshalAs(UnmanagedType.BStr)] string pSubject, [In, MarshalAs(UnmanagedType.BStr)] string pBody);

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x111d8)]
		void SetCustomAttributeIsPersonalized([In, MarshalAs(UnmanagedType.BStr)] string Uri, [In] bool pVal);

		[DispId(0x111d9), MethodImpl(MethodImplOptions.InternalCall)]
		bool GetCustomAttributeIsPersonalized([In, MarshalAs(UnmanagedType.BStr)] string Uri);

		/// <summary>
		/// Properties take slots too. A get-only property takes one slot, and a get/set property
		/// takes two in accessor order. ActiveDocument's getter therefore follows the slot of
		/// GetCustomAttributeIsPersonalized.
		/// </summary>
		[DispId(0x3e9)]
		Document ActiveDocument { [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(0x3ea)]
		Documents VisibleDocuments { [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// The window handle arrives as a 32-bit int. Wrap it with new IntPtr(ActiveFrameHWnd)
		/// where an API expects a handle.
		/// </summary>
		[DispId(0x3eb)]
		int ActiveFrameHWnd { get; }

		/// <summary>
		/// The Path property: get_Path and GetPath give the same folder.
		/// </summary>
		[DispId(0x2b)]
		string this[[In] MmDirectory directory] { [return: MarshalAs(UnmanagedType.BStr)] get; }

		/// <summary>
		/// The BusinessTypes object returned here registers business types through its Add(pUri,
		/// pName).
		/// </summary>
		[DispId(0x3ec)]
		BusinessTypes BusinessTypes { [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(0x3ed)]
		Events Events { [return: MarshalAs(UnmanagedType.Interface)] get; }

		/// <summary>
		/// The Commands object returned here creates Command objects. IControls.AddButton and
		/// AddSplitButton then take those objects to place them on the ribbon.
		/// </summary>
		[DispId(0x3ee)]
		Commands Commands { [return: MarshalAs(UnmanagedType.Interface)] get; }

		[DispId(0x3ef)]
		Ribbon Ribbon { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	/// <summary>
	/// Uses DispIds 0xeac4 to 0xeac6, which IApplication also uses. DispIds are scoped to one
	/// interface, so the two sets do not clash.
	/// </summary>
	[ComImport, Guid("F0901832-BD50-5712-AE36-36ECBB8B5F1C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IApplicationOptions
	{
		[DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
		void SetDocumentOnStartupNone();

		[DispId(0xeac5), MethodImpl(MethodImplOptions.InternalCall)]
		void SetDocumentOnStartupCreateNew();

		/// <summary>
		/// Of the three startup setters, only this one takes an argument: a file path sent as a
		/// BSTR.
		/// </summary>
		[DispId(0xeac6), MethodImpl(MethodImplOptions.InternalCall)]
		void SetDocumentOnStartupUseExisting([In, MarshalAs(UnmanagedType.BStr)] string pFilePath);

		/// <summary>
		/// For a returned BSTR, the marshaler copies it into a managed string and frees the native
		/// BSTR.
		/// </summary>
		[DispId(0x13ccc), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetTransformationServiceUrl();
	}

	[ComImport, Guid("BDEEDDF0-BB1F-5B01-9680-475B3E75EF40"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IAsyncCallbackOperation
	{
		/// <summary>
		/// The only member: Cancel is called on an operation object and takes no arguments.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x36395)]
		void Cancel();
	}

	/// <summary>
	/// Declared with no members, so it carries only its Guid. A cast to it issues a QueryInterface,
	/// and the native object's members can still be reached late-bound, for example through
	/// dynamic.
	/// </summary>
	[ComImport, Guid("9CC3598D-0683-5F8D-A29A-5199805F6F92"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IAsyncCallbackResult
	{

	}

	/// <summary>
	/// Open, Reload and SaveAs reuse DispIds 0xeac4 to 0xeac6, as other interfaces here do. Their
	/// slots come first, then Download and OpenAttachment.
	/// </summary>
	[ComImport, Guid("3E7961DB-4DBE-5118-AD1C-3BE1EE144EAA"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IAttachment
	{
		[DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
		void Open();

		[DispId(0xeac5), MethodImpl(MethodImplOptions.InternalCall)]
		void Reload();

		[DispId(0xeac6), MethodImpl(MethodImplOptions.InternalCall)]
		void SaveAs([In, MarshalAs(UnmanagedType.BStr)] string pPath);

		/// <summary>
		/// The result comes back as a managed string copied from the returned BSTR.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall), DispId(0x138e4)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string Download();

		/// <summary>
		/// The default of true is compiled into each call site. The value is sent as a
		/// VARIANT_BOOL.
		/// </summary>
		[DispId(0x3118c), MethodImpl(MethodImplOptions.InternalCall)]
		void OpenAttachment([In] bool allowInterruptionByUi = true);
	}

	[ComImport, Guid("6CDD49C8-E76B-598A-94AC-772113CAE0DC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IAttachments
	{
		/// <summary>
		/// Unlike IAccounts, this collection can also add and remove. The enumerator still takes
		/// the first slot, so Add and Remove follow it.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FRestricted), DispId(-4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		IEnumerator GetEnumerator();

		/// <summary>
		/// Callers that omit pAttachmentLocation get the compiled-in default. The new attachment
		/// comes back as an Attachment wrapper.
		/// </summary>
		[DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Attachment Add([In, MarshalAs(UnmanagedType.BStr)] string pAttachmentLocation = "");

		[MethodImpl(MethodImplOptions.InternalCall), DispId(0xeac5)]
		void Remove([In] int index);
	}

	/// <summary>
	/// Like IAsyncCallbackResult, this interface has no members.
	/// </summary>
	[ComImport, Guid("5762A706-3594-52DB-A8AA-40C5FE5ACA48"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ICallbackBase
	{

	}

	[ComImport, Guid("FC6186B5-3045-51C5-9EDF-B858B3B1BBE6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ICell
	{

	}

	[ComImport, Guid("C0EA17D0-680D-5E05-A494-85D9BBE85FA1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ICellRange
	{

	}

	[ComImport, Guid("4F36FD64-65A7-5999-913A-AC0204A396DD"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IColor
	{

	}

	[ComImport, Guid("CB02D8AB-7854-5CFC-AD76-65EDDA725E04"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IColumn
	{

	}

	[ComImport, Guid("E550F5CC-F82F-5E96-9190-6D3FC1F245FC"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IColumnDefinition
	{

	}

	/// <summary>
	/// Caption is read and written as a string. Delete takes no arguments.
	/// </summary>
	[ComImport, Guid("47BB2248-97DF-55C7-B8EE-DA22C5595EF6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ICommand
	{
		/// <summary>
		/// [param: In, MarshalAs] applies to the setter's implicit value parameter, and [return:]
		/// applies to the getter. Both cross as BSTR, and the getter and setter take two
		/// consecutive slots.
		/// </summary>
		[DispId(1)]
		string Caption { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }

		[DispId(100)]
		void Delete();
	}

	/// <summary>
	/// Holds string name/value pairs: both directions use BSTR. Numbers or dates must be formatted
	/// by the caller.
	/// </summary>
	[ComImport, Guid("E1155180-10F7-5F73-A370-7CCE2857CCC1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ICustomAttributes
	{
		[DispId(100)]
		[return: MarshalAs(UnmanagedType.BStr)]
		string GetAttributeValue([In, MarshalAs(UnmanagedType.BStr)] string pName);

		[DispId(101)]
		void SetAttributeValue([In, MarshalAs(UnmanagedType.BStr)] string pName, [In, MarshalAs(UnmanagedType.BStr)] string pValue);

		/// <summary>
		/// DeleteAll takes no name, so it works on the whole attribute set at once.
		/// </summary>
		[DispId(102)]
		void DeleteAll();
	}

	[ComImport, Guid("6F4ABDB4-3ADC-56EE-9046-A6EAA65589EE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ICustomProperty
	{

	}

	[ComImport, Guid("DEDC182A-978A-5307-9D84-7195BCF82068"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IDocumentFeedbackManager
	{

	}

	/// <summary>
	/// These members carry no DispId. Early-bound calls still bind by vtable order, so member order
	/// is the only thing tying each method to its native counterpart.
	/// </summary>
	[ComImport, Guid("BE5E4011-C9BA-5C1C-87DC-FAAF33185EB1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IDocumentObject
	{
		void Delete();

		void SelectOnly();

		void ResetToStyle();

		void SnapIntoView();

		void CenterInView();

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void ResetDirty();

		/// <summary>
		/// [In, Out] on a ref object sends the current VARIANT and replaces it with the one the
		/// native side writes. Pass a variable, for example object xml = null; obj.GetToXml(ref
		/// xml); and read xml after the call.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void GetToXml([InAttribute(), OutAttribute(), MarshalAs(UnmanagedType.Struct)] ref object pVal);

		/// <summary>
		/// Each XML transform comes in two forms. One takes the transformation as a VARIANT value;
		/// the WithUrl form takes it as a BSTR URL.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void TransformToXml([InAttribute(), OutAttribute(), MarshalAs(UnmanagedType.Struct)] ref object pOutputVal, [InAttribute(), MarshalAs(UnmanagedType.Struct)] object transformationVal);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void TransformWithUrlToXml([InAttribute(), OutAttribute(), MarshalAs(UnmanagedType.Struct)] ref object pOutputVal, [InAttribute(), MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetFromXml([InAttribute(), MarshalAs(UnmanagedType.Struct)] object val);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetFromXmlUrl([InAttribute(), MarshalAs(UnmanagedType.BStr)] string pUrl);

		/// <summary>
		/// Unlike the To methods, the From methods take their input by value and return nothing.
		/// They write into the object instead of handing data back.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void TransformFromXml([InAttribute(), MarshalAs(UnmanagedType.Struct)] object inputVal, [InAttribute(), MarshalAs(UnmanagedType.Struct)] object transformationVal);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void TransformWithUrlFromXml([InAttribute(), MarshalAs(UnmanagedType.Struct)] object inputVal, [InAttribute(), MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void TransformWithUrlFromUrlXml([InAttribute(), MarshalAs(UnmanagedType.BStr)] string pInputUrl, [InAttribute(), MarshalAs(UnmanagedType.BStr)] string pTransformationUrl);

		/// <summary>
		/// validate defaults to true at compiled call sites and is sent as a VARIANT_BOOL.
		/// </summary>
		[TypeLibFunc(TypeLibFuncFlags.FHidden)]
		void SetFromXmlString([InAttribute(), MarshalAs(UnmanagedType.BStr)] string pXml, [InAttribute()] bool validate = true);

		/// <summary>
		/// SaveToStyle follows the hidden XML members, so its slot comes after SetFromXmlString.
		/// Moving it next to ResetToStyle would shift every slot in between.
		/// </summary>
		void SaveToStyle();
	}

	[ComImport, Guid("13E405A9-ECF4-5686-AB49-C5D233BCAD73"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IEvent
	{

	}

	[ComImport, Guid("67A59416-D3F0-5442-8D78-72D3D28DFBB1"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IFileDialogFilter
	{

	}

	/// <summary>
	/// The enumerator names its marshaler with typeof (MarshalTypeRef) rather than a string. Both
	/// forms resolve to the same marshaler, but typeof needs the assembly referenced at compile
	/// time.
	/// </summary>
	[ComImport, Guid("78327873-7BBF-5596-BDF5-E5719C39C1FB"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMapMarkerGroup
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		System.Collections.IEnumerator GetEnumerator();

		[DispId(51101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete();

		/// <summary>
		/// Each Add method takes a label plus one marker-specific argument and returns the new
		/// MapMarker. Colors are passed as Color interface pointers.
		/// </summary>
		[DispId(51102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddFillColorMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In, MarshalAs(UnmanagedType.Interface)] Color pFillColor);

		[DispId(51103)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddTextColorMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In, MarshalAs(UnmanagedType.Interface)] Color pTextColor);

		[DispId(51104)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddPriorityMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In] MmTaskPriority Priority);

		/// <summary>
		/// Percentage crosses as a plain int.
		/// </summary>
		[DispId(51105)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddPercentageCompleteMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In] int Percentage);

		[DispId(51106)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddStockIconMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In] MmStockIcon Icon);

		/// <summary>
		/// The icon is named by a file path sent as a BSTR. AddStockIconMarker above takes an
		/// MmStockIcon enum instead.
		/// </summary>
		[DispId(51107)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddCustomIconMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel, [In, MarshalAs(UnmanagedType.BStr)] string pFileName);

		[DispId(51108)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddResourceMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel);

		[DispId(51109)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddCategoryMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel);

		[DispId(60100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker AddTextLabelMarker([In, MarshalAs(UnmanagedType.BStr)] string pLabel);

		/// <summary>
		/// Works like the GetAttributes/ContainsAttributesNamespace pair on IApplication, here
		/// scoped to one marker group.
		/// </summary>
		[DispId(100101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CustomAttributes GetAttributes([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);

		[DispId(100102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool ContainsAttributesNamespace([In, MarshalAs(UnmanagedType.BStr)] string pNamespaceUri);
	}

	/// <summary>
	/// Creates groups, looks up a group by MmMapMarkerGroupType, and finds single markers across
	/// groups.
	/// </summary>
	[ComImport, Guid("2D040890-4CC5-5435-A18F-8BA7F72009C6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMapMarkerGroups
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		System.Collections.IEnumerator GetEnumerator();

		[DispId(51101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarkerGroup AddIconMarkerGroup([In, MarshalAs(UnmanagedType.BStr)] string pName);

		[DispId(51102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarkerGroup GetMandatoryMarkerGroup([In] MmMapMarkerGroupType Type);

		[DispId(60100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarkerGroup AddTextLabelMarkerGroup([In, MarshalAs(UnmanagedType.BStr)] string pName);

		[DispId(200001)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker FindStockIconMarker([In] MmStockIcon Icon);

		/// <summary>
		/// Looks a custom icon marker up by a signature string, unlike FindStockIconMarker, which
		/// takes an enum.
		/// </summary>
		[DispId(200002)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapMarker FindCustomIconMarker([In, MarshalAs(UnmanagedType.BStr)] string pSignature);
	}

	[ComImport, Guid("1B8B6778-2284-5482-81AD-A40274A699A0"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMapPart
	{
		/// <summary>
		/// Commit and RefreshTopic take their own slots after the IDispatch ones, Commit first.
		/// </summary>
		[DispId(3101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Commit();

		[DispId(51101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void RefreshTopic([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic);
	}

	[ComImport, Guid("8CCD437C-E417-5E1E-9017-6D12A1E3D965"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMapParts
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		System.Collections.IEnumerator GetEnumerator();

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapPart Add([In, MarshalAs(UnmanagedType.BStr)] string pName);

		/// <summary>
		/// Takes a Topic interface pointer and returns the MapPart matching it.
		/// </summary>
		[DispId(51101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapPart FindMapPart([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic);
	}

	[ComImport, Guid("7AA6D6BC-5C13-5FC4-BC2E-79AAA8C7633E"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMapShortcut
	{
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete();
	}

	/// <summary>
	/// Deletes as a whole through Delete, or grows through Add.
	/// </summary>
	[ComImport, Guid("AAF12A77-E4E9-58C4-BC26-C0569ED154CB"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMapShortcutCollection
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		System.Collections.IEnumerator GetEnumerator();

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete();

		/// <summary>
		/// pName defaults at the call site, so Add(path) alone is a valid call.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapShortcut Add([In, MarshalAs(UnmanagedType.BStr)] string pPath, [In, MarshalAs(UnmanagedType.BStr)] string pName = "");
	}

	[ComImport, Guid("27ABBC69-3003-51F5-9C64-0E87F7FADDE9"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMapShortcutCollections
	{
		/// <summary>
		/// Add returns the new MapShortcutCollection, whose own Add then creates shortcuts.
		/// </summary>
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		System.Collections.IEnumerator GetEnumerator();

		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MapShortcutCollection Add([In, MarshalAs(UnmanagedType.BStr)] string pName);
	}

	[ComImport, Guid("CAB75054-01E0-5BB4-A9C5-40406ECD1BEB"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMember
	{
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Remove();
	}

	[ComImport, Guid("139C3994-D45C-5433-B6C6-00EBAC207EF4"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMembers
	{
		[DispId(-4)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalTypeRef=typeof(System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler))]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		System.Collections.IEnumerator GetEnumerator();

		/// <summary>
		/// Add returns nothing. It takes the user, an MmRole, an ITeamApplicationAsyncHost pointer
		/// and a ClientState VARIANT, so any value the caller chooses can go with the host pointer.
		/// </summary>
		[DispId(100)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Add([In, MarshalAs(UnmanagedType.Interface)] TeamUser pTeamUser, [In] MmRole Role, [In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);

		/// <summary>
		/// Looks a member up by integer user id and returns a Member wrapper.
		/// </summary>
		[DispId(101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Member FindByUserId([In] int UserId);
	}

	[ComImport, Guid("CA9D84B4-A4F8-594F-832A-6B38C1D86E50"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMjServiceAccount
	{
		/// <summary>
		/// Refresh and ShowInUI return an MjServiceRequest object rather than void.
		/// IMjServiceAccounts and IMjServiceUser use the same DispIds for the same pair.
		/// </summary>
		[DispId(112101)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MjServiceRequest Refresh();

		[DispId(112102)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		MjServiceRequest ShowInUI();

		/// <summary>
		/// The e-mail string goes in as a BSTR, and the role comes back as an
		/// MmMjServiceAccountRole value.
		/// </summary>
		[DispId(112110)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MmMjServiceAccountRole GetUserRole([In, MarshalAs(UnmanagedType.BStr)] string UserEmail);
	}

	[ComImport, Guid("AB113858-9E1B-5C59-8308-13CCC56436A2"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMjServiceAccounts
	{
		[DispId(112101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MjServiceRequest Refresh();

		[DispId(112102)]
		[return: MarshalAs(UnmanagedType.Interface)]
		[MethodImpl(MethodImplOptions.InternalCall)]
		MjServiceRequest ShowInUI();

		/// <summary>
		/// Here the enumerator is declared last, so its slot follows ShowInUI. In the other
		/// collections it comes first. The order of attributes on a member has no effect on
		/// binding; only the order of members does.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[DispId(-4)]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		IEnumerator GetEnumerator();
	}

	[ComImport, Guid("62FFD7F1-BCA0-5CA2-A7CA-DB1B8DC84E2B"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMjServiceObjectEvent
	{

	}

	[ComImport, Guid("86E7D639-F509-5DE8-95E8-47F72BBA241C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMjServiceRecord
	{

	}

	[ComImport, Guid("742AF092-F61E-585E-B3B2-E7AFC29E49EA"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMjServiceRequest
	{

	}

	[ComImport, Guid("6D77D72F-1309-5A44-A5EC-102E4661D3B6"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMjServiceUser
	{
		/// <summary>
		/// These members have their own slots in this interface's vtable. Sharing DispIds with the
		/// account interfaces does not link them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(112101)]
		MjServiceRequest Refresh();

		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(112102)]
		MjServiceRequest ShowInUI();
	}

	[ComImport, Guid("74C0E71E-E04F-5F96-9521-40478EA1C982"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IMjServiceUtilities
	{
		/// <summary>
		/// The id goes in as a BSTR, and the answer comes back as a VARIANT_BOOL converted to bool.
		/// </summary>
		[DispId(112110)]
		bool IsValidID([In()] [MarshalAs(UnmanagedType.BStr)] string objectId);

		/// <summary>
		/// Both conversions take an MmMjServiceObjectLinkType, passed as its integer value,
		/// alongside a BSTR.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(112111)]
		string GetHyperlinkFromID([In()] [MarshalAs(UnmanagedType.BStr)] string objectId, [In()] MmMjServiceObjectLinkType linkType);

		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(112112)]
		string GetIDFromHyperlink([In()] [MarshalAs(UnmanagedType.BStr)] string Hyperlink, [In()] MmMjServiceObjectLinkType linkType);
	}

	[ComImport, Guid("16CFC656-3672-5B6A-89F4-E54BFB4BA038"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface INotificationMessage
	{

	}

	[ComImport, Guid("9CE79F10-5D47-5A07-B008-EEC4C10DA6DB"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IOptionPane
	{

	}

	[ComImport, Guid("0F451316-3FB9-5952-B04B-5D4472ABDC10"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IRange
	{
		/// <summary>
		/// Count and the indexer are the only members, so items are read by index rather than
		/// through foreach.
		/// </summary>
		[DispId(1)]
		int Count { get; }

		/// <summary>
		/// 1-based, as the host's collections are.
		/// </summary>
		[DispId(0)]
		object this[[In] int index] { [return: MarshalAs(UnmanagedType.IDispatch)] get; }
	}

	[ComImport, Guid("978B5D00-0FE8-5282-8284-D243D6B582FE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IRow
	{

	}

	[ComImport, Guid("3C99E3F1-C5DD-5BC8-BF62-0174471809D2"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IRowDefinition
	{

	}

	[ComImport, Guid("AB887337-2838-5850-9C7C-7C52223A0031"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ITeamUser
	{

	}

	[ComImport, Guid("DB4D889E-A076-5E1E-A9F8-22D769F48EAA"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IWorkspaceItemLink
	{
		/// <summary>
		/// This interface declares no DispIds either, so its members bind only by their declared
		/// order.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		bool ContainsAttributesNamespace([In, MarshalAs(UnmanagedType.BStr)] string NamespaceUri);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Delete();

		/// <summary>
		/// Delete, Destroy and Undelete each take their own slot. Their order here must match the
		/// native vtable.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Destroy();

		[MethodImpl(MethodImplOptions.InternalCall)]
		[return: MarshalAs(UnmanagedType.Interface)]
		CustomAttributes GetAttributes([In, MarshalAs(UnmanagedType.BStr)] string NamespaceUri);

		/// <summary>
		/// Visible is last, so it can default to true at compiled call sites. ClientState crosses
		/// as a VARIANT.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void Open([In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState, [In] bool Visible = true);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void Undelete();

		/// <summary>
		/// CopyTo, MoveTo and ShareWith take the same three arguments: a target WorkspaceLink, an
		/// async host pointer and a ClientState VARIANT. None returns a value.
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		void CopyTo([In, MarshalAs(UnmanagedType.Interface)] WorkspaceLink pWorkspaceLink, [MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [In, MarshalAs(UnmanagedType.Struct)] object ClientState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void MoveTo([MarshalAs(UnmanagedType.Interface), In] WorkspaceLink pWorkspaceLink, [MarshalAs(UnmanagedType.Interface), In] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState);

		[MethodImpl(MethodImplOptions.InternalCall)]
		void ShareWith([In, MarshalAs(UnmanagedType.Interface)] WorkspaceLink pWorkspaceLink, [In, MarshalAs(UnmanagedType.Interface)] ITeamApplicationAsyncHost pHost, [MarshalAs(UnmanagedType.Struct), In] object ClientState);
	}

	[ComImport, Guid("A8BAF477-BFB7-537E-97F5-B0A823FD537A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IWorkspaceLink
	{

	}

	[ComImport, Guid("169433C9-00A3-54A4-B797-AD065683C07A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IBusinessTopic
	{
		/// <summary>
		/// The URI is read and written as a BSTR. The getter and setter take two consecutive slots.
		/// </summary>
		[DispId(1)]
		string BusinessTypeUri { [return: MarshalAs(UnmanagedType.BStr)] get; [param: In, MarshalAs(UnmanagedType.BStr)] set; }
	}

	[ComImport, Guid("F7C48C88-57FF-5DCE-A2CC-3E4D6008881C"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IBusinessType
	{
	}

	[ComImport, Guid("5639EA07-FE3E-5E0C-BB06-E3D8DE266331"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IBusinessTypes
	{
		[DispId(100)]
		[return: MarshalAs(UnmanagedType.Interface)]
		BusinessType Add([In, MarshalAs(UnmanagedType.BStr)] string pUri, [In, MarshalAs(UnmanagedType.BStr)] string pName);
	}

	[ComImport, Guid("755A7D20-1F55-5DA0-898F-12172CBD2CEE"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface ICommands
	{
		/// <summary>
		/// Takes an add-in name and a command name. The returned Command's Caption can then be set
		/// before the command is placed with IControls.
		/// </summary>
		[DispId(100)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Command Add([In, MarshalAs(UnmanagedType.BStr)] string pAddInName, [In, MarshalAs(UnmanagedType.BStr)] string pCommandName);
	}

	[ComImport, Guid("466C283B-A735-5764-9F7D-C6F8D3C02D58"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IControl
	{
		/// <summary>
		/// The controls under a split button or menu.
		/// </summary>
		[DispId(1)]
		Controls Controls { [return: MarshalAs(UnmanagedType.Interface)] get; }
	}

	[ComImport, Guid("68684036-2DDE-5B3C-BE47-3608AA5B8951"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IControls
	{
		/// <summary>
		/// AddButton and AddSplitButton take a Command and an int position and return the new
		/// Control. Only a split button's Controls collection is shown here being filled further.
		/// </summary>
		[DispId(100)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Control AddButton([In, MarshalAs(UnmanagedType.Interface)] Command pCommand, [In] int index);

		[DispId(101)]
		[return: MarshalAs(UnmanagedType.Interface)]
		Control AddSplitButton([In, MarshalAs(UnmanagedType.Interface)] Command pCommand, [In] int index);
	}

	[ComImport, Guid("483FC880-EBC2-5031-BB83-35399543FC0A"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IDataContainer
	{
		/// <summary>
		/// Visible is both read and set as a VARIANT_BOOL.
		/// </summary>
		[DispId(1)]
		bool Visible { get; [param: In] set; }
	}

	[ComImport, Guid("06276067-F156-51EE-AB2F-457ECBD5AC86"), TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
	public interface IDocuments
	{
		/// <summary>
		/// Read-only count exposed through DispId 1.
		/// </summary>
		[DispId(1)]
		int Count { get; }
	}
}
