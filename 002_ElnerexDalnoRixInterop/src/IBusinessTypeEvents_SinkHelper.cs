/*
 * Receives COM calls for two events and forwards each one to its delegate only when that delegate
 * is set. The event provider assigns one delegate and the connection cookie after advising the
 * helper.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    /// <summary>
    /// With no class interface generated, COM sees only the implemented event interface; FHidden
    /// marks the type hidden in type libraries.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class IBusinessTypeEvents_SinkHelper : IBusinessTypeEvents
    {
        public IBusinessTypeEvents_RefreshEventHandler m_RefreshDelegate;

        public IBusinessTypeEvents_BusinessTopicAddedEventHandler m_BusinessTopicAddedDelegate;

        public int m_dwCookie;

        public void Refresh(Document pDocument, Topic pTopic)
        {
            if (m_RefreshDelegate != null)
                m_RefreshDelegate(pDocument, pTopic);
        }

        public void BusinessTopicAdded(Document pDocument, Topic pTopic)
        {
            if (m_BusinessTopicAddedDelegate != null)
                m_BusinessTopicAddedDelegate(pDocument, pTopic);
        }

        internal IBusinessTypeEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_RefreshDelegate = null;
            m_BusinessTopicAddedDelegate = null;
        }
    }
}
