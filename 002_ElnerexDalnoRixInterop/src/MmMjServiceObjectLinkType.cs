/*
 * A folder link (0, the default) or a file link (1).
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMjServiceObjectLinkType
	{
		mmMjServiceObjectLinkTypeFolder = 0,
		mmMjServiceObjectLinkTypeFile = 1,
	}
}
