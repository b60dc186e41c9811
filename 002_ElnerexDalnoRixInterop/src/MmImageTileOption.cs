/*
 * Seven image placement options numbered 1 to 7 and bounded at both ends; zero has no name.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmImageTileOption
	{
		mmMmImageTileCenter = 1,
		mmMmImageTileStretchFit = 2,
		mmMmImageTileNoFlip = 3,
		mmMmImageTileFlipX = 4,
		mmMmImageTileFlipY = 5,
		mmMmImageTileFlipXY = 6,
		mmMmImageTileWatermark = 7,
		MM_IMAGE_TILE_OPTION_LOWER_ENUM = mmMmImageTileCenter,
		MM_IMAGE_TILE_OPTION_UPPER_ENUM = mmMmImageTileWatermark
	}
}
