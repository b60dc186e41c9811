namespace Elnerex.Denali.Client.Channels
{
	using System;
	using Elnerex.Denali.Client.ChannelBase;
	using Elnerex.Denali.Client.Xml.Schema;

	/// <summary>
	/// A channel on a secondary document of a workspace (one that is not a map).
	/// </summary>
	internal sealed class SecondaryChannel : TransformationChannel
	{
		public SecondaryChannel(IChannelManager manager, IChannelHost host, IContinueRetrieveChannelHost continueRetrieveHost, SchemaCache schemaCache)
			: base(manager, host, continueRetrieveHost, schemaCache)
		{
		}

		public override bool IsRoot(Guid id)
		{
			return DataModel.GetModelObject(id) != null;
		}

		public override bool IsInheritedRoot(Guid id)
		{
			throw new InvalidOperationException(string.Format("Access cannot be inherited from {0}.", Type));
		}

		public override ChannelType Type
		{
			get { return ChannelType.Secondary; }
		}
	}
}
