/*
 * Tabs on top (1) or at the bottom (2), bounded; zero has no name.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMdiTabPlacement
	{
		mmMdiTabPlacementTop = 1,
		mmMdiTabPlacementBottom = 2,
		MM_MDI_TAB_PLACEMENT_LOWER_ENUM = mmMdiTabPlacementTop,
		MM_MDI_TAB_PLACEMENT_UPPER_ENUM = mmMdiTabPlacementBottom
	}
}
