/*
 * Four edition values, 0 to 3; zero is the default.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmEdition
	{
		mmEdition26 = 0,
		mmEdition26Enterprise = 1,
		mmEdition26Reader = 2,
		mmEdition26Gold = 3,
	}
}
