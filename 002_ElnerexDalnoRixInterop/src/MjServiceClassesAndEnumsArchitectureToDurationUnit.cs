/*
 * Declares the .NET-side COM interop types for a service layer. Four coclasses expose a folder
 * collection, a generic service object, a user object and a utility object, and the enums give the
 * integer codes that cross the COM boundary. Every method in the classes is extern with no body,
 * so the runtime binds each call to the COM object created from the class GUID, and results come
 * back as wrapped interface pointers. Most enums pair their real members with LOWER_ENUM and
 * UPPER_ENUM aliases that reuse the first and last values as range bounds. The mask enums use
 * powers of two that callers combine with bitwise OR.
 */
namespace Elnerex.DalnoRix.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.Collections;
	
	
	/// <summary>
	/// Creating this class makes the runtime activate the COM class with this GUID and wrap it.
	/// ClassInterfaceType.None means no class interface is generated, so members are reached
	/// through the listed interfaces. FCanCreate marks the coclass as creatable.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("9FFADD85-4BC8-49D6-A979-9DCAD9C17F7A")]
	public class MjServiceFoldersClass : IMjServiceFolders, MjServiceFolders, IMjServiceObject, System.Collections.IEnumerable
	{
		
		/// <summary>
		/// The interface return marshaling wraps the returned COM pointer as an MjServiceRequest
		/// wrapper. DispId 112101 is the dispatch ID for late-bound calls, and the same ID is used
		/// for Refresh in every class here. Changing it breaks the name-to-ID binding on the COM
		/// side.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(112101)]
		public virtual extern MjServiceRequest Refresh();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(112102)]
		public virtual extern MjServiceRequest ShowInUI();
		
		/// <summary>
		/// DispId -4 is the standard COM ID for the new-enumerator member. The
		/// EnumeratorToEnumVariantMarshaler turns the COM IEnumVARIANT into a
		/// System.Collections.IEnumerator, which lets foreach run over the folders through
		/// IEnumerable. FRestricted hides the member from type-library browsing.
		/// </summary>
		[return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers," +
			" Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
		[TypeLibFunc(TypeLibFuncFlags.FRestricted)]
		[DispId(-4)]
		public virtual extern System.Collections.IEnumerator GetEnumerator();
		
		/// <summary>
		/// These explicit implementations bind the IMjServiceObject slots separately from the
		/// public members above. A call made through an IMjServiceObject reference resolves to
		/// these declarations, not to the public ones.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		extern MjServiceRequest IMjServiceObject.Refresh();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		extern MjServiceRequest IMjServiceObject.ShowInUI();
	}
	
	/// <summary>
	/// This class declares no explicit IMjServiceObject members. By the C# implicit-implementation
	/// rule, its public Refresh and ShowInUI therefore serve calls through both listed interfaces.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("70C06C5B-53B3-44B6-8B43-5469A67E37B1")]
	public class MjServiceObjectClass : IMjServiceObject, MjServiceObject
	{
		
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(112101)]
		public virtual extern MjServiceRequest Refresh();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(112102)]
		public virtual extern MjServiceRequest ShowInUI();
	}
	
	/// <summary>
	/// This class follows the same pattern as the folders class, with public members for its own
	/// interfaces and explicit ones for IMjServiceObject, but it has no enumerator.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("90B3241A-5321-4AA1-82E2-E951D1DBF6AF")]
	public class MjServiceUserClass : IMjServiceUser, MjServiceUser, IMjServiceObject
	{
		
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(112101)]
		public virtual extern MjServiceRequest Refresh();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		[DispId(112102)]
		public virtual extern MjServiceRequest ShowInUI();
		
		/// <summary>
		/// Calls made through an IMjServiceObject reference reach this pair, not the DispId-tagged
		/// public members above.
		/// </summary>
		[return: MarshalAs(UnmanagedType.Interface)]
		extern MjServiceRequest IMjServiceObject.Refresh();
		
		[return: MarshalAs(UnmanagedType.Interface)]
		extern MjServiceRequest IMjServiceObject.ShowInUI();
	}
	
	/// <summary>
	/// A stateless helper coclass whose three methods take object IDs and hyperlinks as strings.
	/// </summary>
	[ComImport()]
	[ClassInterface(ClassInterfaceType.None)]
	[TypeLibType(TypeLibTypeFlags.FCanCreate)]
	[Guid("5081BFE1-AAEB-4442-B031-618DD68BC0E1")]
	public class MjServiceUtilitiesClass : IMjServiceUtilities, MjServiceUtilities
	{
		
		/// <summary>
		/// The [In] attribute together with BStr marshals the string one way as a COM BSTR, so
		/// changes made on the COM side are not copied back.
		/// </summary>
		[DispId(112110)]
		public virtual extern bool IsValidID([In()] [MarshalAs(UnmanagedType.BStr)] string objectId);
		
		/// <summary>
		/// GetHyperlinkFromID and GetIDFromHyperlink use the same MmMjServiceObjectLinkType
		/// parameter, so they can be paired in a round trip that converts an ID to a link and back.
		/// </summary>
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(112111)]
		public virtual extern string GetHyperlinkFromID([In()] [MarshalAs(UnmanagedType.BStr)] string objectId, [In()] MmMjServiceObjectLinkType linkType);
		
		[return: MarshalAs(UnmanagedType.BStr)]
		[DispId(112112)]
		public virtual extern string GetIDFromHyperlink([In()] [MarshalAs(UnmanagedType.BStr)] string Hyperlink, [In()] MmMjServiceObjectLinkType linkType);
	}
	
	/// <summary>
	/// An enum with only two values, 0 and 1, and no range bounds. Because
	/// default(MmArchitectureType) is 0, an unset field reads as the x86 member.
	/// </summary>
	public enum MmArchitectureType
	{
		
		mmArchitectureX86 = 0,
		
		mmArchitectureAMD64 = 1,
	}
	
	/// <summary>
	/// The shapes are numbered 0 to 19 with no gaps, so a check of LOWER &lt;= v &amp;&amp; v &lt;=
	/// UPPER accepts all 20 of them.
	/// </summary>
	public enum MmBackgroundObjectType
	{
		
		MmBackgroundObjectTypeRectangle = 0,
		
		MmBackgroundObjectTypeCircle = 1,
		
		MmBackgroundObjectTypeDivider = 2,
		
		MmBackgroundObjectTypeText = 3,
		
		MmBackgroundObjectTypeImage = 4,
		
		MmBackgroundObjectTypeSwimlanes = 5,
		
		MmBackgroundObjectTypeIsoscelesTriangle = 6,
		
		MmBackgroundObjectTypeRightAngleTriangle = 7,
		
		MmBackgroundObjectTypeRightArrow = 8,
		
		MmBackgroundObjectTypeExplosion = 9,
		
		MmBackgroundObjectTypeStar4 = 10,
		
		MmBackgroundObjectTypeStar5 = 11,
		
		MmBackgroundObjectTypeCurlyBracket = 12,
		
		MmBackgroundObjectTypeTextBubble = 13,
		
		MmBackgroundObjectTypeTable = 14,
		
		MmBackgroundObjectTypeFunnel = 15,
		
		MmBackgroundObjectTypeBlockArrow = 16,
		
		MmBackgroundObjectTypeChevron = 17,
		
		MmBackgroundObjectTypeTrapeze = 18,
		
		MmBackgroundObjectTypeParallelogram = 19,
		
		/// <summary>
		/// The bound members are aliases. When several names share a value, .NET does not specify
		/// which one Enum.ToString or GetName returns, so 0 may print under either name.
		/// </summary>
		MM_BACKGROUND_OBJECT_TYPE_LOWER_ENUM = 0,
		
		MM_BACKGROUND_OBJECT_TYPE_UPPER_ENUM = 19,
	}
	
	/// <summary>
	/// The numbering starts at 1, so default(MmBarPlacement) is 0. That is not a named member and
	/// lies below LOWER_ENUM, so an uninitialized field fails a bounds check.
	/// </summary>
	public enum MmBarPlacement
	{
		
		mmBarPlacementLeft = 1,
		
		mmBarPlacementTop = 2,
		
		mmBarPlacementRight = 3,
		
		mmBarPlacementBottom = 4,
		
		/// <summary>
		/// The LOWER and UPPER values copy Left (1) and Bottom (4). If a member is added past
		/// Bottom, UPPER must be raised with it.
		/// </summary>
		MM_BAR_PLACEMENT_LOWER_ENUM = 1,
		
		MM_BAR_PLACEMENT_UPPER_ENUM = 4,
	}
	
	/// <summary>
	/// The values run from 1 to 11, and the four Summary shapes take 8 through 11 at the top of the
	/// range.
	/// </summary>
	public enum MmBoundaryShape
	{
		
		mmBoundaryShapeLines = 1,
		
		mmBoundaryShapeZigzag = 2,
		
		mmBoundaryShapeScallops = 3,
		
		mmBoundaryShapeWaves = 4,
		
		mmBoundaryShapeCurvedLine = 5,
		
		mmBoundaryShapeRectangle = 6,
		
		mmBoundaryShapeCurvedRectangle = 7,
		
		mmBoundaryShapeSummaryElbow = 8,
		
		mmBoundaryShapeSummaryShearedElbow = 9,
		
		mmBoundaryShapeSummaryArc = 10,
		
		mmBoundaryShapeSummaryCurve = 11,
		
		MM_BOUNDARY_SHAPE_LOWER_ENUM = 1,
		
		MM_BOUNDARY_SHAPE_UPPER_ENUM = 11,
	}
	
	/// <summary>
	/// These codes follow the first four bit values of MmDisableBusinessTypeUiMask as plain
	/// sequential numbers (1, 2, 3, 4), not as bits.
	/// </summary>
	public enum MmBusinessTypeUi
	{
		
		mmBusinessTypeUiMenuEdit = 1,
		
		mmBusinessTypeUiMenuRemove = 2,
		
		mmBusinessTypeUiMenuRefresh = 3,
		
		mmBusinessTypeUiMenuEditAlternate = 4,
		
		MM_BUSINESS_TYPE_UI_LOWER_ENUM = 1,
		
		MM_BUSINESS_TYPE_UI_UPPER_ENUM = 4,
	}
	
	/// <summary>
	/// There are 17 contiguous values from 1 to 17, and None is 1, not 0.
	/// </summary>
	public enum MmCalloutTopicShape
	{
		
		mmCalloutTopicShapeNone = 1,
		
		mmCalloutTopicShapeCalloutLine = 2,
		
		mmCalloutTopicShapeRectangleBalloon = 3,
		
		mmCalloutTopicShapeRoundedRectangleBalloon = 4,
		
		mmCalloutTopicShapeOvalBalloon = 5,
		
		mmCalloutTopicShapeThoughtBubble = 6,
		
		mmCalloutTopicShapeHighlight = 7,
		
		mmCalloutTopicShapeImage = 8,
		
		mmCalloutTopicShapeRectangle = 9,
		
		mmCalloutTopicShapeHexagon = 10,
		
		mmCalloutTopicShapeOctagon = 11,
		
		mmCalloutTopicShapeDiamond = 12,
		
		mmCalloutTopicShapeCapsule = 13,
		
		mmCalloutTopicShapeData = 14,
		
		mmCalloutTopicShapeDatabase = 15,
		
		mmCalloutTopicShapePredefinedProcess = 16,
		
		mmCalloutTopicShapeDocument = 17,
		
		MM_CALLOUT_TOPIC_SHAPE_LOWER_ENUM = 1,
		
		MM_CALLOUT_TOPIC_SHAPE_UPPER_ENUM = 17,
	}
	
	/// <summary>
	/// The values are single bits that combine with OR. Left|Top gives 5, and Grid is bit 16.
	/// </summary>
	public enum MmCellBorderMask
	{
		
		mmCellBorderMaskNone = 0,
		
		mmCellBorderMaskLeft = 1,
		
		mmCellBorderMaskRight = 2,
		
		mmCellBorderMaskTop = 4,
		
		mmCellBorderMaskBottom = 8,
		
		mmCellBorderMaskGrid = 16,
		
		MM_CELL_BORDER_MASK_LOWER_ENUM = 0,
		
		/// <summary>
		/// UPPER matches the highest single bit, not the largest combination. Left|Grid is 17,
		/// which lies above it.
		/// </summary>
		MM_CELL_BORDER_MASK_UPPER_ENUM = 16,
	}
	
	/// <summary>
	/// Values start at 1, so 0 matches no format.
	/// </summary>
	public enum MmCellDataFormat
	{
		
		mmCellDataFormatGeneral = 1,
		
		mmCellDataFormatNumber = 2,
		
		mmCellDataFormatCurrency = 3,
		
		mmCellDataFormatPercentage = 4,
		
		mmCellDataFormatText = 5,
		
		MM_CELL_DATA_FORMAT_LOWER_ENUM = 1,
		
		MM_CELL_DATA_FORMAT_UPPER_ENUM = 5,
	}
	
	/// <summary>
	/// The ten layout directions run from 1 to 10 with no gaps.
	/// </summary>
	public enum MmCentralTopicGrowthDirection
	{
		
		mmCentralTopicGrowthDirectionMap = 1,
		
		mmCentralTopicGrowthDirectionRightMap = 2,
		
		mmCentralTopicGrowthDirectionTree = 3,
		
		mmCentralTopicGrowthDirectionSplitTree = 4,
		
		mmCentralTopicGrowthDirectionOrgChart = 5,
		
		mmCentralTopicGrowthDirectionUpOrgChart = 6,
		
		mmCentralTopicGrowthDirectionSplitOrgChart = 7,
		
		mmCentralTopicGrowthDirectionFlowchart = 8,
		
		mmCentralTopicGrowthDirectionTimeline = 9,
		
		mmCentralTopicGrowthDirectionVerticalTimeline = 10,
		
		MM_CENTRAL_TOPIC_GROWTH_DIRECTION_LOWER_ENUM = 1,
		
		MM_CENTRAL_TOPIC_GROWTH_DIRECTION_UPPER_ENUM = 10,
	}
	
	/// <summary>
	/// Each of the chart enums that follow uses a 1-based, gap-free range closed by LOWER and UPPER
	/// aliases.
	/// </summary>
	public enum MmChartAxesStyleType
	{
		
		mmChartAxesStyleTypeThreeDimensional = 1,
		
		mmChartAxesStyleTypeMath = 2,
		
		mmChartAxesStyleTypeFlat = 3,
		
		MM_CHART_AXES_STYLE_TYPE_LOWER_ENUM = 1,
		
		MM_CHART_AXES_STYLE_TYPE_UPPER_ENUM = 3,
	}
	
	public enum MmChartAxesTitleFormatType
	{
		
		mmChartAxesTitleFormatTypeNone = 1,
		
		mmChartAxesTitleFormatTypeNumber = 2,
		
		mmChartAxesTitleFormatTypeCurrency = 3,
		
		mmChartAxesTitleFormatTypeScientific = 4,
		
		mmChartAxesTitleFormatTypePercentage = 5,
		
		MM_CHART_AXES_TITLE_FORMAT_TYPE_LOWER_ENUM = 1,
		
		MM_CHART_AXES_TITLE_FORMAT_TYPE_UPPER_ENUM = 5,
	}
	
	public enum MmChartBarType
	{
		
		mmChartBarTypeSquare = 1,
		
		mmChartBarTypeCylinder = 2,
		
		mmChartBarTypeCone = 3,
		
		MM_CHART_BAR_TYPE_LOWER_ENUM = 1,
		
		MM_CHART_BAR_TYPE_UPPER_ENUM = 3,
	}
	
	/// <summary>
	/// There are only two choices, and both bounds are aliases of them.
	/// </summary>
	public enum MmChartGroupByType
	{
		
		mmChartGroupByRows = 1,
		
		mmChartGroupByColumns = 2,
		
		MM_CHART_GROUP_BY_TYPE_LOWER_ENUM = 1,
		
		MM_CHART_GROUP_BY_TYPE_UPPER_ENUM = 2,
	}
	
	public enum MmChartPointShape
	{
		
		mmChartPointShapeNone = 1,
		
		mmChartPointShapeSquare = 2,
		
		mmChartPointShapeCircle1 = 3,
		
		mmChartPointShapeTriangle = 4,
		
		mmChartPointShapeDiamond = 5,
		
		mmChartPointShapeCircle2 = 6,
		
		mmChartPointShapeHorizontalLine = 7,
		
		mmChartPointShapeVerticalLine = 8,
		
		mmChartPointShapeCross = 9,
		
		mmChartPointShapeTriangleDown = 10,
		
		mmChartPointShapeCascade = 11,
		
		mmChartPointShapeThreeShapes = 12,
		
		MM_CHART_POINT_SHAPE_LOWER_ENUM = 1,
		
		MM_CHART_POINT_SHAPE_UPPER_ENUM = 12,
	}
	
	/// <summary>
	/// There are 11 series types from 1 to 11, and each one is a single value, not a flag.
	/// </summary>
	public enum MmChartSeriesType
	{
		
		mmChartSeriesTypeLine = 1,
		
		mmChartSeriesTypeArea = 2,
		
		mmChartSeriesTypeCurve = 3,
		
		mmChartSeriesTypeAreaCurve = 4,
		
		mmChartSeriesTypeScatter = 5,
		
		mmChartSeriesTypeColumn = 6,
		
		mmChartSeriesTypeGantt = 7,
		
		mmChartSeriesTypeCube = 8,
		
		mmChartSeriesTypePie = 9,
		
		mmChartSeriesTypeDoughnut = 10,
		
		mmChartSeriesTypePyramid = 11,
		
		MM_CHART_SERIES_TYPE_LOWER_ENUM = 1,
		
		MM_CHART_SERIES_TYPE_UPPER_ENUM = 11,
	}
	
	public enum MmChartStackedType
	{
		
		mmChartStackedTypeSideBySide = 1,
		
		mmChartStackedTypeStacked = 2,
		
		mmChartStackedTypeStacked100Percent = 3,
		
		MM_CHART_STACKED_TYPE_LOWER_ENUM = 1,
		
		MM_CHART_STACKED_TYPE_UPPER_ENUM = 3,
	}
	
	public enum MmChartTickMarkType
	{
		
		mmChartTickMarkTypeNone = 1,
		
		mmChartTickMarkTypeOutside = 2,
		
		mmChartTickMarkTypeInside = 3,
		
		mmChartTickMarkTypeCross = 4,
		
		MM_CHART_TICK_MARK_TYPE_LOWER_ENUM = 1,
		
		MM_CHART_TICK_MARK_TYPE_UPPER_ENUM = 4,
	}
	
	/// <summary>
	/// The values 1 through 7 name the command bars, and MainMenu is the last one.
	/// </summary>
	public enum MmCommandBar
	{
		
		mmCommandBarStandard = 1,
		
		mmCommandBarInsert = 2,
		
		mmCommandBarExport = 3,
		
		mmCommandBarFormatting = 4,
		
		mmCommandBarMultimap = 5,
		
		mmCommandBarLayout = 6,
		
		mmCommandBarMainMenu = 7,
		
		MM_COMMAND_BAR_LOWER_ENUM = 1,
		
		MM_COMMAND_BAR_UPPER_ENUM = 7,
	}
	
	public enum MmConnectionShape
	{
		
		mmConnectionShapeNoArrow = 1,
		
		mmConnectionShapeArrow = 2,
		
		mmConnectionShapeOpenArrow = 3,
		
		mmConnectionShapeStealthArrow = 4,
		
		mmConnectionShapeDiamondArrow = 5,
		
		mmConnectionShapeOvalArrow = 6,
		
		MM_CONNECTION_SHAPE_LOWER_ENUM = 1,
		
		MM_CONNECTION_SHAPE_UPPER_ENUM = 6,
	}
	
	/// <summary>
	/// This enum is 0-based, so default(MmConnectionState) is Offline.
	/// </summary>
	public enum MmConnectionState
	{
		
		mmConnectionStateOffline = 0,
		
		mmConnectionStateSigningIn = 1,
		
		mmConnectionStateConnecting = 2,
		
		mmConnectionStateConnected = 3,
		
		MM_CONNECTION_STATE_LOWER_ENUM = 0,
		
		MM_CONNECTION_STATE_UPPER_ENUM = 3,
	}
	
	/// <summary>
	/// View (-2), Other (-1) and Any (0) lie outside the Begin..End span. Only the 11 values from 1
	/// to 11 are individual permissions.
	/// </summary>
	public enum MmContributorPermissions
	{
		
		mmContributorPermissionsView = -2,
		
		mmContributorPermissionsOther = -1,
		
		mmContributorPermissionsAny = 0,
		
		/// <summary>
		/// Begin is an alias of AddComments (1), so a loop from Begin to End visits each of the 11
		/// permissions once.
		/// </summary>
		mmContributorPermissionsBegin = 1,
		
		mmContributorAddComments = 1,
		
		mmContributorEditIcons = 2,
		
		mmContributorEditTextLabels = 3,
		
		mmContributorEditTaskPercentage = 4,
		
		mmContributorEditTaskPriority = 5,
		
		mmContributorEditTaskDates = 6,
		
		mmContributorEditResources = 7,
		
		mmContributorEditProperties = 8,
		
		mmContributorAddHyperlinks = 9,
		
		mmContributorAddAttachments = 10,
		
		mmContributorEditNotes = 11,
		
		/// <summary>
		/// End shares the value 11 with EditNotes, which makes the range inclusive.
		/// </summary>
		mmContributorPermissionsEnd = 11,
	}
	
	/// <summary>
	/// This enum has no range bounds and starts at 1.
	/// </summary>
	public enum MmControlType
	{
		
		mmControlTypeCommandBarButton = 1,
		
		mmControlTypeMenuButton = 2,
		
		mmControlTypeSeparator = 3,
		
		mmControlTypeCheckbox = 4,
		
		mmControlTypeLabel = 5,
		
		mmControlTypeEditbox = 6,
		
		mmControlTypeComboBox = 7,
	}
	
	/// <summary>
	/// Normal (0) sets no flags, and the other values are bits. For example,
	/// FailIfFileExists|DontRecurseDirectories gives 5.
	/// </summary>
	public enum MmCopyDirectoryFlags
	{
		
		mmCopyDirectoryFlagNormal = 0,
		
		mmCopyDirectoryFlagFailIfFileExists = 1,
		
		mmCopyDirectoryFlagOverwriteReadOnlyFiles = 2,
		
		mmCopyDirectoryFlagDontRecurseDirectories = 4,
	}
	
	/// <summary>
	/// There are two modes, 1 and 2, and the bounds are aliases of them.
	/// </summary>
	public enum MmCustomDataContainerEditMode
	{
		
		mmCustomDataContainerEditModeOkCancelEdit = 1,
		
		mmCustomDataContainerEditModeViewOnly = 2,
		
		MM_CUSTOM_DATA_CONTAINER_EDIT_MODE_LOWER_ENUM = 1,
		
		MM_CUSTOM_DATA_CONTAINER_EDIT_MODE_UPPER_ENUM = 2,
	}
	
	public enum MmCustomFormatOption
	{
		
		mmCustomFormatOptionInline = 1,
		
		mmCustomFormatOptionDropdown = 2,
		
		mmCustomFormatOptionPopupDialog = 3,
		
		MM_CUSTOM_FORMAT_OPTION_LOWER_ENUM = 1,
		
		MM_CUSTOM_FORMAT_OPTION_UPPER_ENUM = 3,
	}
	
	public enum MmCustomPropertiesViewMode
	{
		
		mmCustomPropertiesViewModeAll = 1,
		
		mmCustomPropertiesViewModeBasicOnly = 2,
		
		MM_CUSTOMPROPERTIES_VIEW_MODE_LOWER_ENUM = 1,
		
		MM_CUSTOMPROPERTIES_VIEW_MODE_UPPER_ENUM = 2,
	}
	
	/// <summary>
	/// This enum is 0-based with 15 contiguous format codes, so default(MmCustomPropertyFormatType)
	/// is Text.
	/// </summary>
	public enum MmCustomPropertyFormatType
	{
		
		mmCustomPropertyFormatTypeText = 0,
		
		mmCustomPropertyFormatTypeColor = 1,
		
		mmCustomPropertyFormatTypeDate = 2,
		
		mmCustomPropertyFormatTypeTime = 3,
		
		mmCustomPropertyFormatTypeDateAndTime = 4,
		
		mmCustomPropertyFormatTypeMaskedField = 5,
		
		mmCustomPropertyFormatTypeMultiLineText = 6,
		
		mmCustomPropertyFormatTypeBoolean = 7,
		
		mmCustomPropertyFormatTypeInteger = 8,
		
		mmCustomPropertyFormatTypeCurrency = 9,
		
		mmCustomPropertyFormatTypePercentage = 10,
		
		mmCustomPropertyFormatTypeFileOrFolderLink = 11,
		
		mmCustomPropertyFormatTypeList = 12,
		
		mmCustomPropertyFormatTypeReal = 13,
		
		mmCustomPropertyFormatTypeCustom = 14,
		
		MM_CUSTOMPROPERTY_FORMAT_TYPE_LOWER_ENUM = 0,
		
		MM_CUSTOMPROPERTY_FORMAT_TYPE_UPPER_ENUM = 14,
	}
	
	public enum MmDataContainerType
	{
		
		mmDataContainerTypeNone = 1,
		
		mmDataContainerTypeCustom = 2,
		
		mmDataContainerTypeTable = 3,
		
		mmDataContainerTypeCustomProperties = 4,
		
		MM_DATA_CONTAINER_TYPE_LOWER_ENUM = 1,
		
		MM_DATA_CONTAINER_TYPE_UPPER_ENUM = 4,
	}
	
	/// <summary>
	/// The dependency kinds are numbered from 0, and None comes last.
	/// </summary>
	public enum MmDependencyType
	{
		
		MmDependencyFinishToStart = 0,
		
		MmDependencyStartToFinish = 1,
		
		MmDependencyStartToStart = 2,
		
		MmDependencyFinishToFinish = 3,
		
		/// <summary>
		/// None (4) sits inside the LOWER..UPPER range, so a bounds check accepts it.
		/// </summary>
		MmDependencyNone = 4,
		
		MM_DEPENDENCY_TYPE_LOWER_ENUM = 0,
		
		MM_DEPENDENCY_TYPE_UPPER_ENUM = 4,
	}
	
	/// <summary>
	/// There are 19 directory identifiers from 1 to 19 with no gaps.
	/// </summary>
	public enum MmDirectory
	{
		
		mmDirectoryApplication = 1,
		
		mmDirectorySystem = 2,
		
		mmDirectoryMyMaps = 3,
		
		mmDirectoryTemplates = 4,
		
		mmDirectoryImages = 5,
		
		mmDirectoryBackgroundImages = 6,
		
		mmDirectoryIcons = 7,
		
		mmDirectoryShapes = 8,
		
		mmDirectoryMapParts = 9,
		
		mmDirectoryStyles = 10,
		
		mmDirectoryMapMarkerLists = 11,
		
		mmDirectoryMacros = 12,
		
		mmDirectoryLocal = 13,
		
		mmDirectoryBlankTemplates = 14,
		
		mmDirectoryLocalTemplates = 15,
		
		mmDirectoryConditionalFormatting = 16,
		
		mmDirectoryMyTemplates = 17,
		
		mmDirectoryMyThemes = 18,
		
		mmDirectoryMySlideDeck = 19,
		
		MM_DIRECTORY_TYPE_LOWER_ENUM = 1,
		
		MM_DIRECTORY_TYPE_UPPER_ENUM = 19,
	}
	
	/// <summary>
	/// The values are mask bits, and None (0) disables nothing.
	/// </summary>
	public enum MmDisableBusinessTypeUiMask
	{
		
		mmDisableBusinessTypeUiMaskNone = 0,
		
		mmDisableBusinessTypeUiMaskMenuEdit = 1,
		
		mmDisableBusinessTypeUiMaskMenuRemove = 2,
		
		mmDisableBusinessTypeUiMaskMenuQuickPrint = 4,
		
		mmDisableBusinessTypeUiMaskMenuPrint = 8,
		
		mmDisableBusinessTypeUiMaskMenuRefresh = 16,
		
		/// <summary>
		/// MenuAll is 31, the OR of the five menu bits 1, 2, 4, 8 and 16.
		/// </summary>
		mmDisableBusinessTypeUiMaskMenuAll = 31,
		
		mmDisableBusinessTypeUiMaskTopicRefresh = 256,
		
		/// <summary>
		/// All is 287, which is MenuAll (31) OR TopicRefresh (256).
		/// </summary>
		mmDisableBusinessTypeUiMaskAll = 287,
	}
	
	/// <summary>
	/// These are flag values and can be combined.
	/// </summary>
	public enum MmDisplayTextFlags
	{
		
		mmDisplayTextRegularOnly = 1,
		
		mmDisplayTextInkOnly = 2,
		
		/// <summary>
		/// InkOrRegular is 3, the OR of RegularOnly (1) and InkOnly (2).
		/// </summary>
		mmDisplayTextInkOrRegular = 3,
		
		mmDisplayTextNumberPrefix = 4,
		
		/// <summary>
		/// All is 15, which covers bits 1, 2, 4 and 8. Only bits 1, 2 and 4 have names of their
		/// own.
		/// </summary>
		mmDisplayTextAll = 15,
	}
	
	/// <summary>
	/// Each member is a distinct power of two from 1 up to 16777216, so subscriptions combine with
	/// OR and are tested with AND. The enum has no [Flags] attribute, so ToString on a combination
	/// returns the number, not the member names.
	/// </summary>
	public enum MmDocumentEventFlags
	{
		
		mmEventFlagObjectAdded = 1,
		
		mmEventFlagObjectDeleted = 2,
		
		mmEventFlagObjectModified = 4,
		
		mmEventFlagDocumentAdded = 8,
		
		mmEventFlagDocumentOpened = 16,
		
		mmEventFlagDocumentSaved = 32,
		
		mmEventFlagDocumentClosed = 64,
		
		mmEventFlagDocumentActivated = 128,
		
		mmEventFlagDocumentDeactivated = 256,
		
		mmEventFlagDocumentViewModeChanged = 512,
		
		mmEventFlagDocumentStyleAssigned = 1024,
		
		mmEventFlagDocumentSelectionChanged = 2048,
		
		/// <summary>
		/// ClipboardCopy is 8192, and the bit 4096 between it and SelectionChanged (2048) has no
		/// member.
		/// </summary>
		mmEventFlagDocumentClipboardCopy = 8192,
		
		mmEventFlagDocumentClipboardPaste = 16384,
		
		mmEventFlagDocumentClipboardDrag = 32768,
		
		mmEventFlagDocumentClipboardDrop = 65536,
		
		mmEventFlagDocumentMapMarkersAssigned = 131072,
		
		mmEventFlagDocumentStyleModified = 262144,
		
		mmEventFlagBeforeObjectDeleted = 524288,
		
		mmEventFlagDocumentProgressiveLoadingFinished = 1048576,
		
		mmEventFlagDocumentCommandScope = 2097152,
		
		mmEventFlagCoeditingInitialized = 4194304,
		
		mmEventFlagDocumentReadOnlyChanged = 8388608,
		
		mmEventFlagDocumentRecovered = 16777216,
	}
	
	/// <summary>
	/// The values are plain codes from 0 to 5, not flags, and 0 stands for an unknown type.
	/// </summary>
	public enum MmDocumentObjectType
	{
		
		mmDocumentObjectTypeUnknown = 0,
		
		mmDocumentObjectTypeTopic = 1,
		
		mmDocumentObjectTypeBoundary = 2,
		
		mmDocumentObjectTypeRelationship = 3,
		
		mmDocumentObjectTypeBackgroundObject = 4,
		
		mmDocumentObjectTypeDataModelObjectsSet = 5,
	}
	
	public enum MmDocumentOnStartup
	{
		
		mmDocumentOnStartupNone = 1,
		
		mmDocumentOnStartupCreateNew = 2,
		
		mmDocumentOnStartupUseExisting = 3,
		
		MM_DOCUMENT_ON_STARTUP_LOWER_ENUM = 1,
		
		MM_DOCUMENT_ON_STARTUP_UPPER_ENUM = 3,
	}
	
	/// <summary>
	/// Only the odd values from 1 to 15 are used, and there are no bounds, so a value such as 2
	/// matches no member.
	/// </summary>
	public enum MmDocumentType
	{
		
		mmDocumentTypeMap = 1,
		
		mmDocumentTypeMapTemplate = 3,
		
		mmDocumentTypeMapPart = 5,
		
		mmDocumentTypeStyle = 7,
		
		mmDocumentTypeMarkersSet = 9,
		
		mmDocumentTypeMagicMarkupTemplate = 11,
		
		mmDocumentTypeSlideDeck = 13,
		
		mmDocumentTypeSlideDeckTemplate = 15,
	}
	
	/// <summary>
	/// The numeric order does not follow unit length, because Minute (5) comes after Month (4).
	/// Comparing the values does not sort durations by size.
	/// </summary>
	public enum MmDurationUnit
	{
		
		mmDurationUnitHour = 1,
		
		mmDurationUnitDay = 2,
		
		mmDurationUnitWeek = 3,
		
		mmDurationUnitMonth = 4,
		
		mmDurationUnitMinute = 5,
		
		MM_DURATION_UNIT_LOWER_ENUM = 1,
		
		MM_DURATION_UNIT_UPPER_ENUM = 5,
	}
}
