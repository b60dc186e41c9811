/*
 * Receives link manager event calls from the COM source and passes the document, topic and link or
 * attachment, or the URL, to the matching delegate field when it is set. Each instance carries one
 * handler and the cookie from its Advise registration.
 */
using System.Runtime.InteropServices;
namespace Elnerex.DalnoRix.Interop
{
	[TypeLibType(TypeLibTypeFlags.FHidden)]
	[ClassInterface(ClassInterfaceType.None)]
	public sealed class ILinkManagerEvents_SinkHelper : ILinkManagerEvents
	{
		public ILinkManagerEvents_BeforeHyperlinkOpenedEventHandler m_BeforeHyperlinkOpenedDelegate;

		public ILinkManagerEvents_BeforeAttachmentOpenedEventHandler m_BeforeAttachmentOpenedDelegate;

		public ILinkManagerEvents_BeforeUrlOpenedEventHandler m_BeforeUrlOpenedDelegate;

		public int m_dwCookie;

		public void BeforeHyperlinkOpened(Document Document, Topic Topic, Hyperlink Link, ref bool Cancel)
		{
			if (m_BeforeHyperlinkOpenedDelegate != null)
			{
				// Cancel is passed by reference, so a handler can set it and the COM caller sees
				// the new value. With no handler it stays as passed.
				m_BeforeHyperlinkOpenedDelegate(Document, Topic, Link, ref Cancel);
			}
		}

		public void BeforeAttachmentOpened(Document Document, Topic Topic, Attachment Attachment, ref bool Cancel)
		{
			if (m_BeforeAttachmentOpenedDelegate != null)
			{
				m_BeforeAttachmentOpenedDelegate(Document, Topic, Attachment, ref Cancel);
			}
		}

		public void BeforeUrlOpened(string URL, ref bool Cancel)
		{
			if (m_BeforeUrlOpenedDelegate != null)
			{
				// The URL string is passed through unchanged, including null.
				m_BeforeUrlOpenedDelegate(URL, ref Cancel);
			}
		}

		internal ILinkManagerEvents_SinkHelper()
		{
			m_dwCookie = 0;
			m_BeforeHyperlinkOpenedDelegate = null;
			m_BeforeAttachmentOpenedDelegate = null;
			m_BeforeUrlOpenedDelegate = null;
		}
	}
}
