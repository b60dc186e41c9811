/*
 * Seven ways for lines to cross, numbered 1 to 7, with None at 1 and not 0, so the default of the
 * type is unnamed; the bounds cover all seven.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmLineJumpStyle
	{
		mmLineJumpStyleNone = 1,
		mmLineJumpStyleHorizontalArc = 2,
		mmLineJumpStyleVerticalArc = 3,
		mmLineJumpStyleHorizontalGap = 4,
		mmLineJumpStyleVerticalGap = 5,
		mmLineJumpStyleHorizontalBridge = 6,
		mmLineJumpStyleVerticalBridge = 7,
		MM_LINE_JUMP_STYLE_LOWER_ENUM = mmLineJumpStyleNone,
		MM_LINE_JUMP_STYLE_UPPER_ENUM = mmLineJumpStyleVerticalBridge
	}
}
