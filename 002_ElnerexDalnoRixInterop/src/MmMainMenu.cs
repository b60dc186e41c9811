/*
 * Main menus numbered 2 to 10 without gaps; nothing is named 0 or 1, and the bounds start at 2.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMainMenu
	{
		mmMainMenuFile = 2,
		mmMainMenuEdit = 3,
		mmMainMenuView = 4,
		mmMainMenuInsert = 5,
		mmMainMenuFormat = 6,
		mmMainMenuTools = 7,
		mmMainMenuActions = 8,
		mmMainMenuWindow = 9,
		mmMainMenuHelp = 10,
		MM_MENU_LOWER_ENUM = mmMainMenuFile,
		MM_MENU_UPPER_ENUM = mmMainMenuHelp
	}
}
