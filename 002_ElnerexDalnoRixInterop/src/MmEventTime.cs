/*
 * Marks a moment as before (1) or after (2); zero, the default of the type, has no name.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmEventTime
	{
		mmEventTimeBefore = 1,
		mmEventTimeAfter = 2,

		MM_EVENT_TIME_LOWER_ENUM = mmEventTimeBefore,
		MM_EVENT_TIME_UPPER_ENUM = mmEventTimeAfter
	}
}
