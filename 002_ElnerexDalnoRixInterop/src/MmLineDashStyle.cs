/*
 * Eight dash patterns numbered 1 to 8, solid first, bounded at both ends; the default 0 lies below
 * LOWER and names no style.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmLineDashStyle
	{
		mmLineDashStyleSolid = 1,
		mmLineDashStyleRoundDot = 2,
		mmLineDashStyleSquareDot = 3,
		mmLineDashStyleDash = 4,
		mmLineDashStyleDashDot = 5,
		mmLineDashStyleLongDash = 6,
		mmLineDashStyleLongDashDot = 7,
		mmLineDashStyleLongDashDotDot = 8,
		MM_LINE_DASH_STYLE_LOWER_ENUM = mmLineDashStyleSolid,
		MM_LINE_DASH_STYLE_UPPER_ENUM = mmLineDashStyleLongDashDotDot
	}
}
