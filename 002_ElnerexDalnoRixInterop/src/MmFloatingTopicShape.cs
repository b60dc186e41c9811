/*
 * Sixteen topic shapes numbered 1 to 16 and bounded at both ends.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFloatingTopicShape
	{
		/// <summary>
		/// None is 1 and not 0, so default(MmFloatingTopicShape) is an unnamed 0 rather than None.
		/// </summary>
		mmFloatingTopicShapeNone = 1,
		mmFloatingTopicShapeRectangle = 2,
		mmFloatingTopicShapeRoundedRectangle = 3,
		mmFloatingTopicShapeOval = 4,
		mmFloatingTopicShapeHighlight = 5,
		mmFloatingTopicShapeImage = 6,
		mmFloatingTopicShapeHexagon = 7,
		mmFloatingTopicShapeOctagon = 8,
		mmFloatingTopicShapeCircle = 9,
		mmFloatingTopicShapeLine = 10,
		mmFloatingTopicShapeDiamond = 11,
		mmFloatingTopicShapeCapsule = 12,
		mmFloatingTopicShapeData = 13,
		mmFloatingTopicShapeDatabase = 14,
		mmFloatingTopicShapePredefinedProcess = 15,
		mmFloatingTopicShapeDocument = 16,
		MM_FLOATING_TOPIC_SHAPE_LOWER_ENUM = mmFloatingTopicShapeNone,
		MM_FLOATING_TOPIC_SHAPE_UPPER_ENUM = mmFloatingTopicShapeDocument
	}
}
