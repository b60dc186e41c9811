/*
 * Bit flags choosing which topic kinds to include; All equals 1|2|4|8.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmIteratorIncludeTopicFlags
	{
		/// <summary>
		/// Standard is 0, so it sets no bit, and a test with &amp; can never find it.
		/// </summary>
		mmIteratorIncludeTopicFlagStandard = 0,
		mmIteratorIncludeTopicFlagFloating = 1,
		mmIteratorIncludeTopicFlagCallout = 2,
		mmIteratorIncludeTopicFlagRelationship = 4,
		mmIteratorIncludeTopicFlagSummary = 8,
		mmIteratorIncludeTopicFlagAll = 15
	}
}
