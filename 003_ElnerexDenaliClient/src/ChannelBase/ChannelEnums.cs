namespace Elnerex.Denali.Client.ChannelBase
{
	/// <summary>
	/// What a channel operation or a transformation context is doing.
	/// </summary>
	public enum ChannelMode
	{
		Open,
		New,
		Import,
		Replace,
		Execute,
		Echo,
		ContinueRetrieve,
		InitFromCache,
		Static,
		ExportForD2,
		ImportForWebClient,
		StripDenaliOnlyProperties,
		ReorderSchema
	}

	/// <summary>
	/// Why a channel stopped being active.
	/// </summary>
	public enum ChannelDeactivateReason
	{
		Deactivate,
		Close,
		CloseByDelete
	}

	/// <summary>
	/// Why a channel was closed.
	/// </summary>
	public enum ChannelCloseReason
	{
		Close,
		Delete
	}

	/// <summary>
	/// The kind of object a link in a workspace or profile points to.
	/// </summary>
	public enum LinkType
	{
		Default,
		/// <summary>A map is linked like any default document.</summary>
		Map = Default,
		Secondary,
		Workspace,
		Profile
	}
}

namespace Elnerex.Denali.Client
{
	/// <summary>
	/// How hard a Domain or channel is stopped.
	/// </summary>
	public enum StopUrgency
	{
		Default,
		Immediate
	}

	/// <summary>
	/// The server service a response came from.
	/// </summary>
	public enum Service
	{
		DataModel,
		Management,
		SystemInformation
	}

	/// <summary>
	/// The operation a response answered.
	/// </summary>
	public enum Operation
	{
		Execute,
		Retrieve,
		Other
	}
}
