/*
 * Numbers the dynamic menus, context menus and ribbon groups from 0 to 66 with no gaps, and one
 * number carries two names. The two bound members at the end alias the first and last values, so
 * together they span every entry.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmDynamicMenu
	{
		/// <summary>
		/// Zero is the default of the type, so a field of this type that was never set reads as
		/// None.
		/// </summary>
		mmDynamicMenuNone = 0,
		mmDynamicMenuFile = 1,
		mmDynamicMenuSendTo = 2,
		mmDynamicMenuEdit = 3,
		mmDynamicMenuClear = 4,
		mmDynamicMenuSelect = 5,
		mmDynamicMenuView = 6,
		mmDynamicMenuInsert = 7,
		mmDynamicMenuFormat = 8,
		mmDynamicMenuStyle = 9,
		mmDynamicMenuMapMarker = 10,
		mmDynamicMenuTools = 11,
		mmDynamicMenuMacros = 12,
		mmDynamicMenuActions = 13,
		mmDynamicMenuFilter = 14,
		mmDynamicMenuWindow = 15,
		mmDynamicMenuHelp = 16,
		mmDynamicMenuContextTopic = 17,
		mmDynamicMenuContextBoundary = 18,
		mmDynamicMenuContextRelationship = 19,
		mmDynamicMenuContextNotes = 20,
		mmDynamicMenuContextMapPart = 21,
		mmDynamicMenuContextMapBackground = 22,
		mmDynamicMenuContextMdiTab = 23,
		mmDynamicMenuTopic = 24,
		mmDynamicMenuFileNew = 25,
		mmDynamicMenuFileOpen = 26,
		mmDynamicMenuImport = 27,
		mmDynamicMenuExport = 28,
		mmDynamicMenuContextLibraryMapPart = 29,
		mmDynamicMenuFileSaveAs = 30,
		mmDynamicMenuFilePrepare = 31,  // same as mmDynamicMenuFileInfo
		/// <summary>
		/// Because 31 has two names, a switch can hold a case for only one of them, and which name
		/// ToString gives for 31 is not defined.
		/// </summary>
		mmDynamicMenuFileInfo = 31,
		mmDynamicMenuFileSend = 32,
		mmDynamicMenuRibbonPaste = 33,
		mmDynamicMenuRibbonCopy = 34,
		mmDynamicMenuRibbonTopic = 35,
		mmDynamicMenuRibbonHyperlink = 36,
		mmDynamicMenuRibbonDetail = 37,
		mmDynamicMenuRibbonFind = 38,
		mmDynamicMenuRibbonMapView = 39,
		mmDynamicMenuRibbonShowHide = 40,
		mmDynamicMenuRibbonImage = 41,
		mmDynamicMenuRibbonAttachment = 42,
		mmDynamicMenuRibbonAlert = 43,
		mmDynamicMenuContextTaskInfo = 44,
		mmDynamicMenuContextTextMarkers = 45,
		mmDynamicMenuContextComments = 46,
		mmDynamicMenuContextBookmark = 47,
		mmDynamicMenuContextLabel = 48,
		mmDynamicMenuContextAlert = 49,
		mmDynamicMenuContextAttachment = 50,
		mmDynamicMenuContextHyperlink = 51,
		mmDynamicMenuFilePrint = 52,
		mmDynamicMenuFileCatalyst = 53,
		mmDynamicMenuFileHelp = 54,
		mmDynamicMenuFileShare = 55,
		mmDynamicMenuFilePDF = 56,
		mmDynamicMenuFileExportBottom = 57,
		mmDynamicMenuRibbonSlides = 58,
		mmDynamicMenuContextSlides = 59,
		mmDynamicMenuFileSave = 60,
		mmDynamicMenuImportBottom = 61,
		mmDynamicMenuContextHyperlinkOpen = 62,
		mmDynamicMenuSendToBottom = 63,
		mmDynamicMenuRibbonSend = 64,
		mmDynamicMenuRibbonExport = 65,
		mmDynamicMenuContextBackgroundObject = 66,

		/// <summary>
		/// The bounds add no new numbers: LOWER equals 0 and UPPER equals 66. A menu appended after
		/// 66 lies outside the range until UPPER is moved to it.
		/// </summary>
		MM_DYNAMIC_MENU_LOWER_ENUM = mmDynamicMenuNone,
		MM_DYNAMIC_MENU_UPPER_ENUM = mmDynamicMenuContextBackgroundObject
	}
}
