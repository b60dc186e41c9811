/*
 * Icon sources numbered 1 to 6 with no bounds; 3 to 6 are the automatic kinds.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmIconType
	{
		mmIconTypeStock = 1,
		mmIconTypeCustom = 2,
		mmIconTypeAutomaticTaskPriority = 3,
		mmIconTypeAutomaticTaskComplete = 4,
		mmIconTypeAutomaticHyperlink = 5,
		mmIconTypeAutomaticNotes = 6,
	}
}
