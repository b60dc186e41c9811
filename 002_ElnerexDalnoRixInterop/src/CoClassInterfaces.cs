/*
 * Declares the host's COM types as C# interfaces that the add-in codes against, such as
 * Application, Topic, Command, Event, Transaction and RibbonGroup. Every one has an empty body and
 * takes all its members from its I-prefixed base. The Guid on each is the interface id that a cast
 * from a host object asks for, so a wrong Guid makes such casts fail. Those with a CoClass
 * attribute can also be created with new. Those that add an Events_Event base expose the host's
 * events as .NET events, which is how the add-in hooks Click, UpdateState, Fire and Execute.
 */
namespace Elnerex.DalnoRix.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Coclass interfaces: each is the default interface of its coclass.

	[ComImport, Guid("44D7472C-1C56-53FB-87A2-341BBF744C8E"), CoClass(typeof(AccountClass))]
	public interface Account : IAccount
	{
	}

	/// <summary>
	/// Because CoClass is set, new Accounts() in C# creates the named class and hands it back typed
	/// as this interface.
	/// </summary>
	[ComImport, Guid("22CD5BD5-4954-50CC-B2B7-6170DD499EFE"), CoClass(typeof(AccountsClass))]
	public interface Accounts : IAccounts
	{
	}

	/// <summary>
	/// Connect casts the object that the host passes to OnConnection to this type. InteropAliases
	/// makes a bare Application mean this interface and not the Windows Forms class of that name.
	/// </summary>
	[ComImport, Guid("B213ECA6-E2A1-5DA9-89C7-C154BFE5B370"), CoClass(typeof(ApplicationClass))]
	public interface Application : IApplication
	{
	}

	[ComImport, Guid("F0901832-BD50-5712-AE36-36ECBB8B5F1C"), CoClass(typeof(ApplicationOptionsClass))]
	public interface ApplicationOptions : IApplicationOptions
	{
	}

	/// <summary>
	/// The second base adds the operation's events, so handlers attach with += on the same
	/// reference that calls its methods.
	/// </summary>
	[ComImport, Guid("BDEEDDF0-BB1F-5B01-9680-475B3E75EF40"), CoClass(typeof(AsyncCallbackOperationClass))]
	public interface AsyncCallbackOperation : IAsyncCallbackOperation, IAsyncCallbackOperationEvents_Event
	{
	}

	/// <summary>
	/// With no CoClass, new AsyncCallbackResult() does not compile. An instance can only come back
	/// from a host call or a cast.
	/// </summary>
	[ComImport, Guid("9CC3598D-0683-5F8D-A29A-5199805F6F92")]
	public interface AsyncCallbackResult : IAsyncCallbackResult
	{
	}

	[ComImport, Guid("3E7961DB-4DBE-5118-AD1C-3BE1EE144EAA"), CoClass(typeof(AttachmentClass))]
	public interface Attachment : IAttachment
	{
	}

	[ComImport, Guid("6CDD49C8-E76B-598A-94AC-772113CAE0DC"), CoClass(typeof(AttachmentsClass))]
	public interface Attachments : IAttachments
	{
	}

	[ComImport, Guid("832ED54A-A60D-414B-9326-D45955C012BB"), CoClass(typeof(BackgroundObjectClass))]
	public interface BackgroundObject : IBackgroundObject
	{
	}

	[ComImport, Guid("DD6DB998-3475-4E49-8B70-C57833EE0682"), CoClass(typeof(BackgroundObjectPartsClass))]
	public interface BackgroundObjectParts : IBackgroundObjectParts
	{
	}

	[ComImport, Guid("60A413EE-05AF-40DF-97A6-692B8A60C8FA"), CoClass(typeof(BackgroundObjectsClass))]
	public interface BackgroundObjects : IBackgroundObjects
	{
	}

	[ComImport, Guid("685AA01B-861D-4C3D-8A13-B0A0E027C15C"), CoClass(typeof(BaselinesClass))]
	public interface Baselines : IBaselines
	{
	}

	/// <summary>
	/// Like every interface here without a CoClass, it cannot be created with new and only reaches
	/// the add-in from the host.
	/// </summary>
	[ComImport, Guid("1F529D4E-2B64-45DE-82E6-CEE11575108C")]
	public interface Boundary : IBoundary
	{
	}

	[ComImport, Guid("E6B32C08-0FA2-4DF2-A3E8-9B453295E835")]
	public interface BusinessIcon : IBusinessIcon
	{
	}

	[ComImport, Guid("FC6186B5-3045-51C5-9EDF-B858B3B1BBE6")]
	public interface Cell : ICell
	{
	}

	[ComImport, Guid("C0EA17D0-680D-5E05-A494-85D9BBE85FA1")]
	public interface CellRange : ICellRange
	{
	}

	[ComImport, Guid("4F36FD64-65A7-5999-913A-AC0204A396DD")]
	public interface Color : IColor
	{
	}

	[ComImport, Guid("CB02D8AB-7854-5CFC-AD76-65EDDA725E04")]
	public interface Column : IColumn
	{
	}

	[ComImport, Guid("E550F5CC-F82F-5E96-9190-6D3FC1F245FC")]
	public interface ColumnDefinition : IColumnDefinition
	{
	}

	/// <summary>
	/// The registration gets its six commands as this type. Click and UpdateState reach it through
	/// the events base, and Dispose unhooks both before Delete and Release.
	/// </summary>
	[ComImport, Guid("47BB2248-97DF-55C7-B8EE-DA22C5595EF6")]
	public interface Command : ICommand, ICommandEvents_Event
	{
	}

	[ComImport, Guid("E1155180-10F7-5F73-A370-7CCE2857CCC1")]
	public interface CustomAttributes : ICustomAttributes
	{
	}

	[ComImport, Guid("6F4ABDB4-3ADC-56EE-9046-A6EAA65589EE")]
	public interface CustomProperty : ICustomProperty
	{
	}

	[ComImport, Guid("CA5F96F3-EADB-4DC0-A1CF-E5F4DAC98AFE")]
	public interface DataModelObjectsSet : IDataModelObjectsSet
	{
	}

	/// <summary>
	/// Has no CoClass, so a Document only comes from the host.
	/// </summary>
	[ComImport, Guid("4E860C54-F02D-4550-B416-C37D553EE5E6")]
	public interface Document : IDocument
	{
	}

	/// <summary>
	/// The registration keeps one of these from AddDocumentEvent. Its Fire event comes through the
	/// events base, and Dispose removes the handler before releasing the reference.
	/// </summary>
	[ComImport, Guid("13E405A9-ECF4-5686-AB49-C5D233BCAD73")]
	public interface Event : IEvent, IEventEvents_Event
	{
	}

	/// <summary>
	/// The events base lets a filter's events be hooked with += on this reference.
	/// </summary>
	[ComImport, Guid("C80925DB-248B-4D78-860D-F1660D9AD7D4")]
	public interface ExportFilter : IExportFilter, IExportFilterEvents_Event
	{
	}

	/// <summary>
	/// Methods and events together, like Command and Transaction.
	/// </summary>
	[ComImport, Guid("2842E776-B840-48CE-9111-38321694B111")]
	public interface ExternalTopicHandler : IExternalTopicHandler, IExternalTopicHandlerEvents_Event
	{
	}

	[ComImport, Guid("F726B2A2-9544-4E75-B946-E7DC2F86AE03")]
	public interface FileDialog : IFileDialog
	{
	}

	[ComImport, Guid("67A59416-D3F0-5442-8D78-72D3D28DFBB1")]
	public interface FileDialogFilter : IFileDialogFilter
	{
	}

	/// <summary>
	/// Has a CoClass, so new FileDialogFilters() compiles even though the interface declares
	/// nothing itself.
	/// </summary>
	[ComImport, Guid("CC8B53C3-45D0-48C4-A3A7-9B0C79CABDA8"), CoClass(typeof(FileDialogFiltersClass))]
	public interface FileDialogFilters : IFileDialogFilters
	{
	}

	[ComImport, Guid("AD3F7818-80C1-4D9C-9303-F7C7B4858819"), CoClass(typeof(FileDialogSelectedItemsClass))]
	public interface FileDialogSelectedItems : IFileDialogSelectedItems
	{
	}

	[ComImport, Guid("BC65D297-6E26-4D5F-98A8-613AD6C7B106"), CoClass(typeof(FileLinkClass))]
	public interface FileLink : IFileLink
	{
	}

	[ComImport, Guid("B0C5BB66-D4B0-4F60-9C60-B4311574F972"), CoClass(typeof(FileLinksClass))]
	public interface FileLinks : IFileLinks
	{
	}

	[ComImport, Guid("61491B47-125A-4AB8-AA52-3C78ED6B1A4D"), CoClass(typeof(FilterClass))]
	public interface Filter : IFilter
	{
	}

	[ComImport, Guid("7C566C01-A560-4283-BCAF-83C7CF4199F9"), CoClass(typeof(FormulaClass))]
	public interface Formula : IFormula
	{
	}

	[ComImport, Guid("5646F5A2-B4D8-42CE-B4EB-4EEF63AAC05A"), CoClass(typeof(FormulasClass))]
	public interface Formulas : IFormulas
	{
	}

	[ComImport, Guid("75C4ADD4-DB32-4BF5-8DFC-4BEFBE59398D"), CoClass(typeof(GraphicExportClass))]
	public interface GraphicExport : IGraphicExport
	{
	}

	/// <summary>
	/// Has a CoClass, though the add-in creates links through a topic's CreateHyperlink and not
	/// with new.
	/// </summary>
	[ComImport, Guid("1DE5028B-0373-47F9-AC2F-F863AE289127"), CoClass(typeof(HyperlinkClass))]
	public interface Hyperlink : IHyperlink
	{
	}

	[ComImport, Guid("1C78CA9C-D26D-42FA-97F8-34A892844313")]
	public interface Icon : IIcon
	{
	}

	[ComImport, Guid("A15278D3-DAC6-4D2B-BF42-01835C4DF9A9")]
	public interface Icons : IIcons
	{
	}

	[ComImport, Guid("4AC5F6C8-2AAE-44B8-98E4-1EB2913D86EF")]
	public interface Image : IImage
	{
	}

	/// <summary>
	/// Adds the import filter's events through its second base.
	/// </summary>
	[ComImport, Guid("CCD809EB-0EE7-4764-BC41-31B5EBC66ECB")]
	public interface ImportFilter : IImportFilter, IImportFilterEvents_Event
	{
	}

	[ComImport, Guid("0E109C22-2820-4863-A876-BC93C862CD1C"), CoClass(typeof(LockableDocumentClass))]
	public interface LockableDocument : ILockableDocument
	{
	}

	[ComImport, Guid("B3A94D5F-3482-4EE6-B7FE-4B0392996CCD"), CoClass(typeof(MapMarkerClass))]
	public interface MapMarker : IMapMarker
	{
	}

	[ComImport, Guid("65EA2C56-BE64-4D1C-901E-0539C31E26FA"), CoClass(typeof(MapMarkerColorClass))]
	public interface MapMarkerColor : IMapMarkerColor
	{
	}

	[ComImport, Guid("78327873-7BBF-5596-BDF5-E5719C39C1FB"), CoClass(typeof(MapMarkerGroupClass))]
	public interface MapMarkerGroup : IMapMarkerGroup
	{
	}

	[ComImport, Guid("2D040890-4CC5-5435-A18F-8BA7F72009C6"), CoClass(typeof(MapMarkerGroupsClass))]
	public interface MapMarkerGroups : IMapMarkerGroups
	{
	}

	/// <summary>
	/// Method interface plus events base; handlers attach with += on the same reference.
	/// </summary>
	[ComImport, Guid("1B8B6778-2284-5482-81AD-A40274A699A0"), CoClass(typeof(MapPartClass))]
	public interface MapPart : IMapPart, IMapPartEvents_Event
	{
	}

	[ComImport, Guid("8CCD437C-E417-5E1E-9017-6D12A1E3D965"), CoClass(typeof(MapPartsClass))]
	public interface MapParts : IMapParts
	{
	}

	[ComImport, Guid("7AA6D6BC-5C13-5FC4-BC2E-79AAA8C7633E"), CoClass(typeof(MapShortcutClass))]
	public interface MapShortcut : IMapShortcut
	{
	}

	[ComImport, Guid("AAF12A77-E4E9-58C4-BC26-C0569ED154CB"), CoClass(typeof(MapShortcutCollectionClass))]
	public interface MapShortcutCollection : IMapShortcutCollection
	{
	}

	[ComImport, Guid("27ABBC69-3003-51F5-9C64-0E87F7FADDE9"), CoClass(typeof(MapShortcutCollectionsClass))]
	public interface MapShortcutCollections : IMapShortcutCollections
	{
	}

	[ComImport, Guid("CAB75054-01E0-5BB4-A9C5-40406ECD1BEB"), CoClass(typeof(MemberClass))]
	public interface Member : IMember
	{
	}

	[ComImport, Guid("139C3994-D45C-5433-B6C6-00EBAC207EF4"), CoClass(typeof(MembersClass))]
	public interface Members : IMembers
	{
	}

	[ComImport, Guid("CA9D84B4-A4F8-594F-832A-6B38C1D86E50"), CoClass(typeof(MjServiceAccountClass))]
	public interface MjServiceAccount : IMjServiceAccount
	{
	}

	[ComImport, Guid("AB113858-9E1B-5C59-8308-13CCC56436A2"), CoClass(typeof(MjServiceAccountsClass))]
	public interface MjServiceAccounts : IMjServiceAccounts
	{
	}

	/// <summary>
	/// One of several entries here that combine a CoClass with an events base.
	/// </summary>
	[ComImport, Guid("2800DAB2-40A5-47F4-B760-B00688A78205"), CoClass(typeof(MjServiceClientClass))]
	public interface MjServiceClient : IMjServiceClient, IMjServiceClientEvents_Event
	{
	}

	[ComImport, Guid("D23AB939-FA57-47AE-AAB5-E6E1E2B4F01B"), CoClass(typeof(MjServiceFileClass))]
	public interface MjServiceFile : IMjServiceFile
	{
	}

	[ComImport, Guid("0B014CD0-09CE-45DB-9CFA-23841691487A"), CoClass(typeof(MjServiceFileVersionClass))]
	public interface MjServiceFileVersion : IMjServiceFileVersion
	{
	}

	[ComImport, Guid("10FBECBE-3A2E-40C0-94C1-AEECED0057B0"), CoClass(typeof(MjServiceFileVersionsClass))]
	public interface MjServiceFileVersions : IMjServiceFileVersions
	{
	}

	[ComImport, Guid("3169722D-A9A2-4EC1-9AAB-2E9C5A2CB85A"), CoClass(typeof(MjServiceFilesClass))]
	public interface MjServiceFiles : IMjServiceFiles
	{
	}

	[ComImport, Guid("81F7F533-B59A-43AF-AA7E-446C5720AA57"), CoClass(typeof(MjServiceFolderClass))]
	public interface MjServiceFolder : IMjServiceFolder
	{
	}

	[ComImport, Guid("F8514D6A-38E0-430E-9E62-08D3DFD1F2C7"), CoClass(typeof(MjServiceFoldersClass))]
	public interface MjServiceFolders : IMjServiceFolders
	{
	}

	[ComImport, Guid("33B7821B-5F8C-4E98-B51A-D240BF2EF727"), CoClass(typeof(MjServiceObjectClass))]
	public interface MjServiceObject : IMjServiceObject
	{
	}

	/// <summary>
	/// Has events but no CoClass, so it can be subscribed to but not created with new.
	/// </summary>
	[ComImport, Guid("62FFD7F1-BCA0-5CA2-A7CA-DB1B8DC84E2B")]
	public interface MjServiceObjectEvent : IMjServiceObjectEvent, IMjServiceObjectEventEvents_Event
	{
	}

	[ComImport, Guid("742AF092-F61E-585E-B3B2-E7AFC29E49EA")]
	public interface MjServiceRequest : IMjServiceRequest, IMjServiceRequestEvents_Event
	{
	}

	[ComImport, Guid("6D77D72F-1309-5A44-A5EC-102E4661D3B6"), CoClass(typeof(MjServiceUserClass))]
	public interface MjServiceUser : IMjServiceUser
	{
	}

	[ComImport, Guid("74C0E71E-E04F-5F96-9521-40478EA1C982"), CoClass(typeof(MjServiceUtilitiesClass))]
	public interface MjServiceUtilities : IMjServiceUtilities
	{
	}

	[ComImport, Guid("16CFC656-3672-5B6A-89F4-E54BFB4BA038")]
	public interface NotificationMessage : INotificationMessage
	{
	}

	/// <summary>
	/// An option pane carries events and has no CoClass.
	/// </summary>
	[ComImport, Guid("9CE79F10-5D47-5A07-B008-EEC4C10DA6DB")]
	public interface OptionPane : IOptionPane, IOptionPaneEvents_Event
	{
	}

	[ComImport, Guid("0F451316-3FB9-5952-B04B-5D4472ABDC10")]
	public interface Range : IRange
	{
	}

	[ComImport, Guid("EE84F8F0-D4F2-47E7-AE2D-D00BB749B8FE")]
	public interface Relationship : IRelationship
	{
	}

	[ComImport, Guid("71CFA1E3-EB54-43CA-99BF-38546FB09580")]
	public interface Relationships : IRelationships
	{
	}

	[ComImport, Guid("9D02B896-DA78-442C-B5EF-B63932E182BC")]
	public interface RemotePlace : IRemotePlace
	{
	}

	[ComImport, Guid("63914200-566D-44B3-8755-AF68983B030F")]
	public interface ReviewComment : IReviewComment
	{
	}

	[ComImport, Guid("020ECC70-EF66-48AC-8EB5-67E077C64671"), CoClass(typeof(ReviewCommentsClass))]
	public interface ReviewComments : IReviewComments
	{
	}

	[ComImport, Guid("5E93F481-6850-45A0-9CB3-E351239CCD3C"), CoClass(typeof(RevisionClass))]
	public interface Revision : IRevision
	{
	}

	[ComImport, Guid("8736E1E6-C66E-4CFB-AAFF-6A8B0BEBD45B"), CoClass(typeof(RevisionsClass))]
	public interface Revisions : IRevisions
	{
	}

	[ComImport, Guid("D0EE3FDD-3F7F-4D60-A68C-B5563F7006B9"), CoClass(typeof(RibbonClass))]
	public interface Ribbon : IRibbon
	{
	}

	/// <summary>
	/// Has a CoClass, yet the add-in takes its group from Groups.Add on the Insert tab and calls
	/// Delete on it at shutdown before releasing it.
	/// </summary>
	[ComImport, Guid("32347DEA-11C0-4086-9EDB-94939B175142"), CoClass(typeof(RibbonGroupClass))]
	public interface RibbonGroup : IRibbonGroup
	{
	}

	[ComImport, Guid("7006DF88-D1DB-4941-881E-332F63FAB55F"), CoClass(typeof(RibbonGroupsClass))]
	public interface RibbonGroups : IRibbonGroups
	{
	}

	[ComImport, Guid("042C5252-8493-4ED5-9CB1-895356427743"), CoClass(typeof(RibbonTabsClass))]
	public interface RibbonTabs : IRibbonTabs
	{
	}

	[ComImport, Guid("978B5D00-0FE8-5282-8284-D243D6B582FE")]
	public interface Row : IRow
	{
	}

	[ComImport, Guid("3C99E3F1-C5DD-5BC8-BF62-0174471809D2")]
	public interface RowDefinition : IRowDefinition
	{
	}

	[ComImport, Guid("2A7CA9D7-C9E4-4AF9-886D-9BF2A86606E7"), CoClass(typeof(SelectionClass))]
	public interface Selection : ISelection
	{
	}

	[ComImport, Guid("B2630025-7112-410C-983D-11A973FF3CA1"), CoClass(typeof(ShapeClass))]
	public interface Shape : IShape
	{
	}

	[ComImport, Guid("4E499704-8C0A-452D-A8ED-0EEE77BDEEF0"), CoClass(typeof(SketchClass))]
	public interface Sketch : ISketch
	{
	}

	[ComImport, Guid("FE6BF6C7-19CC-4D44-8BB9-788B3F362DBA"), CoClass(typeof(SlideClass))]
	public interface Slide : ISlide
	{
	}

	[ComImport, Guid("0612440B-8216-473D-B3F2-38CD71A2002B"), CoClass(typeof(SlidesClass))]
	public interface Slides : ISlides
	{
	}

	[ComImport, Guid("01B90D46-83FC-4129-8894-B9793A199D57"), CoClass(typeof(StyleClass))]
	public interface Style : IStyle
	{
	}

	[ComImport, Guid("17E1277B-4BD0-4DD6-A74F-BFF450FC6245"), CoClass(typeof(SynchronizationClass))]
	public interface Synchronization : ISynchronization
	{
	}

	[ComImport, Guid("F4E3AC8B-AFAC-4DD7-A8D5-F51A275EC1EA"), CoClass(typeof(TableClass))]
	public interface Table : ITable
	{
	}

	/// <summary>
	/// Table definitions carry events through the second base.
	/// </summary>
	[ComImport, Guid("635F6406-94ED-487F-B8B3-ADDBB6CDB101"), CoClass(typeof(TableDefinitionClass))]
	public interface TableDefinition : ITableDefinition, ITableDefinitionEvents_Event
	{
	}

	/// <summary>
	/// Same pattern as Transaction, its events come through the second base.
	/// </summary>
	[ComImport, Guid("7D1F40BE-6958-4D1A-A5DD-3D08D3913FBE"), CoClass(typeof(TableTransactionClass))]
	public interface TableTransaction : ITableTransaction, ITableTransactionEvents_Event
	{
	}

	[ComImport, Guid("A77662D8-D9A7-45A7-808A-B850CB94C935"), CoClass(typeof(TaskClass))]
	public interface Task : ITask
	{
	}

	[ComImport, Guid("24E906B2-C745-47E9-B80B-7803F7396A66"), CoClass(typeof(TaskPaneClass))]
	public interface TaskPane : ITaskPane
	{
	}

	[ComImport, Guid("D7AFB3AC-4E45-4D59-B577-C7C36932FFEC"), CoClass(typeof(TaskPaneExtensionClass))]
	public interface TaskPaneExtension : ITaskPaneExtension
	{
	}

	[ComImport, Guid("0138842F-7E58-405B-8D30-B0992EED2CD0"), CoClass(typeof(TaskPanesClass))]
	public interface TaskPanes : ITaskPanes
	{
	}

	[ComImport, Guid("AB887337-2838-5850-9C7C-7C52223A0031")]
	public interface TeamUser : ITeamUser
	{
	}

	/// <summary>
	/// The type that most of the add-in works on: the fetch code adds subtopics and sets links,
	/// fetch types and business type URIs through it. SetFetchType takes it by ref, which passes
	/// the caller's variable; the COM object behind it is not copied.
	/// </summary>
	[ComImport, Guid("2B9C5AF5-3DA0-4600-BC9F-E697394A4FA6"), CoClass(typeof(TopicClass))]
	public interface Topic : ITopic
	{
	}

	[ComImport, Guid("BFB21F67-D170-42D6-8A65-3557E19A05B8"), CoClass(typeof(TopicConditionalFormattingSettingsClass))]
	public interface TopicConditionalFormattingSettings : ITopicConditionalFormattingSettings
	{
	}

	/// <summary>
	/// Finder with events; the second base supplies them.
	/// </summary>
	[ComImport, Guid("F2C14EE7-E849-4CA1-A7F0-87B1CE620433"), CoClass(typeof(TopicFinderClass))]
	public interface TopicFinder : ITopicFinder, ITopicFinderEvents_Event
	{
	}

	[ComImport, Guid("6EBE0D80-445C-4A1F-BFE3-EF6996117F4E"), CoClass(typeof(TopicNumberingClass))]
	public interface TopicNumbering : ITopicNumbering
	{
	}

	[ComImport, Guid("B72261C5-E0D6-48EE-B274-C4106D21C3ED"), CoClass(typeof(TopicStyleClass))]
	public interface TopicStyle : ITopicStyle
	{
	}

	[ComImport, Guid("74416CF3-FAE5-45A8-B1D9-D2566994D14F"), CoClass(typeof(TopicStylesClass))]
	public interface TopicStyles : ITopicStyles
	{
	}

	[ComImport, Guid("D2B00A94-1E5B-42F7-B7A9-EEEDF67406B8"), CoClass(typeof(TopicsClass))]
	public interface Topics : ITopics
	{
	}

	/// <summary>
	/// RefreshAll gets one from the active document. Execute comes through the events base and is
	/// attached only around Start.
	/// </summary>
	[ComImport, Guid("3D8D6698-CDD9-469A-A3A6-54F478CC4D09"), CoClass(typeof(TransactionClass))]
	public interface Transaction : ITransaction, ITransactionEvents_Event
	{
	}

	[ComImport, Guid("49646D10-B68C-4C30-A7B4-596D00EEFA58"), CoClass(typeof(UtilitiesClass))]
	public interface Utilities : IUtilities
	{
	}

	[ComImport, Guid("2CB90AF3-5540-4BFD-AFD3-47CCC44F7C90"), CoClass(typeof(WebExportCallbackClass))]
	public interface WebExportCallback : IWebExportCallback
	{
	}

	/// <summary>
	/// From here to the end, no interface has a CoClass, so none of them can be created with new.
	/// </summary>
	[ComImport, Guid("FF0F16AC-8FA6-4BE3-BA67-71DEB4376E0B")]
	public interface Workspace : IWorkspace
	{
	}

	[ComImport, Guid("A8BAF477-BFB7-537E-97F5-B0A823FD537A")]
	public interface WorkspaceLink : IWorkspaceLink
	{
	}

	/// <summary>
	/// The lower-case name must be written as it stands, since C# names are case-sensitive.
	/// </summary>
	[ComImport, Guid("D1B798E6-A3A1-41A3-BC35-155F6C9E65DA")]
	public interface ribbonTab : IRibbonTab
	{
	}

	[ComImport, Guid("169433C9-00A3-54A4-B797-AD065683C07A")]
	public interface BusinessTopic : IBusinessTopic
	{
	}

	/// <summary>
	/// Business types join their methods with an events base, so handlers attach with += on one
	/// reference.
	/// </summary>
	[ComImport, Guid("F7C48C88-57FF-5DCE-A2CC-3E4D6008881C")]
	public interface BusinessType : IBusinessType, IBusinessTypeEvents_Event
	{
	}

	[ComImport, Guid("5639EA07-FE3E-5E0C-BB06-E3D8DE266331")]
	public interface BusinessTypes : IBusinessTypes
	{
	}

	[ComImport, Guid("755A7D20-1F55-5DA0-898F-12172CBD2CEE")]
	public interface Commands : ICommands
	{
	}

	/// <summary>
	/// InteropAliases maps a bare Control to this interface across the add-in. CredentialsDialog
	/// therefore spells out System.Windows.Forms.Control for its form controls.
	/// </summary>
	[ComImport, Guid("466C283B-A735-5764-9F7D-C6F8D3C02D58")]
	public interface Control : IControl
	{
	}

	[ComImport, Guid("68684036-2DDE-5B3C-BE47-3608AA5B8951")]
	public interface Controls : IControls
	{
	}

	[ComImport, Guid("483FC880-EBC2-5031-BB83-35399543FC0A")]
	public interface DataContainer : IDataContainer
	{
	}

	[ComImport, Guid("06276067-F156-51EE-AB2F-457ECBD5AC86")]
	public interface Documents : IDocuments
	{
	}

	/// <summary>
	/// Like the interfaces before it, this one only renames its base under its own Guid.
	/// </summary>
	[ComImport, Guid("2E153548-D8F5-41AF-8D4A-D5F1C6397646")]
	public interface Events : IEvents
	{
	}
}
