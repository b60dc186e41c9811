/*
 * Search options as bits 1 and 2 that can be or-ed; with no Flags attribute, the value 3 prints as
 * "3".
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFindFlags
	{
		mmFindFlagMatchCase = 1,
		mmFindFlagMatchWholeWord = 2
	}
}
