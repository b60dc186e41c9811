/*
 * Says whether all (1) or any (2) criteria must match, with bounds over both.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmIteratorPassCriteria
	{
		mmIteratorPassCriteriaAll = 1,
		mmIteratorPassCriteriaAny = 2,
		MM_PASS_CRITERIA_LOWER_ENUM = mmIteratorPassCriteriaAll,
		MM_PASS_CRITERIA_UPPER_ENUM = mmIteratorPassCriteriaAny
	}
}
