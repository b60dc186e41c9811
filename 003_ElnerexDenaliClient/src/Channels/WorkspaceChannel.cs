using System;
using System.Xml;
using System.Xml.XPath;
using Elnerex.Denali.Client.Xml;
using Elnerex.Denali.Client.Xml.Schema;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.ChannelBase.Messaging;

namespace Elnerex.Denali.Client.Channels
{
    sealed internal class WorkspaceChannel : TransformationChannel
    {
        /// <summary>
        /// The constructor for the <see cref="WorkspaceChannel"/>.
        /// </summary>
        /// <param name="domain">The <see cref="DomainChannel"/> hosting the channel.</param>
        /// <param name="host">The <see cref="IChannelHost"/> namaging the channel lifetime.</param>
        /// <param name="continueRetrieveHost">The <see cref="IContinueRetrieveChannelHost"/> managing multi-step retrieve processing.</param>
        /// <param name="schemaCache">The <see cref="SchemaCache"/> containing the XSD schemas used by the channel.</param>
        public WorkspaceChannel(IChannelManager domain, IChannelHost host, IContinueRetrieveChannelHost continueRetrieveHost, SchemaCache schemaCache)
            : base(domain, host, continueRetrieveHost, schemaCache)
        {
            ResetModel();
        }

        #region ?? Methods ??

        /// <summary>
        /// Remember a workspace link. The caller is expected to manage the persist (new or update)
        /// of the workspace link that this remembers. The call to workspace channel will be to
        /// remember "guids" for which the links was remembered in memory.
        /// </summary>
        /// <param name="linkId">The <see cref="Guid"/> of the workspace link for this channel.</param>
        /// <param name="targetId">The <see cref="Guid"/> of the target workspace for this channel.</param>
        /// <param name="linkType">The <see cref="LinkType"/> of the workspace for which we are remembering a link.</param>
        /// <remarks>Threading: This message does not acquire the synchronization lock.</remarks>
        override public void RememberLink(Guid linkId, Guid targetId, LinkType linkType)
        {
            XmlQualifiedName model;
            XmlQualifiedName element;
            // Default and Secondary links are stored as document links and Workspace links as
            // workspace links; any other link type is refused.
            if (linkType == LinkType.Default || linkType == LinkType.Secondary)
            {
                // If a workspace of the base type, default or Secondary, create model document links
                model = XmlQNameFactory.GetXmlQualifiedName("DocumentLinks", "http://schemas.elnerex.com/DalnoRix/Application/2003");
                element = XmlQNameFactory.GetXmlQualifiedName("DocumentLink", "http://schemas.elnerex.com/DalnoRix/Application/2003");
            }
            else if (linkType == LinkType.Workspace)
            {
                // If a workspace workspace, create a model workspace links
                model = XmlQNameFactory.GetXmlQualifiedName("WorkspaceLinks", "http://schemas.elnerex.com/DalnoRix/Application/2003");
                element = XmlQNameFactory.GetXmlQualifiedName("WorkspaceLink", "http://schemas.elnerex.com/DalnoRix/Application/2003");
            }
            else
            {
                throw new ArgumentException(String.Format("{0} can not remember link of type {1}.", Type, linkType));
            }
            // The link is stored locally in the data model under this channel's root; the caller
            // must persist it.
            DataModel.NewModelObject(linkId, ObjectId, model, element);
        }

        #region ?? IsRoot / IsInheritedRoot methods ??

        /// <summary>
        /// Used to test whether a given object id refers to a root of this channel context.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/> to test.</param>
        /// <remarks>
        /// This tests only that <paramref name="id"/> refers to the "root"
        /// of this channel context. This channel context may also refer
        /// to external objects by id, for which this method will return
        /// <see langword="false"/>.
        /// </remarks>
        /// <returns>True if the given object id is a root of the channel.</returns>
        /// <remarks>Threading: This message does not acquire the synchronization lock.</remarks>
        override public bool IsRoot(Guid id)
        {
            // A root is any object the local data model knows by this id.
            return DataModel.GetModelObject(id) != null;
        }

