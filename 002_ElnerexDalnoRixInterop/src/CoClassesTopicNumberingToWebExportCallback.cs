/*
 * Declares managed wrappers for COM classes so that .NET code can create and call objects of a COM
 * library. Each class has ComImport and a Guid that serves as its class id, so constructing one
 * with new asks COM to create that object. Each extern member has no managed body; the runtime
 * forwards every call to the underlying COM object through the interfaces the class lists. DispId
 * values tie each member to a dispatch id for late-bound callers, and MarshalAs and In/Out
 * attributes decide how strings, arrays, interface pointers and by-reference values cross the
 * boundary. The managed side holds no fields or state, so any call order or argument check rests
 * with the COM object.
 */
namespace Elnerex.DalnoRix.Interop
{

    /// <summary>
    /// FCanCreate marks the class as creatable, and ClassInterfaceType.None means no class
    /// interface is produced, so callers use ITopicNumbering or TopicNumbering. Every member takes
    /// an int Level and nothing checks it on this side. An out-of-range Level goes straight to the
    /// COM object, and any failing result it returns surfaces as a managed exception at the call
    /// site.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("B26F3333-2A9F-43AE-8884-DB115D216230")]
    public class TopicNumberingClass : global::Elnerex.DalnoRix.Interop.ITopicNumbering, global::Elnerex.DalnoRix.Interop.TopicNumbering
    {

        /// <summary>
        /// Takes and returns nothing, so its effect can only be seen by reading the per-level
        /// values back through the getters below.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(211101)]
        public virtual extern void ResetToDefault();

        /// <summary>
        /// Pairs with SetText on the same Level. The returned BSTR becomes a managed string, and
        /// the separator and numbering-style methods below follow the same get/set pattern.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(211102)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetText([global::System.Runtime.InteropServices.InAttribute()] int Level);

        /// <summary>
        /// Both arguments travel in only. pValue is marshaled as a BSTR, and a null string goes
        /// across as a null BSTR rather than being rejected here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(211103)]
        public virtual extern void SetText([global::System.Runtime.InteropServices.InAttribute()] int Level, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pValue);

        /// <summary>
        /// Reads the separator for one Level as a BSTR converted to a string; it is independent of
        /// the text read by GetText.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(211104)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetSeparator([global::System.Runtime.InteropServices.InAttribute()] int Level);

        /// <summary>
        /// Mirrors SetText but writes the separator; as with SetText, the Level and string pass in
        /// only and nothing comes back.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(211105)]
        public virtual extern void SetSeparator([global::System.Runtime.InteropServices.InAttribute()] int Level, [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pValue);

        /// <summary>
        /// MmNumberingLevelStyle is an enum, so it crosses as its underlying integer with no
        /// MarshalAs needed.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(211106)]
        public virtual extern MmNumberingLevelStyle GetNumberingStyle([global::System.Runtime.InteropServices.InAttribute()] int Level);

        /// <summary>
        /// An integer cast to MmNumberingLevelStyle that matches no named member is still sent
        /// unchanged, because nothing validates the enum on this side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(211107)]
        public virtual extern void SetNumberingStyle([global::System.Runtime.InteropServices.InAttribute()] int Level, [global::System.Runtime.InteropServices.InAttribute()] MmNumberingLevelStyle numberStyle);
    }

    /// <summary>
    /// Creatable wrapper for a single topic style. Its two members take a Topic and return nothing,
    /// so the style object itself is what they act on or change.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("2F75ECF4-1714-4D48-92A3-148BF5BBDB7B")]
    public class TopicStyleClass : global::Elnerex.DalnoRix.Interop.ITopicStyle, global::Elnerex.DalnoRix.Interop.TopicStyle
    {

