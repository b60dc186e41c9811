/*
 * Receives custom MDI window event calls and forwards each one to its delegate field when that
 * field is set. A call arriving at an unset field does nothing. The cookie field holds the Advise
 * registration value for this sink.
 */
using System.Runtime.InteropServices;
namespace Elnerex.DalnoRix.Interop
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ICustomMdiWindowEvents_SinkHelper : ICustomMdiWindowEvents
	{
		public ICustomMdiWindowEvents_BeforeActivateEventHandler m_BeforeActivateDelegate;

		public ICustomMdiWindowEvents_AfterActivateEventHandler m_AfterActivateDelegate;

		public ICustomMdiWindowEvents_BeforeCloseEventHandler m_BeforeCloseDelegate;

		public int m_dwCookie;

		public void BeforeActivate(bool bActivate)
		{
			if (m_BeforeActivateDelegate != null)
			{
				m_BeforeActivateDelegate(bActivate);
			}
		}

		public void AfterActivate(bool bActivate)
		{
			if (m_AfterActivateDelegate != null)
			{
				m_AfterActivateDelegate(bActivate);
			}
		}

		public void BeforeClose(ref bool bCancel)
		{
			if (m_BeforeCloseDelegate != null)
			{
				// The handler gets bCancel as an out argument, so it must assign it, and that
				// value replaces what the caller passed. With no handler, the caller's value stays
				// as passed.
				m_BeforeCloseDelegate(out bCancel);
			}
		}

		internal ICustomMdiWindowEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_BeforeActivateDelegate = null;
			m_AfterActivateDelegate = null;
			m_BeforeCloseDelegate = null;
		}
	}
}
