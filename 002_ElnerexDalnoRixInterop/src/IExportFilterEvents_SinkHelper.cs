/*
 * Receives export-filter callbacks through COM and passes each one to its matching delegate field;
 * a call whose delegate is null returns with its ref arguments untouched.
 */
namespace Elnerex.DalnoRix.Interop;

using System.Runtime.InteropServices;

/// <summary>
/// ClassInterfaceType.None means no class interface is generated, so COM clients see only the
/// interfaces it implements; FHidden keeps the type out of type library browsing.
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class IExportFilterEvents_SinkHelper : IExportFilterEvents
{
	public IExportFilterEvents_ExportEventHandler m_ExportDelegate;

	public IExportFilterEvents_GetIconEventHandler m_GetIconDelegate;

	public IExportFilterEvents_HasTopicOptionsModeEventHandler m_HasTopicOptionsModeDelegate;

	public IExportFilterEvents_InvokeTopicOptionsModeEventHandler m_InvokeTopicOptionsModeDelegate;

	public int m_dwCookie;

	public void Export(Document poDoc, string Filename, ref bool pbSuccess)
	{
		if (this.m_ExportDelegate != null)
		{
			this.m_ExportDelegate(poDoc, Filename, out pbSuccess);
		}
	}

	public void GetIcon(ref string pbstrFileName)
	{
		if (this.m_GetIconDelegate != null)
		{
			// The out argument aliases pbstrFileName, so the string the handler assigns is what
			// reaches the COM caller.
			this.m_GetIconDelegate(out pbstrFileName);
		}
	}

	public void HasTopicOptionsMode(ref bool pfHasTopicOptionsMode)
	{
		if (this.m_HasTopicOptionsModeDelegate != null)
		{
			this.m_HasTopicOptionsModeDelegate(out pfHasTopicOptionsMode);
		}
	}

	public void InvokeTopicOptionsMode()
	{
		if (this.m_InvokeTopicOptionsModeDelegate != null)
		{
			this.m_InvokeTopicOptionsModeDelegate();
		}
	}

	internal IExportFilterEvents_SinkHelper()
	{
		this.m_dwCookie = 0;
		this.m_ExportDelegate = null;
		this.m_GetIconDelegate = null;
		this.m_HasTopicOptionsModeDelegate = null;
		this.m_InvokeTopicOptionsModeDelegate = null;
	}
}
