/*
 * One bit per font attribute, and the bits combine: Bold with Size gives 9, and all six give 63.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFontAttributeFlags
	{
		mmFontAttributeFlagBold = 1,
		mmFontAttributeFlagItalic = 2,
		mmFontAttributeFlagName = 4,
		mmFontAttributeFlagSize = 8,
		mmFontAttributeFlagStrikethrough = 16,
		mmFontAttributeFlagUnderline = 32
	}
}