        /// <summary>
        /// Assign and UpdateFromTopic share an identical signature and differ only in dispatch id.
        /// Late-bound callers must use the matching id, since using the other one silently invokes
        /// the other operation.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81100)]
        public virtual extern void Assign([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Elnerex.DalnoRix.Interop.Topic pTopic);

        /// <summary>
        /// The Topic is marshaled as an interface pointer (UnmanagedType.Interface), so the
        /// caller's COM topic object itself is handed over.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81102)]
        public virtual extern void UpdateFromTopic([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Elnerex.DalnoRix.Interop.Topic pTopic);
    }

    /// <summary>
    /// Collection wrapper over topic styles. Because it also implements IEnumerable through the
    /// extern GetEnumerator, managed code can foreach over it, and the items come from the COM
    /// enumerator.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    [global::System.Runtime.InteropServices.GuidAttribute("BD91177C-F081-4D93-A628-86FD91E57651")]
    public class TopicStylesClass : global::Elnerex.DalnoRix.Interop.ITopicStyles, global::Elnerex.DalnoRix.Interop.TopicStyles, global::System.Collections.IEnumerable
    {

        /// <summary>
        /// Dispatch id -4 is the id COM reserves for a collection's enumerator, and FRestricted
        /// hides the member from scripting clients. The custom marshaler wraps the returned COM
        /// IEnumVARIANT as a managed IEnumerator, which is what makes foreach on this class work.
        /// </summary>
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMa" +
            "rshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f" +
            "5f7f11d50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Clears the collection in one call; items obtained earlier through Add or enumeration are
        /// separate wrappers, and this code does not track them.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81100)]
        public virtual extern void RemoveAll();

        /// <summary>
        /// Removes by name, passed in as a BSTR. Whether names are unique or case-sensitive, and
        /// what happens for an unknown name, is decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81101)]
        public virtual extern void Remove([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pTopicStyleName);

        /// <summary>
        /// Removes using a Topic rather than a name; the Topic crosses as an interface pointer.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81102)]
        public virtual extern void RemoveFromTopic([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Elnerex.DalnoRix.Interop.Topic pTopic);

        /// <summary>
        /// Returns the new style as a TopicStyle interface (marshaled as an interface pointer), so
        /// the caller can hold it and later call Assign or UpdateFromTopic on it.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81103)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Elnerex.DalnoRix.Interop.TopicStyle Add([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pTopicStyleName);

        /// <summary>
        /// Same return type as Add, but the style is built from a Topic instead of a name.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81104)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Elnerex.DalnoRix.Interop.TopicStyle AddFromTopic([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] global::Elnerex.DalnoRix.Interop.Topic pTopic);
    }

    /// <summary>
    /// Creatable collection wrapper for topics. Like TopicStylesClass, it implements IEnumerable
    /// through an extern GetEnumerator so managed code can foreach over its items.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("12ACDC6F-49A9-4616-8249-62DC10FB6259")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class TopicsClass : global::Elnerex.DalnoRix.Interop.ITopics, global::Elnerex.DalnoRix.Interop.Topics, global::System.Collections.IEnumerable
    {

        /// <summary>
        /// Same enumerator pattern as in TopicStylesClass: dispatch id -4, restricted, and returned
        /// through the custom marshaler as a managed IEnumerator.
        /// </summary>
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
        [global::System.Runtime.InteropServices.DispIdAttribute(-4)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMa" +
            "rshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f" +
            "5f7f11d50a3a")]
        public virtual extern global::System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// pTemplateFile defaults to the empty string, so a call with no arguments still sends an
        /// empty BSTR rather than omitting the argument. The new topic comes back as a Topic
        /// interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Elnerex.DalnoRix.Interop.Topic Add([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pTemplateFile = "");

        /// <summary>
        /// index defaults to 0 when the caller leaves it out. That 0 is sent as is, and how the COM
        /// object places the topic for it is decided on that side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        public virtual extern void Insert([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Topic pTopic, [global::System.Runtime.InteropServices.InAttribute()] int index = 0);

        /// <summary>
        /// pGuid is a plain BSTR with no format check here, so a malformed value reaches the COM
        /// object unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51001)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
        public virtual extern global::Elnerex.DalnoRix.Interop.Topic AddWithGuid([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pGuid);
    }

    /// <summary>
    /// ComSourceInterfaces names ITransactionEvents as the COM event source this class raises. The
    /// string uses null characters to separate and end the list of interface names. Implementing
    /// ITransactionEvents_Event gives managed code the Execute event below.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("C32B7E22-FD53-4CA9-9F70-9FC6E969214C")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Elnerex.DalnoRix.Interop.ITransactionEvents\0\0")]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class TransactionClass : global::Elnerex.DalnoRix.Interop.ITransaction, global::Elnerex.DalnoRix.Interop.Transaction, global::Elnerex.DalnoRix.Interop.ITransactionEvents_Event
    {
        /// <summary>
        /// Extern event with no managed body. Adding or removing a handler goes through the
        /// ITransactionEvents_Event interface, and handlers run when the COM object raises Execute,
        /// not from any managed code.
        /// </summary>
        public virtual extern event ITransactionEvents_ExecuteEventHandler Execute;


        /// <summary>
        /// Commit, Start, Begin and End all take no arguments, and nothing here enforces an order
        /// among them. Calling them in the wrong order is only detected, if at all, by the COM
        /// object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(3101)]
        public virtual extern void Commit();

        /// <summary>
        /// Start has dispatch id 100 while Commit has 3101, so late-bound callers must use these
        /// exact ids.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        public virtual extern void Start();

        /// <summary>
        /// FHidden keeps Begin out of type browsers and object browsers, but it can still be called
        /// from managed code like any other public member.
        /// </summary>
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(201101)]
        public virtual extern void Begin();

        /// <summary>
        /// Hidden in the same way as Begin; the two are listed as a pair with consecutive dispatch
        /// ids.
        /// </summary>
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(201102)]
        public virtual extern void End();
    }
    /// <summary>
    /// Creatable wrapper that groups unrelated helpers: base64 conversions, unit conversion, image
    /// and colour queries, shell execution and link handling. Each call stands alone and relies on
    /// no state from earlier calls.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
    [global::System.Runtime.InteropServices.GuidAttribute("7A3620B3-FDA3-429B-9BA6-1D2B91E3946B")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class UtilitiesClass : global::Elnerex.DalnoRix.Interop.IUtilities, global::Elnerex.DalnoRix.Interop.Utilities
    {

        /// <summary>
        /// Takes a file name and returns a string, both as BSTRs. Nothing checks the path on this
        /// side, so a missing file is reported only by the COM call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetCustomIconSignature([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pFileName);

        /// <summary>
        /// Pairs with SaveBase64AsBinary: one reads a file into a base64 string and the other
        /// writes such a string back to a file, so the two can round-trip a file through a string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string LoadBinaryAsBase64([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pFilenameToBinary);

        /// <summary>
        /// Both strings pass in only and nothing is returned, so any failure to decode or write
        /// shows up only as an exception from the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        public virtual extern void SaveBase64AsBinary([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pFilenameToBinary, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pBase64String);

        /// <summary>
        /// All three results come back through out parameters, so C# callers must pass out
        /// variables and get values only when the call returns without an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern void GetCommandImageInfo([global::System.Runtime.InteropServices.OutAttribute()] out int pWidth, [global::System.Runtime.InteropServices.OutAttribute()] out int pHeight, [global::System.Runtime.InteropServices.OutAttribute()] out int pColorBits);

        /// <summary>
        /// Value is by reference and marked both In and Out, so one float goes in and the converted
        /// value overwrites it. For example, a variable holding 10f before the call holds the COM
        /// result afterwards.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern void PixelsToMillimeters([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref float Value);

        /// <summary>
        /// Opposite conversion with the same in-place ref pattern as PixelsToMillimeters.
        /// Converting back and forth through floats may not give back exactly the starting value.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern void MillimetersToPixels([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref float Value);

        /// <summary>
        /// The byte array is marshaled as a SAFEARRAY of VT_UI1 (unsigned bytes), so each element
        /// crosses unchanged.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string BinaryToBase64([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_UI1)] [global::System.Runtime.InteropServices.InAttribute()] byte[] pBinaryBuffer);

        /// <summary>
        /// pBinaryBuffer is passed by value with In and Out. The caller must allocate the array
        /// beforehand: only its element contents are copied back, and the callee cannot resize it
        /// or replace it with a new one. pLength comes back through out, and the base64 string goes
        /// in as a BSTR.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51102)]
        public virtual extern void Base64ToBinary([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_UI1)] [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] byte[] pBinaryBuffer, [global::System.Runtime.InteropServices.OutAttribute()] out int pLength, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pBase64String);

        /// <summary>
        /// Returns an int computed by the COM object from the string; no managed arithmetic is
        /// involved.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51103)]
        public virtual extern int CalculateBinaryLength([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pBase64String);

        /// <summary>
        /// Only commandPath is required. startInPath and commandArguments default to empty strings
        /// and showErrorMessage to true, and every default is sent explicitly. The outcome comes
        /// back as the MmExecuteShellCommandResult enum rather than as an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(51104)]
        public virtual extern global::Elnerex.DalnoRix.Interop.MmExecuteShellCommandResult ExecuteShellCommand([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string commandPath, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string startInPath = "", [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string commandArguments = "", [global::System.Runtime.InteropServices.InAttribute()] bool showErrorMessage = true);


        /// <summary>
        /// Pairs with Base64ToString. Both take and return BSTRs, so the text encoding used inside
        /// the base64 form is decided by the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string StringToBase64([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pString);

        /// <summary>
        /// A string that is not valid base64 reaches the COM object unchanged; any failure is
        /// reported by that call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(52102)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string Base64ToString([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pBase64String);

        /// <summary>
        /// suggestedWidth and suggesetdHeight default to -1 and are sent as -1 when omitted; what
        /// that value means is decided by the COM side. Callers using named arguments must spell
        /// the last parameter exactly suggesetdHeight.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60101)]
        public virtual extern void SaveImageForExtension([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pExtension, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pPath, [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.MmGraphicType graphicType, [global::System.Runtime.InteropServices.InAttribute()] int suggestedWidth = -1, [global::System.Runtime.InteropServices.InAttribute()] int suggesetdHeight = -1);

        /// <summary>
        /// Returns the colour as a plain int; how the value is packed is not shown here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(60102)]
        public virtual extern int GetSystemColor([global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.MmSystemColor Color);

        /// <summary>
        /// Hidden from browsers. The action name goes in as a BSTR, and the parameters go in as a
        /// SAFEARRAY of VARIANTs, so each object must convert to a VARIANT. The result, marshaled
        /// as UnmanagedType.Struct, comes back as a VARIANT converted to object, and callers must
        /// cast it themselves.
        /// </summary>
        [global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
        [global::System.Runtime.InteropServices.DispIdAttribute(60103)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Struct)]
        public virtual extern object ExecuteInternalAction([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pActionName, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.SafeArray, SafeArraySubType=global::System.Runtime.InteropServices.VarEnum.VT_VARIANT)] [global::System.Runtime.InteropServices.InAttribute()] object[] pParameters);

        /// <summary>
        /// Pairs with RegistryToGuidBase64, which converts in the opposite direction; both take and
        /// return BSTRs with no format checks here.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(81101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GuidBase64ToRegistry([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pGuidBase64String);

        /// <summary>
        /// Dispatch id 211101 also appears on TopicNumberingClass.ResetToDefault. This is not a
        /// clash: dispatch ids only need to be unique within one interface.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(211101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string RegistryToGuidBase64([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pRegistryString);

        /// <summary>
        /// Returns a bool for the given URL string; nothing in managed code parses the URL.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(220101)]
        public virtual extern bool IsCloudShareLink([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pUrl);

        /// <summary>
        /// Takes and returns BSTRs. Input that IsCloudShareLink would reject is still sent through
        /// unchanged, because the two calls are not linked on this side.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(220102)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetRemoteUrlFromCloudShareLink([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pCloudShareLinkUrl);
    }

    /// <summary>
    /// Creatable wrapper that FHidden also hides from type browsers. Its members take Document,
    /// Hyperlink or template-path arguments and act on web export settings held by the COM object.
    /// </summary>
    [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate | global::System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    [global::System.Runtime.InteropServices.GuidAttribute("E5A28CEB-5101-4261-BFEC-448351D4715A")]
    [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
    [global::System.Runtime.InteropServices.ComImportAttribute()]
    public class WebExportCallbackClass : global::Elnerex.DalnoRix.Interop.IWebExportCallback, global::Elnerex.DalnoRix.Interop.WebExportCallback
    {

        /// <summary>
        /// SpecialName and the get_/set_ prefixes mark this as the getter of a property that takes
        /// a Document argument. C# callers invoke it as an ordinary method, passing the Document
        /// each time.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_DocumentExportPath([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document pDocument);

        /// <summary>
        /// Shares dispatch id 31 with get_DocumentExportPath because COM gives a property's get and
        /// put the same id and tells them apart by call kind. Changing one id without the other
        /// would split the property.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(31)]
        public virtual extern void set_DocumentExportPath([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document pDocument, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string pExportDocumentExportPath);

        /// <summary>
        /// Only a getter is declared for this property, under its own dispatch id 32, so managed
        /// code cannot set it through this class.
        /// </summary>
        [global::System.Runtime.CompilerServices.SpecialNameAttribute()]
        [global::System.Runtime.InteropServices.DispIdAttribute(32)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string get_AbsoluteDocumentExportPath([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document pDocument);

        /// <summary>
        /// The three template queries that follow all take the same packageRelativeTemplatePath and
        /// return BSTRs. Nothing checks the path here, so it is the same string for each call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(100)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetTemplateNameForDisplay([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string packageRelativeTemplatePath);

        /// <summary>
        /// Returns the description for the template path as a BSTR; an unknown path is handled by
        /// the COM object.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(101)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetTemplateDescription([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string packageRelativeTemplatePath);

        /// <summary>
        /// Returns a string rather than image data, so any image content must be encoded in that
        /// string.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(102)]
        [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
        public virtual extern string GetTemplatePreviewImage([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string packageRelativeTemplatePath);

        /// <summary>
        /// The bool result comes straight from the COM call. Because this shows a dialog, it needs
        /// to run where the COM object can show UI.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(103)]
        public virtual extern bool ShowEditingTemplatesDialog([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string packageRelativeTemplatePath);

        /// <summary>
        /// The two bools choose independently which groups of parameters to reset; passing false
        /// for both sends the call with nothing selected.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(104)]
        public virtual extern void ResetTemplate([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document pDocument, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string packageRelativeTemplatePath, [global::System.Runtime.InteropServices.InAttribute()] bool resetCommonParameters, [global::System.Runtime.InteropServices.InAttribute()] bool resetTemplateSpecificParameters);

        /// <summary>
        /// Takes the same Document and template path as ResetTemplate but returns nothing, so
        /// success is known only from the absence of an exception.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(105)]
        public virtual extern void SaveParameterOverrides([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document pDocument, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string packageRelativeTemplatePath);

        /// <summary>
        /// Takes the map as a Document interface pointer and returns nothing.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(106)]
        public virtual extern void SingleMapExport([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document pMap);

        /// <summary>
        /// secondaryMapList is a single BSTR, so the caller must join all secondary maps into one
        /// string in a format the COM object expects. Unlike SingleMapExport, this returns a bool.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(107)]
        public virtual extern bool MultimapExport([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document pPrimaryMap, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] string secondaryMapList);

        /// <summary>
        /// Mixes directions: pUrl is out only and is always overwritten, while pTextToDisplay and
        /// pTarget are ref. The caller's values for those two are sent in and may be replaced on
        /// return, and C# requires them to be initialised before the call.
        /// </summary>
        [global::System.Runtime.InteropServices.DispIdAttribute(108)]
        public virtual extern void UrlFromHyperlink([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document Document, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Hyperlink Hyperlink, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.OutAttribute()] out string pUrl, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref string pTextToDisplay, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.OutAttribute()] ref string pTarget);

        [global::System.Runtime.InteropServices.DispIdAttribute(109)]
        public virtual extern void TransferWebExportParameters([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document fromDocument, [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] [global::System.Runtime.InteropServices.InAttribute()] global::Elnerex.DalnoRix.Interop.Document toDocument);
    }
}
