/*
 * Link kinds 1 to 3, with Undefined at 1 and not at 0.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMapLinkType
	{
		mmMapLinkTypeUndefined = 1,
		mmMapLinkTypeDocumentLink = 2,
		mmMapLinkTypeWebLink = 3,
		MM_MAP_LINK_TYPE_LOWER_ENUM = mmMapLinkTypeUndefined,
		MM_MAP_LINK_TYPE_UPPER_ENUM = mmMapLinkTypeWebLink
	}
}
