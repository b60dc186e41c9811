/*
 * Five line shapes numbered 1 to 5, with bounds at both ends; zero has no name.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmLineShape
	{
		mmLineShapeBezier = 1,
		mmLineShapeStraight = 2,
		mmLineShapeAngled = 3,
		mmLineShapeCurved = 4,
		mmLineShapeRightAngle = 5,
		MM_LINE_SHAPE_LOWER_ENUM = mmLineShapeBezier,
		MM_LINE_SHAPE_UPPER_ENUM = mmLineShapeRightAngle
	}
}
