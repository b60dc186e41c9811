/*
 * Two event kinds, 1 and 2, with no bounds; the default 0 has no name.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmEventType
	{
		mmEventTypeDocument = 1,
		mmEventTypeUserInterface = 2,
	}
}
