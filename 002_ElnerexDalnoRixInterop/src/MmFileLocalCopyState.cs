/*
 * States of a local copy from 0 to 5, where 0 means not applicable and is the default; the bounds
 * cover all six.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFileLocalCopyState
	{
		mmFileLocalCopyStateNotApplicable = 0,
		mmFileLocalCopyStateCurrent = 1,
		mmFileLocalCopyStateOutOfDate = 2,
		mmFileLocalCopyStateModified = 3,
		mmFileLocalCopyStateCheckingIn = 4,
		mmFileLocalCopyStateUnresolved = 5,

		MM_FILE_LOCAL_COPY_STATE_LOWER_ENUM = mmFileLocalCopyStateNotApplicable,
		MM_FILE_LOCAL_COPY_STATE_UPPER_ENUM = mmFileLocalCopyStateUnresolved
	}
}
