/*
 * Delegate whose signature mirrors ITopicFinderEvents.TopicFound, hidden from COM.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
	[ComVisible(false)]
	public delegate void ITopicFinderEvents_TopicFoundEventHandler(
		[MarshalAs(UnmanagedType.Interface)][In] Topic pTopic);
}
