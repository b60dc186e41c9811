/*
 * Acts as the COM event sink for import-filter callbacks: each interface method forwards its
 * arguments to the delegate field of the same name when that field is set, and otherwise returns
 * without touching any ref argument.
 */
namespace Elnerex.DalnoRix.Interop;

using System.Runtime.InteropServices;

[TypeLibType(TypeLibTypeFlags.FHidden)]
[ClassInterface(ClassInterfaceType.None)]
public sealed class IImportFilterEvents_SinkHelper : IImportFilterEvents
{
	public IImportFilterEvents_ImportEventHandler m_ImportDelegate;

	public IImportFilterEvents_GetIconEventHandler m_GetIconDelegate;

	public IImportFilterEvents_HasTopicOptionsModeEventHandler m_HasTopicOptionsModeDelegate;

	public IImportFilterEvents_InvokeTopicOptionsModeEventHandler m_InvokeTopicOptionsModeDelegate;

	public IImportFilterEvents_ImportToFileEventHandler m_ImportToFileDelegate;

	/// <summary>
	/// Set by the provider from the Advise result so the matching remove can pass it to Unadvise; 0
	/// until then.
	/// </summary>
	public int m_dwCookie;

	public void Import(string Filename, ref bool pbSuccess)
	{
		if (this.m_ImportDelegate != null)
		{
			// pbSuccess is passed on as out, so the handler must assign it, and its value is what
			// the COM caller receives.
			this.m_ImportDelegate(Filename, out pbSuccess);
		}
	}

	public void GetIcon(ref string pbstrFileName)
	{
		if (this.m_GetIconDelegate != null)
		{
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

	public void ImportToFile(string Filename, string OutputFile, ref bool pbSuccess)
	{
		if (this.m_ImportToFileDelegate != null)
		{
			this.m_ImportToFileDelegate(Filename, OutputFile, out pbSuccess);
		}
	}

	/// <summary>
	/// Internal, so only this assembly creates sinks; the assignments restate the field defaults.
	/// </summary>
	internal IImportFilterEvents_SinkHelper()
	{
		this.m_dwCookie = 0;
		this.m_ImportDelegate = null;
		this.m_GetIconDelegate = null;
		this.m_HasTopicOptionsModeDelegate = null;
		this.m_InvokeTopicOptionsModeDelegate = null;
		this.m_ImportToFileDelegate = null;
	}
}
