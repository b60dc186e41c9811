/*
 * A horizontal (0) or vertical (1) flip, with both inside the bounds.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFlip
	{
		MmFlipHorizontal = 0,
		MmFlipVertical = 1,
		MM_FLIP_ORIENTATION_LOWER_ENUM = MmFlipHorizontal,
		MM_FLIP_ORIENTATION_UPPER_ENUM = MmFlipVertical
	}
}
