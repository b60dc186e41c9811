/*
 * A business account (0, the default) or a free one (1).
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServiceAccountType
	{
		mmMjServiceAccountBusiness = 0,
		mmMjServiceAccountFree = 1,
	}
}
