/*
 * Account status 0 to 2, with unknown at 0 as the default.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServiceAccountStatus
	{
		mmMjServiceAccountUnknown = 0,
		mmMjServiceAccountActive = 1,
		mmMjServiceAccountSuspended = 2,
	}
}
