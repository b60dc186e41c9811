/*
 * Forwards the parameterless Selected call from COM to its delegate when one is set; m_dwCookie
 * keeps the connection cookie for Unadvise.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    /// <summary>
    /// Only the event interface is exposed to COM, and the type is hidden in type libraries.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FHidden)]
    public sealed class ICustomResourcesEvents_SinkHelper : ICustomResourcesEvents
    {
        public ICustomResourcesEvents_SelectedEventHandler m_SelectedDelegate;

        public int m_dwCookie;

        public void Selected()
        {
            if (m_SelectedDelegate != null)
                m_SelectedDelegate();
        }

        internal ICustomResourcesEvents_SinkHelper()
        {
            m_dwCookie = 0;
            m_SelectedDelegate = null;
        }
    }
}
