using System;
using System.Xml;
using Elnerex.Denali.Client.ChannelBase;
using Elnerex.Denali.Client.Xml.Schema;

namespace Elnerex.Denali.Client.ContextBase
{
    /// <summary>
    /// A link keeps its target map, that map's space, and whether access is inherited. The target
    /// fields can be changed after construction; the inheritance flag cannot.
    /// </summary>
    internal class ModelLink : ModelObject
    {
        /// <summary>Access Inherit mode indicator</summary>
        private bool _isAccessInherited;
        /// <summary>Guid of the target map</summary>
        private Guid _targetId;
        /// <summary>Space Id of the target map</summary>
        private int _targetSpaceId;

        /// <summary>
        /// Metadata Constructor. Will load object with passed metadata.
        /// </summary>
        /// <param name="id">id for this link</param>
        /// <param name="parent">parent for this link</param>
        /// <param name="handle"><em>Handle</em> of this link</param>
        /// <param name="targetId">targetId for this link.</param>
        /// <param name="targetSpaceId">space which to find targetId</param>
        /// <param name="isAccessInherited">
        /// Determines whether Access for the new DalnoRix Server object should
        /// be inherited from the opening map’s MAC.
        /// </param>
        public ModelLink(Guid id, ModelObject parent, ChannelHandle handle, Guid targetId, int targetSpaceId, bool isAccessInherited, XmlQualifiedName complexTypeName, SchemaCache schemaCache)
            : base(id, parent, handle, complexTypeName, schemaCache)
        {
            _targetId = targetId;
            _targetSpaceId = targetSpaceId;
            // The base constructor runs first, so the creation log line is written before these
            // target fields are set.
            _isAccessInherited = isAccessInherited;
        }

        /// <summary>
        /// Retrieves targetId
        /// </summary>
        public Guid TargetId
        {
            get
            {
                return _targetId;
            }
            set
            {
                _targetId = value;
            }
        }

        /// <summary>
        /// Get/Set the TargetSpaceId of this link.
        /// </summary>
        public int TargetSpaceId
        {
            get
            {
                return _targetSpaceId;
            }
            set
            {
                _targetSpaceId = value;
            }
        }

        /// <summary>
        /// Retrieves whether Access for the new DalnoRix Server object should
        /// be inherited from the opening map’s MAC.
        /// </summary>
        public bool IsAccessInherited
        {
            get
            {
                return _isAccessInherited;
            }
        }
    }
}
