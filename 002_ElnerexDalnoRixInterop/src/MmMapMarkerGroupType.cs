/*
 * Marker group kinds numbered 1 to 10 with no bound members; the default 0 has no name, and the
 * single-icon and single-text-label kinds are separate values from icon and text label.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmMapMarkerGroupType
	{
		mmMapMarkerGroupTypeFillColor = 1,
		mmMapMarkerGroupTypeTextColor = 2,
		mmMapMarkerGroupTypePriority = 3,
		mmMapMarkerGroupTypePercentageComplete = 4,
		mmMapMarkerGroupTypeSingleIcon = 5,
		mmMapMarkerGroupTypeIcon = 6,
		mmMapMarkerGroupTypeResource = 7,
		mmMapMarkerGroupTypeCategory = 8,
		mmMapMarkerGroupTypeTextLabel = 9,
		mmMapMarkerGroupTypeSingleTextLabel = 10,
	}
}
