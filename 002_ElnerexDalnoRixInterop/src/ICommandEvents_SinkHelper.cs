/*
 * Receives command event calls from the COM source and forwards each one to its delegate field
 * only when that field is set. A call with no handler stored is ignored.
 */
using System.Runtime.InteropServices;
namespace Elnerex.DalnoRix.Interop
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ICommandEvents_SinkHelper : ICommandEvents
	{
		public ICommandEvents_ClickEventHandler m_ClickDelegate;

		public ICommandEvents_UpdateStateEventHandler m_UpdateStateDelegate;

		public ICommandEvents_UpdateCommandEventHandler m_UpdateCommandDelegate;

		public int m_dwCookie;

		public void Click()
		{
			if (m_ClickDelegate != null)
			{
				m_ClickDelegate();
			}
		}

		/// <summary>
		/// Enabled and Checked are passed by reference, so values the handler assigns go back to
		/// the COM caller.
		/// </summary>
		public void UpdateState(ref bool Enabled, ref bool Checked)
		{
			if (m_UpdateStateDelegate != null)
			{
				m_UpdateStateDelegate(ref Enabled, ref Checked);
			}
		}

		public void UpdateCommand()
		{
			if (m_UpdateCommandDelegate != null)
			{
				m_UpdateCommandDelegate();
			}
		}

		internal ICommandEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_ClickDelegate = null;
			m_UpdateStateDelegate = null;
			m_UpdateCommandDelegate = null;
		}
	}
}
