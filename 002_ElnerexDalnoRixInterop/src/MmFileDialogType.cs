/*
 * Four dialog kinds numbered 1 to 4 and bounded at both ends; zero has no name.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFileDialogType
	{
		mmFileDialogOpen = 1,
		mmFileDialogSaveAs = 2,
		mmFileDialogFilePicker = 3,
		mmFileDialogFolderPicker = 4,
		MM_FILE_DIALOG_TYPE_LOWER_ENUM = mmFileDialogOpen,
		MM_FILE_DIALOG_TYPE_UPPER_ENUM = mmFileDialogFolderPicker
	}
}
