/*
 * Forwards visibility-change calls from the COM source to whichever of its two delegates the
 * provider set, skipping any call whose delegate is null.
 */
namespace Elnerex.DalnoRix.Interop;

using System.Runtime.InteropServices;

[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IDocumentBarEvents_SinkHelper : IDocumentBarEvents
{
	public IDocumentBarEvents_BeforeVisibilityChangedEventHandler m_BeforeVisibilityChangedDelegate;

	public IDocumentBarEvents_AfterVisibilityChangedEventHandler m_AfterVisibilityChangedDelegate;

	public int m_dwCookie;

	public void BeforeVisibilityChanged(bool fVisible, ref bool fCancel)
	{
		if (this.m_BeforeVisibilityChangedDelegate != null)
		{
			// The delegate takes fCancel as out and must assign it; that value goes back to the
			// caller, while with no delegate fCancel keeps the caller's value.
			this.m_BeforeVisibilityChangedDelegate(fVisible, out fCancel);
		}
	}

	public void AfterVisibilityChanged(bool fVisible)
	{
		if (this.m_AfterVisibilityChangedDelegate != null)
		{
			this.m_AfterVisibilityChangedDelegate(fVisible);
		}
	}

	internal IDocumentBarEvents_SinkHelper()
	{
		this.m_dwCookie = 0;
		this.m_BeforeVisibilityChangedDelegate = null;
		this.m_AfterVisibilityChangedDelegate = null;
	}
}
