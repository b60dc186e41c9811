/*
 * A profile channel built on the transformation channel base. It can register itself as its space
 * manager's profile channel. It records workspace and profile links as child model objects under
 * its own object. It treats any object present in its data model as a root, and it refuses
 * inherited-access queries.
 */
namespace Elnerex.Denali.Client.Channels
{
	using System;
	using Elnerex.Denali.Client.ChannelBase;
	using Elnerex.Denali.Client.Xml;
	using Elnerex.Denali.Client.Xml.Schema;

	internal class ProfileChannel : TransformationChannel
	{
        public ProfileChannel(SpaceManager domain, IChannelHost host, IContinueRetrieveChannelHost continueRetrieveHost, SchemaCache schemaCache, 
            bool setAsProfile) : base(domain, host, continueRetrieveHost, schemaCache)
		{
            // Only when the caller asks for it does this instance replace whatever profile channel
            // the domain held before.
            if (setAsProfile)
            {
                domain.ProfileChannel = this;
            }
        }

		/// <summary>
		/// Each link becomes a new model object whose id is the link id and whose parent is this
		/// channel's ObjectId. Workspace links go into the WorkspaceLinks property as WorkspaceLink
		/// elements, and profile links into ProfileLinks as ProfileLink. Any other LinkType throws
		/// ArgumentException.
		/// </summary>
		public override void RememberLink(Guid linkId, Guid targetId, LinkType linkType)
		{
			if (linkType == LinkType.Workspace)
			{
                DataModel.NewModelObject(linkId, ObjectId, XmlQNameFactory.GetXmlQualifiedName("WorkspaceLinks", "http://schemas.elnerex.com/DalnoRix/Application/2003"),
			                         XmlQNameFactory.GetXmlQualifiedName("WorkspaceLink", "http://schemas.elnerex.com/DalnoRix/Application/2003"));
				return;
			}

			if (linkType == LinkType.Profile)
			{
				DataModel.NewModelObject(linkId, ObjectId, XmlQNameFactory.GetXmlQualifiedName("ProfileLinks", "http://schemas.elnerex.com/DalnoRix/Application/2003"),
			                         XmlQNameFactory.GetXmlQualifiedName("ProfileLink", "http://schemas.elnerex.com/DalnoRix/Application/2003"));
				return;
			}
			throw new ArgumentException(string.Format("{0} can not remember link of type {1}.", Type, linkType));
		}

        /// <summary>
        /// Returns true for any id the data model resolves, whatever its depth in the model.
        /// </summary>
        public override bool IsRoot(Guid id)
        {
            return (DataModel.GetModelObject(id) != null);
        }

        /// <summary>
        /// Always throws, so callers must not ask a profile channel for inherited roots.
        /// </summary>
        public override bool IsInheritedRoot(Guid id)
        {
            throw new InvalidOperationException(string.Format("Access cannot be inherited from {0}.", Type));
        }

        public override ChannelType Type
        {
            get
            {
                return ChannelType.Profile;
            }
        }
	}
}
