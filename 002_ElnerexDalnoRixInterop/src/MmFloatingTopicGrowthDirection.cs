/*
 * Layout directions for floating topics, numbered 1 to 12 without gaps and bounded by the range
 * members.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmFloatingTopicGrowthDirection
	{
		mmFloatingTopicGrowthDirectionMap = 1,
		mmFloatingTopicGrowthDirectionRightMap = 2,
		mmFloatingTopicGrowthDirectionTree = 3,
		mmFloatingTopicGrowthDirectionSplitTree = 4,
		mmFloatingTopicGrowthDirectionOrgChart = 5,
		mmFloatingTopicGrowthDirectionUpOrgChart = 6,
		mmFloatingTopicGrowthDirectionSplitOrgChart = 7,
		mmFloatingTopicGrowthDirectionAdaptiveMap = 8,
		mmFloatingTopicGrowthDirectionFlowchart = 9,
		mmFloatingTopicGrowthDirectionTimeline = 10,
		mmFloatingTopicGrowthDirectionVerticalTimeline = 11,
		mmFloatingTopicGrowthDirectionWhiteboard = 12,
		/// <summary>
		/// Zero is the default of the type but lies below LOWER, so an uninitialised value names no
		/// direction.
		/// </summary>
		MM_FLOATING_TOPIC_GROWTH_DIRECTION_LOWER_ENUM = mmFloatingTopicGrowthDirectionMap,
		MM_FLOATING_TOPIC_GROWTH_DIRECTION_UPPER_ENUM = mmFloatingTopicGrowthDirectionWhiteboard
	}
}
