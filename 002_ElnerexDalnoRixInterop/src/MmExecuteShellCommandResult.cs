/*
 * Result codes for running a shell command, with 0 for no error and 1 to 5 for distinct failures.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmExecuteShellCommandResult
	{
		mmExecuteShellCommandResultNoError = 0,
		mmExecuteShellCommandResultNoLink = 1,
		mmExecuteShellCommandResultExecutionError = 2,
		mmExecuteShellCommandResultBadPath = 3,
		mmExecuteShellCommandResultAccessDenied = 4,
		mmExecuteShellCommandResultNoBookmark = 5,

		/// <summary>
		/// The bounds span 0 to 5, and UPPER stays at 5 unless it is moved to a new last code.
		/// </summary>
		MM_EXECUTE_SHELL_COMMAND_RESULT_LOWER_ENUM =
			mmExecuteShellCommandResultNoError,
		MM_EXECUTE_SHELL_COMMAND_RESULT_UPPER_ENUM =
			mmExecuteShellCommandResultNoBookmark,
	}
}
