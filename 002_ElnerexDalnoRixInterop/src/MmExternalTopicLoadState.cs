/*
 * Three load states numbered 1 to 3, in the order not loaded, loading, loaded; the default 0 lies
 * outside the bounds.
 */
namespace Elnerex.DalnoRix.Interop
{
	public enum MmExternalTopicLoadState
	{
		mmExternalTopicLoadStateNotLoaded = 1,
		mmExternalTopicLoadStateLoading = 2,
		mmExternalTopicLoadStateLoaded = 3,

		MM_EXTERNAL_TOPIC_LOAD_STATE_LOWER_ENUM = mmExternalTopicLoadStateNotLoaded,
		MM_EXTERNAL_TOPIC_LOAD_STATE_UPPER_ENUM = mmExternalTopicLoadStateLoaded
	}
}
