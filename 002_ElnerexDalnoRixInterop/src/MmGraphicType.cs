/*
 * Image formats 0 to 4, with bitmap as the default and bounds over all five.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmGraphicType
	{
		mmGraphicTypeBmp = 0,
		mmGraphicTypeJpeg = 1,
		mmGraphicTypeGif = 2,
		mmGraphicTypePng = 3,
		mmGraphicTypeEmf = 4,
		MM_GRAPHIC_TYPE_LOWER_ENUM = mmGraphicTypeBmp,
		MM_GRAPHIC_TYPE_UPPER_ENUM = mmGraphicTypeEmf,
	}
}
