/*
 * One bit per topic property, and the bits combine; all five together give 31.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmIteratorCriteriaFlags
	{
		mmIteratorCriteriaFlagHasReviewComment = 1,
		mmIteratorCriteriaFlagHasIcon = 2,
		mmIteratorCriteriaFlagHasHyperlink = 4,
		mmIteratorCriteriaFlagHasNotes = 8,
		mmIteratorCriteriaFlagHasTask = 16,
	}
}
