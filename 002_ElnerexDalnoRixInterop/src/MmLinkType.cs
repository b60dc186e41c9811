/*
 * Three link targets, 0 to 2, bounded; topic is the default.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmLinkType
	{
		mmLinkTypeTopic = 0,
		mmLinkTypeHyperlink = 1,
		mmLinkTypeNotes = 2,

		MM_LINK_TYPE_LOWER_ENUM = mmLinkTypeTopic,
		MM_LINK_TYPE_UPPER_ENUM = mmLinkTypeNotes
	}
}
