/*
 * Event kinds as single bits from 1 to 64, with Any at 0 setting none of them.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServiceEventType
	{
		mmMjServiceEventTypeAny = 0,
		mmMjServiceEventTypeChanged = 1,
		mmMjServiceEventTypeMoved = 2,
		mmMjServiceEventTypePermanentDelete = 4,
		mmMjServiceEventTypeOpened = 8,
		mmMjServiceEventTypeSaved = 16,
		mmMjServiceEventTypeBeforeRevert = 32,
		mmMjServiceEventTypeAfterRevert = 64,
		/// <summary>
		/// LOWER is 0 and UPPER is the union of all seven bits, 127, not the largest single value.
		/// </summary>
		MM_MJSERVICE_EVENT_TYPE_LOWER_ENUM = mmMjServiceEventTypeAny,
		MM_MJSERVICE_EVENT_TYPE_UPPER_ENUM = mmMjServiceEventTypeBeforeRevert |
											 mmMjServiceEventTypeAfterRevert |
											 mmMjServiceEventTypeChanged |
											 mmMjServiceEventTypeMoved |
											 mmMjServiceEventTypeOpened |
											 mmMjServiceEventTypePermanentDelete |
											 mmMjServiceEventTypeSaved
	}
}
