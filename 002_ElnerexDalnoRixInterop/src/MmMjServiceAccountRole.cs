/*
 * Account roles 0 to 4, where 0 is unknown and the default.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServiceAccountRole
	{
		mmMjServiceAccountRoleUnknown = 0,
		mmMjServiceAccountGuest = 1,
		mmMjServiceAccountMember = 2,
		mmMjServiceAccountOwner = 3,
		mmMjServiceAccountAdmin = 4,
	}
}
