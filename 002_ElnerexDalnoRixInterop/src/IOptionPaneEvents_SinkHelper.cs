/*
 * Receives option pane event calls from the COM source, each carrying the sending OptionPane, and
 * forwards them to the matching delegate field when it is set. Unset fields make the call a no-op.
 * The provider sets one field and the cookie per instance.
 */
using System.Runtime.InteropServices;
namespace Elnerex.DalnoRix.Interop
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class IOptionPaneEvents_SinkHelper : IOptionPaneEvents
	{
		public IOptionPaneEvents_SubmitEventHandler m_SubmitDelegate;

		public IOptionPaneEvents_CancelEventHandler m_CancelDelegate;

		public IOptionPaneEvents_InitializeDataEventHandler m_InitializeDataDelegate;

		public IOptionPaneEvents_ValidateDataEventHandler m_ValidateDataDelegate;

		public int m_dwCookie;

		public void Submit(OptionPane Sender)
		{
			if (m_SubmitDelegate != null)
			{
				m_SubmitDelegate(Sender);
			}
		}

		public void Cancel(OptionPane Sender)
		{
			if (m_CancelDelegate != null)
			{
				m_CancelDelegate(Sender);
			}
		}

		public void InitializeData(OptionPane Sender)
		{
			if (m_InitializeDataDelegate != null)
			{
				m_InitializeDataDelegate(Sender);
			}
		}

		public void ValidateData(OptionPane Sender, ref bool Cancel)
		{
			if (m_ValidateDataDelegate != null)
			{
				// Cancel is handed over as an out argument, so the handler must assign it and that
				// value returns to the caller. With no handler, Cancel stays as passed.
				m_ValidateDataDelegate(Sender, out Cancel);
			}
		}

		internal IOptionPaneEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_SubmitDelegate = null;
			m_CancelDelegate = null;
			m_InitializeDataDelegate = null;
			m_ValidateDataDelegate = null;
		}
	}
}