        /// <summary>
        /// Used to test whether a given object id refers to a root, not of this channel, but of a workspace channel linked to this channel.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/> to test.</param>
        /// <remarks>
        /// This tests only that <paramref name="id"/> refers to a root
        /// in a workspace channel linked to this workspace channel.
        /// This channel context may also refer
        /// to other external objects by id, for which this method will return
        /// <see langword="false"/>.
        /// </remarks>
        /// <returns>True if the given object id is a root of an inbound DocumentReference workspace channel. </returns>
        override public bool IsInheritedRoot(Guid id)
        {
            // Unlike IsRoot, this takes the channel lock while it reads the document links.
            lock (this)
            {
                if (DataModel.HasDocumentLinkTo(id))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion

        #region ?? NewWithLink methods ??

        /// <summary>
        /// Called by the manager when a new root is created along with a link to
        /// that root in another root.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/> of the root to create.</param>
        /// <param name="linkId">The <see cref="Guid"/> of the link to create. The link is from the given parent channel to the new root.</param>
        /// <param name="linkName">The name of the link workspace.</param>
        /// <param name="domainUrl">The <see cref="String"/> containing the URL of the domain in which the parent channel is opened.</param>
        /// <param name="linkParentChannel">The <see cref="Channel"/> of the parent channel for the workspace link onto which to add the link.</param>
        /// <param name="contentWriter">
        /// The <see cref="XmlReader"/> from which to read the model root.
        /// It is up to the caller to fully manage the lifetime of this
        /// reader.
        /// </param>
        /// <param name="asyncCallback">
        /// The <see cref="AsyncCallback"/> delegate through which the manager will "wind up"
        /// the retrieve operation.
        /// </param>
        /// <param name="asyncState">
        /// An object used to identify the specific retrieve operation.
        /// </param>
        /// <returns>
        /// An <see cref="IAsyncResult"/> object representing the retrieve operation.
        /// The various Group based managers will use this object during their inner
        /// "wind up", hence it must be specialized.
        /// </returns>
        public IAsyncResult NewWithLink(Guid id, Guid linkId, string linkName, string domainUrl, Channel linkParentChannel, XmlWriter contentWriter, AsyncCallback asyncCallback, object asyncState)
        {
            // The parent channel's root id and space id are taken now, so the request refers to
            // the parent as it was when the call was made.
            NewWithLinkChannelAsyncResult newAsyncResult = new NewWithLinkChannelAsyncResult(asyncCallback, asyncState, this, id, linkId, linkParentChannel.ObjectId, linkParentChannel.Manager.SpaceId, contentWriter);

            //Issue:TRB Approved 2005-08-18 - 1132 - Speed up of liveness handling: see all references to "Issue: TRB Approved 2005-08-18 - 1132" (This code was also TRB approved)
            // moved this executive outside, to avoid spinning down to lower priority unnecessarily
            newAsyncResult.Executive = this.Manager.GetExecutive(ExecutionPriority.Fast);

            // Retrieval is entered before the request is sent, so the channel is busy before the
            // callback can arrive.
            EnterBeforeRetrieving();

            // We know what the Guid of the new root in this workspace channel,
            // but we don't know the Guid of the DocumentLink element in the
            // parent channel.
            Guid linkTargetId = id;
            // The new root id is used both as the workspace id and as the link target, so the link
            // points straight at the new root.
            newAsyncResult.Executive.BeginExecuteString(CreateSetContentWithLinkXmlString(id, linkTargetId, linkId, linkName, domainUrl, linkParentChannel), Message.DefaultAffinity, new AsyncCallback(NewExecuteWithLinkAsyncCallback), newAsyncResult);
            return newAsyncResult;
        }

        /// <summary>
        /// Called when the Transmit of the New call is complete.
        /// </summary>
        /// <param name="asyncResult">Results associated with the original asynchronous call</param>
        private void NewExecuteWithLinkAsyncCallback(IAsyncResult asyncResult)
        {
            // The operation's own async result is stored as the state of the execute call.
            NewWithLinkChannelAsyncResult request = (NewWithLinkChannelAsyncResult)(asyncResult.AsyncState);
            try
            {
                XPathDocument executeResponseMessage = Executive.EndExecute(asyncResult);
                // The server echoes the space id it allocated; retrieving starts only when that
                // echo is present.
                XPathNavigator validResultsNode = executeResponseMessage.CreateNavigator().SelectSingleNode("//m:Echo/@SId", NamespaceManager.Manager);
                if (validResultsNode != null)
                {
                    EnterRetrieving(int.Parse(validResultsNode.Value));
                }
            }
            catch (System.Net.WebException exception)
            {
                // Each handler decides whether to rethrow; if it does not, control falls through
                // to finish the operation normally.
                if (Manager.HandleWebException(this, exception, request.AsyncState, new ExecutionContext(ExecutionApi.DataModel, "New")))
                {
                    throw;
                }
            }
            catch (System.Web.Services.Protocols.SoapException exception)
            {
                if (Manager.HandleApplicationException(this, exception, request.AsyncState))
                {
                    throw;
                }
            }
            catch (Exception exception)
            {
                if (Manager.HandleFatalException(this, exception, request.AsyncState))
                {
                    throw;
                }
            }
            // Runs after success and after any failure that was handled, so the caller's callback
            // is always completed unless an exception was rethrown.
            FallThroughAsyncCallback(asyncResult);
        }

        /// <summary>
        /// Create the Xml <see cref="String"/> needed to create a new root, with a workspace link
        /// in an existing parent channel.
        /// </summary>
        /// <param name="id">The <see cref="Guid"/> of the root to create.</param>
        /// <param name="rootId">The <see cref="Guid"/> of the root that this link should link to.</param>
        /// <param name="linkId">The <see cref="Guid"/> of the link to create.</param>
        /// <param name="linkName">The name of the link workspace.</param>
        /// <param name="domainUrl">The <see cref="String"/> containing the URL of the domain in which the parent channel is opened.</param>
        /// <param name="linkParentChannel">The <see cref="Channel"/> of the link parent channel.</param>
        /// <returns>The <see cref="String"/> containing the Xml.</returns>
        private String CreateSetContentWithLinkXmlString(Guid id, Guid rootId, Guid linkId, String linkName, string domainUrl, Channel linkParentChannel)
        {
            // -- Group
            XmlStringElement jobGroup = new XmlStringElement("m:Group");

            // Assert the description
            jobGroup.Attributes.Add(XmlStringAttribute.DescriptionNewWorkspace);

            // Assert the model namespace as we will be making Set calls
            jobGroup.Attributes.Add(XmlStringAttribute.ModelNamespace);



            // -- Set (channel)
            XmlStringElement firstSetElement = new XmlStringElement("m:Set");

            // Assert the core namespace as we are in a Set call
            firstSetElement.Attributes.Add(XmlStringAttribute.CoreNamespace);

            // Add the Set to the Group
            jobGroup.Elements.Add(firstSetElement);



            // -- Root
            XmlStringElement newRootElement = new XmlStringElement("m:Root");

            // Set the Id to the root id
            newRootElement.Attributes.Add(new XmlStringAttribute("Id", Convert.ToBase64String(rootId.ToByteArray())));

            // Add the Root to the first Set
            firstSetElement.Elements.Add(new RootDeclaration(rootId).Element);


            // -- Workspace
            XmlStringElement newWorkspaceElement = new XmlStringElement("c:Workspace");

            // Set the Id to the workspace id
            newWorkspaceElement.Attributes.Add(new XmlStringAttribute("m:Id", Convert.ToBase64String(id.ToByteArray())));

            // Mark it for export
            newWorkspaceElement.Attributes.Add(XmlStringAttribute.Export);

            // Add the Workspace to the first Set
            firstSetElement.Elements.Add(newWorkspaceElement);


            // -- Name
            XmlStringElement nameElement = new XmlStringElement("c:Name");

            // Mark it for mirror
            nameElement.Attributes.Add(XmlStringAttribute.Mirror);

            // Assert that it carries the extracted name
            nameElement.Attributes.Add(XmlStringAttribute.WithExtractsNameName);

            // Add the Name to the new Workspace
            newWorkspaceElement.Elements.Add(nameElement);


            // -- nameText
            XmlStringElement nameTextElement = new XmlStringElement("c:Name", linkName);

            // Assert that the value is extractable
            nameTextElement.Attributes.Add(XmlStringAttribute.ExtractNameName);

            // Add TextValue to Name
            nameElement.Elements.Add(nameTextElement);


            // --- Access
            //Add an empty access model.
            newWorkspaceElement.Elements.Add(XmlStringElement.Access);


            // -- Set
            XmlStringElement secondSetElement = new XmlStringElement("m:Set");

            // Assert the model namespace as we are in a Set call
            secondSetElement.Attributes.Add(XmlStringAttribute.ModelNamespace);

            // Assert the core namespace as we are in a Set call
            secondSetElement.Attributes.Add(XmlStringAttribute.CoreNamespace);

            // Assert LTNum values.
            secondSetElement.Attributes.Add(new XmlStringAttribute(SIdParameterName, linkParentChannel.Manager.SpaceId.ToString()));
            // The parent's known transaction number goes with the request so the server can check
            // the change against the parent's current state.
            secondSetElement.Attributes.Add(new XmlStringAttribute(LastTNumParameterName, linkParentChannel.KnownTransactionNumber.ToString()));

            // Add the Set to the Group
            jobGroup.Elements.Add(secondSetElement);

            // -- Root
            newRootElement = new XmlStringElement("m:Root");

            // Assert the Id to the root id of the link parent channel
            newRootElement.Attributes.Add(new XmlStringAttribute("Id", Convert.ToBase64String(linkParentChannel.ObjectId.ToByteArray())));

            // Add the Root to the second Set
            secondSetElement.Elements.Add(newRootElement);


            // -- Root
            newRootElement = new XmlStringElement("m:Root");

            // Assert the Id to the id of the new root
            newRootElement.Attributes.Add(new XmlStringAttribute("Id", Convert.ToBase64String(id.ToByteArray())));

            // Assert that the SId has been allocated
            newRootElement.Attributes.Add(XmlStringAttribute.SIdAllocated);

            // Add the Root to the second Set
            secondSetElement.Elements.Add(newRootElement);


            // -- Any
            XmlStringElement newAnyElement = new XmlStringElement("m:Any");

            // Set RefOnly to reference a model root that will pass through to the recipient
            newAnyElement.Attributes.Add(XmlStringAttribute.RefOnly);

            // Set IgnoreIn to ignore any changes passed into this model root
            newAnyElement.Attributes.Add(XmlStringAttribute.IgnoreIn);

            // Set IgnoreOut to ignore any changes local to this  model root
            newAnyElement.Attributes.Add(XmlStringAttribute.IgnoreOut);

            // Set the Id to the root id
            newAnyElement.Attributes.Add(new XmlStringAttribute("m:Id", Convert.ToBase64String(linkParentChannel.ObjectId.ToByteArray())));

            // Add the Any to the second Set
            secondSetElement.Elements.Add(newAnyElement);


            // -- WorkspaceLink
            XmlStringElement newWorkspaceLinkElement = new XmlStringElement("c:WorkspaceLink");

            // Set the Id to the workspace id
            newWorkspaceLinkElement.Attributes.Add(new XmlStringAttribute("m:Id", Convert.ToBase64String(linkId.ToByteArray())));

            // Set Root to the root id 
            newWorkspaceLinkElement.Attributes.Add(new XmlStringAttribute("m:RootId", Convert.ToBase64String(linkParentChannel.ObjectId.ToByteArray())));

            // Set TargetId to the id
            newWorkspaceLinkElement.Attributes.Add(new XmlStringAttribute("m:TargetId", Convert.ToBase64String(id.ToByteArray())));

            // Assert that the SId has been allocated
            newWorkspaceLinkElement.Attributes.Add(XmlStringAttribute.TargetSIdAllocated);

            // Add the WorkspaceLink to the Any
            newAnyElement.Elements.Add(newWorkspaceLinkElement);

            // -- DomainUrl
            XmlStringElement domainUrlElement = new XmlStringElement("c:DomainUrl");
            // The domain URL is stored in the link so that the target can be found from another
            // domain.
            domainUrlElement.Elements.Add(new XmlStringElement("c:Url", domainUrl));

            // Add the DomainUrl to the WorkspaceLink
            newWorkspaceLinkElement.Elements.Add(domainUrlElement);

            // Specify new tag.
            newWorkspaceLinkElement.Elements.Add(XmlStringElement.NewElement);

            // Add CreationInfo
            newWorkspaceLinkElement.Elements.Add(XmlStringElement.CreationInfo);

            // Add the Role to the WorkspaceLink
            XmlStringElement roleElement = new XmlStringElement("c:Role");
            // For example, with user 42 the role index is "0#RolesGroup#0@42", which gives the
            // creating user the role.
            roleElement.Attributes.Add(new XmlStringAttribute("m:Index", "0#RolesGroup#0@" + Manager.CurrentUserId));
            roleElement.Attributes.Add(XmlStringAttribute.Mirror);
            roleElement.Elements.Add(XmlStringElement.RolePower);
            newWorkspaceLinkElement.Elements.Add(roleElement);


            // The group holds two sets: the first creates the new root and its workspace, the
            // second adds the link under the parent root.
            return jobGroup.ToString();
        }

        #endregion

        #endregion
        
        #region ?? Properties ??

        /// <summary>
        /// The type of this channel context.
        /// </summary>
        override public ChannelType Type
        {
            get
            {
                return ChannelType.Workspace;
            }
        }

        #endregion
    }
}
