/*
 * Gives the transformation side helper calls over a channel's data model and binary cache, with
 * objects addressed by ids written as Base64 strings of a Guid's 16 bytes. The model queries
 * decode the id, fetch the object through DataModel (which asks the channel each time) and pass
 * the schema path on to that object. The binary helpers take content from an XPath node or from a
 * file named by an ExternalBinaryLocation attribute. They hash it, store it in the manager's cache
 * host and record which root object uses the hash. The channel modes given at construction gate
 * caching: with InitFromCache present, nothing is hashed or stored and empty hashes come back.
 */
namespace Elnerex.Denali.Client.ContextBase
{
    using System;
    using System.Collections.Generic;
    using Elnerex.Denali.Client.ChannelBase;
    using Elnerex.IO.Hash;
    using System.IO;
    using Elnerex.Denali.Client.Xml;
    using System.Text;
    using Elnerex.Denali.Client.Xml.Schema;
    using System.Xml.XPath;
    using System.Diagnostics;

    public abstract class Context : IDisposable
    {
        /// <summary>
        /// Channel whose object id, data model, manager and hash bookkeeping most helpers use; set
        /// once in the constructor and never replaced.
        /// </summary>
        TransformationChannel _channel;
        /// <summary>
        /// Kept exactly as given, possibly null; SessionContextKey turns null into an empty string.
        /// </summary>
        String _sessionContextKeyString;
        /// <summary>
        /// True exactly when a non-null session key was supplied; the two-argument constructor
        /// leaves it false.
        /// </summary>
        bool _isInSessionContext;
        /// <summary>
        /// Copy of the modes array, so later changes to the caller's array do not reach it; the
        /// Modes property hands out this list itself.
        /// </summary>
        List<ChannelMode> _modes;

        /// <summary>
        /// A null modes array throws here, because the List constructor needs a collection to copy.
        /// </summary>
        internal Context( TransformationChannel channel, ChannelMode [] modes )
        {
            _channel = channel;
            _modes = new List<ChannelMode>( modes );
        }

        internal Context( TransformationChannel channel, ChannelMode [] modes, String sessionContextKeyString )
            : this( channel, modes )
        {
            // Only null is tested, so an empty key string still puts the context in a session.
            _sessionContextKeyString = sessionContextKeyString;
            _isInSessionContext = ( sessionContextKeyString != null );
        }

        /// <summary>
        /// Releases nothing, including the channel it was given.
        /// </summary>
        public void Dispose(  )
        {
        }


        /// <summary>
        /// Returns a fresh id in the same Base64 form the other helpers decode: 16 bytes always
        /// encode to 24 characters ending in "==".
        /// </summary>
        public String NewGuid( )
        {
            return Convert.ToBase64String( Guid.NewGuid( ).ToByteArray( ) );
        }


        /// <summary>
        /// Input that is not Base64 throws FormatException, and input that does not decode to
        /// exactly 16 bytes throws ArgumentException from the Guid constructor, before the model is
        /// asked.
        /// </summary>
        public bool ObjectExists( String base64Guid )
        {
            Guid id = new Guid( Convert.FromBase64String( base64Guid ) );
            return ( DataModel.GetModelObject( id ) != null );
        }


        /// <summary>
        /// An id with no object gives false, since the is test on null fails.
        /// </summary>
        public bool IsLink( String base64Guid )
        {
            Guid id = new Guid( Convert.FromBase64String( base64Guid ) );
            ModelObject modelObject = DataModel.GetModelObject( id );
            return modelObject is ModelLink;
        }


        /// <summary>
        /// Logs the condition as an error tagged with the channel handle and always returns true.
        /// </summary>
        public bool IgnorableCondition( String condition )
        {
            DenaliApplication.LogWriter.Log( LogLevel.LogError, "XSLT", ( ) => LogFormatter.LogWithDescription( LogLevel.LogError, condition, "XSLT", Channel.Handle + ": Ignorable Condition" ) );
            return true;
        }

        /// <summary>
        /// Returns the cache hash for one binary property of an object, reading only the iterator's
        /// first node. If neither inline text nor an external file yields bytes, the empty array is
        /// hashed. Under InitFromCache the empty string is returned. Any failure while hashing or
        /// caching also gives the empty string.
        /// </summary>
        public string CacheBinary( string base64Guid, string path, XPathNodeIterator binaryIterator )
        {
            // IMPORTANT!!! -- When ExternalBinaryLocation is non-empty, Value is
            // set by Convert.ToBase64String(), so XPath iterators will return
            // invalid stuff.

            byte[] bytes = new byte[0];
            CacheAvailability cacheAvailability = CacheAvailability.Unknown;
            Guid id = new Guid( Convert.FromBase64String( base64Guid ) );
            // The object must exist: its availability for this path decides whether the bytes are
            // stored and whether they count as local or global.
            ModelObject modelObject = DataModel.GetModelObject( id );
            cacheAvailability = modelObject.GetCacheAvailability( path );

            // A null or empty iterator leaves bytes empty, so the hash of zero bytes is cached.
            if( binaryIterator != null && binaryIterator.MoveNext( ) )
            {
                // Inline Base64 text takes precedence; an empty value means the content lives in
                // the file named on the parent element.
                if( !string.IsNullOrEmpty( binaryIterator.Current.Value ) )
                {
                    bytes = Convert.FromBase64String( binaryIterator.Current.Value );
                }
                else
                {
                    // The attribute sits on the parent of the current node and is resolved with
                    // the shared namespace manager.
                    XPathNavigator attribute = binaryIterator.Current.SelectSingleNode( "../@ExternalBinaryLocation", NamespaceManager.Manager );
                    if( attribute != null )
                    {
                        if( !string.IsNullOrEmpty( attribute.Value ) )
                        {
                            try
                            {
                                // The file length sizes the buffer first; ReadWrite sharing lets
                                // the file be read while another handle has it open for writing.
                                int length = ( int )( new FileInfo( attribute.Value ) ).Length;
                                bytes = new byte[length];
                                using( FileStream stream = File.Open( attribute.Value, FileMode.Open, FileAccess.Read, System.IO.FileShare.ReadWrite ) )
                                {
                                    stream.Read( bytes, 0, length );
                                }
                            }
                            catch (System.IO.IOException)
                            {
                                // leave bytes empty.
                                bytes = new byte[0];
                                // ignore errors
                            }
                        }
                    }
                }
            }

            String hash;
            // Under InitFromCache the content is still read above but is neither hashed nor marked
            // on the channel.
            if( Modes.Contains( ChannelMode.InitFromCache ) )
            {
                hash = String.Empty;
            }
            else
            {
                try
                {
                    // Any exception from hashing or the cache host is swallowed and reported as an
                    // empty hash.
                    hash = CacheBinary( bytes, cacheAvailability );
                }
                catch
                {
                    hash = String.Empty;
                }

                if( !Modes.Contains( ChannelMode.InitFromCache ) )
                {
                    // The hash is marked even when it is the empty string from a failed attempt.
                    Channel.MarkHashUsed( hash );
                }
            }

            return hash;
        }

        /// <summary>
        /// Returns cached content as Base64 straight from the cache host without a HasBinary check,
        /// or an empty string when the channel has no manager.
        /// </summary>
        public string GetBinary( string hash )
        {
            byte[] bytes;
            if( Channel.Manager != null )
            {
                Channel.Manager.LogWriter.Log( LogLevel.LogDebug, "Cache", ( ) => LogFormatter.LogWithDescription( LogLevel.LogDebug, "Using cached binary " + hash, "Cache", Channel.Handle + ": Using cached binary " + hash ) );
                bytes = Channel.Manager.CacheHost.GetBinary( hash );
                return Convert.ToBase64String( bytes );
            }
            return String.Empty;
        }

        /// <summary>
        /// Prefers content found in the document over the cache. It uses the parent's
        /// ExternalBinaryLocation file when set, otherwise the node's inline Base64. The cache is
        /// consulted only for a null or empty iterator. The result is always Base64, empty when
        /// nothing is found.
        /// </summary>
        public string GetBinary( string hash, XPathNodeIterator binaryIterator )
        {
            byte[] bytes;
            if( Channel.Manager != null )
            {
                Channel.Manager.LogWriter.Log( LogLevel.LogDebug, "Cache", ( ) => LogFormatter.LogWithDescription( LogLevel.LogDebug, "Using cached binary " + hash, "Cache", Channel.Handle + ": Using cached binary " + hash ) );
            }

            bytes = new byte[0];
            if( binaryIterator != null && binaryIterator.MoveNext( ) )
            {
                XPathNavigator attribute = binaryIterator.Current.SelectSingleNode( "../@ExternalBinaryLocation", NamespaceManager.Manager );
                // A missing attribute and an empty one are treated alike and fall through to the
                // inline value.
                String location = ( attribute != null ) ? attribute.Value : null;
                if( !string.IsNullOrEmpty( location ) )
                {
                    try
                    {
                        int length = ( int )( new FileInfo( location ) ).Length;
                        bytes = new byte[length];
                        using( FileStream stream = File.Open( location, FileMode.Open, FileAccess.Read, System.IO.FileShare.ReadWrite ) )
                        {
                            stream.Read( bytes, 0, length );
                        }
                    }
                    catch (System.IO.IOException)
                    {
                        // expected and fatal: we won't try to read a file again and won't have binary to display
                    }
                }
                else
                {
                    // The inline value must be valid Base64; a malformed one throws
                    // FormatException out of this method.
                    bytes = Convert.FromBase64String( binaryIterator.Current.Value );
                }
            }
            else
            {
                // Checking HasBinary first makes an unknown hash, or a missing manager, give an
                // empty result.
                if( Channel.Manager != null && Channel.Manager.CacheHost.HasBinary( hash ) )
                {
                    bytes = Channel.Manager.CacheHost.GetBinary( hash );
                }
            }
            return Convert.ToBase64String( bytes );
        }

        /// <summary>
        /// Hashes the bytes with EuHash and writes the digest as uppercase hex with no separators,
        /// e.g. the bytes 0x0A 0xFF become "0A-FF" from BitConverter and then "0AFF". The hash is
        /// returned whether or not anything is stored.
        /// </summary>
        private string CacheBinary(byte[] binary, CacheAvailability cacheAvailability)
        {
            IHashProvider hashProvider = new EuHash();
            byte[] hash = hashProvider.ComputeHash(binary);
            String hashString = BitConverter.ToString(hash).Replace("-", String.Empty);

            if (Channel.Manager != null)
            {
                LogEntryFormatterCallback logPredicate = null;
                string logMessage = null;
                // With Unknown availability nothing is stored or associated and no message is
                // logged; the caller still gets the hash.
                if (cacheAvailability != CacheAvailability.Unknown)
                {
                    // Content already cached under the same hash is not rewritten and produces no
                    // log message, but the root association below still runs.
                    if( !Channel.Manager.CacheHost.HasBinary( hashString ) )
                    {
                        Channel.Manager.CacheHost.SetBinary(hashString, binary);
                        logMessage = "Caching new binary " + hashString;

                        if (cacheAvailability == CacheAvailability.Global)
                        {
                            // Only newly stored content with global availability is registered
                            // with the manager as global.
                            Channel.Manager.AddGlobalHash(hashString);
                            logMessage = logMessage + " (globally available)";
                        }
                    }

                    // Runs for both new and already cached content, so every root object that uses
                    // a shared binary is recorded.
                    AssociateHashWithRootId(hashString, cacheAvailability);
                }

                if (logMessage != null)
                {
                    Channel.Manager.LogWriter.Log(LogLevel.LogDebug, "Cache",
                            logPredicate ?? (logPredicate = () => LogFormatter.LogWithType( LogLevel.LogDebug, logMessage, "Cache" )));
                }
            }
            return hashString;
        }

        /// <summary>
        /// Caches the first node's outer XML with local availability and returns its hash. It
        /// returns an empty string under InitFromCache or when there is no node. Unlike the binary
        /// helper, exceptions propagate and the hash is not marked used on the channel.
        /// </summary>
        public string CacheXmlFragment( XPathNodeIterator iterator )
        {
            if( !Modes.Contains( ChannelMode.InitFromCache ) && iterator != null && iterator.MoveNext( ) )
            {
                CacheAvailability cacheAvailability = CacheAvailability.Local;
                // UTF-16 gives two bytes per code unit, so "<a/>" becomes 8 bytes.
                byte [] bytes = Encoding.Unicode.GetBytes( iterator.Current.OuterXml );
                return CacheBinary( bytes, cacheAvailability );
            }
            return String.Empty;
        }

        /// <summary>
        /// A string counts as an id only if its length is CacheInfoKey.IdLength and it decodes to
        /// 16 bytes. A string of that length that is not valid Base64 throws FormatException
        /// instead of returning false, and null throws on the Length access.
        /// </summary>
        public bool IsGuid( String test )
        {
            bool decoded = false;
            if( test.Length == CacheInfoKey.IdLength )
            {
                byte [] decodedBytes = Convert.FromBase64String( test );
                if( decodedBytes.Length == 16 )
                {
                    new Guid( decodedBytes );
                    decoded = true;
                }
            }
            return decoded;
        }

        /// <summary>
        /// Records the channel's root object id against a cached hash and tells the channel whether
        /// the hash is global or local. Does nothing without a manager or under InitFromCache.
        /// </summary>
        protected void AssociateHashWithRootId( String hash, CacheAvailability cacheAvailability )
        {
            if( Channel.Manager != null && !Modes.Contains( ChannelMode.InitFromCache ) )
            {
                // The stored value is a space-separated list of Base64 root ids.
                String rootIds = Channel.Manager.CacheHost.GetInfoByString( hash, CacheInfoKey.RootIds );
                byte[] bytes = Channel.ObjectId.ToByteArray();
                String encodedId = Convert.ToBase64String( bytes );
                // A substring test, so an id already in the list is not added twice.
                if( !rootIds.Contains( encodedId ) )
                {
                    // Appending to an empty list leaves a leading space that Trim removes: "" plus
                    // "X" gives "X", and "X" plus "Y" gives "X Y". Replace collapses any doubled
                    // spaces once.
                    String newrootIds = ( rootIds + " " + encodedId ).Replace( "  ", " " ).Trim( );
                    Channel.Manager.CacheHost.SetInfo( hash, CacheInfoKey.RootIds, newrootIds );
                }
                if( cacheAvailability == CacheAvailability.Global )
                    Channel.KnowGlobalHash( hash );
                else
                    Channel.KnowLocalHash( hash );
            }
        }

        /// <summary>
        /// Sets a link's target only when the id names a link and both target strings are
        /// non-empty; otherwise nothing changes. The result is true whenever the call does not
        /// throw. targetSpaceBase64Guid is read with int.Parse, so it must hold a decimal integer.
        /// </summary>
        public bool SetLinkTarget( String base64Guid, String targetBase64Guid, String targetSpaceBase64Guid )
        {
            Guid guid = new Guid( Convert.FromBase64String( base64Guid ) );
            ModelLink link = DataModel.GetModelObject( guid ) as ModelLink;

            if( link != null && !String.IsNullOrEmpty( targetBase64Guid ) && !String.IsNullOrEmpty( targetSpaceBase64Guid ) )
            {
                link.TargetId = new Guid( Convert.FromBase64String( targetBase64Guid ) );
                link.TargetSpaceId = int.Parse( targetSpaceBase64Guid );
            }
            return true;
        }

        public String DeleteObject( String base64Guid )
        {
            // Delete object with given id.  If the object is the root id
            // of the channel, close the channel by clearing the data model of
            // all properties (this should result in the channel being removed
            // from the channel host).
            Guid guid = new Guid( Convert.FromBase64String( base64Guid ) );
            if( !Channel.ObjectId.Equals( guid ) )
            {
                DataModel.RemoveModelObject( guid );
            }
            else
            {
                Channel.CloseByDelete( );
            }
            // The id passed in is returned unchanged in both branches.
            return base64Guid;
        }

        /// <summary>
        /// This and the following model queries share one pattern: decode the id, fetch the object,
        /// and ask it about the schema path. An id with no object in the model throws
        /// NullReferenceException.
        /// </summary>
        public bool IsTimestamped( String base64Guid, String path )
        {
            Guid objectGuid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( objectGuid ).IsTimestamped( path );
        }

        public bool IsUnindexedRepeatableProperty( String base64Guid, String path )
        {
            Guid objectGuid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( objectGuid ).IsUnindexedRepeatableProperty( path );
        }

        public string GetTimestampAttributeName( String base64Guid, string path )
        {
            Guid objectGuid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( objectGuid ).GetTimestampAttributeName( path );
        }

        public string GetUniqueIndexAttributeName( String base64Guid, string path )
        {
            Guid objectGuid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( objectGuid ).GetUniqueIndexAttributeName( path );
        }

        public string GetIndexAttributeName( String base64Guid, string path )
        {
            Guid objectGuid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( objectGuid ).GetIndexAttributeName( path );
        }

        public string GetUserAttributeName( String base64Guid, string path )
        {
            Guid objectGuid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( objectGuid ).GetUserAttributeName( path );
        }

        public bool IsPropertyPerUserNoContext( String base64Guid, string path )
        {
            Guid objectGuid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( objectGuid ).IsPropertyPerUserNoContext( path );
        }

        /// <summary>
        /// The model's context value is turned into one of the lowercase names produced by
        /// TranslateContext.
        /// </summary>
        public string GetPropertyContext( String base64Guid, string path )
        {
            Guid objectGuid = new Guid( Convert.FromBase64String( base64Guid ) );
            PropertyContext context = DataModel.GetModelObject( objectGuid ).GetPropertyContext( path );
            return TranslateContext( context );
        }

        public string GetNamespacePrefix( String base64Guid, string path )
        {
            return DataModel.GetModelObject( new Guid( Convert.FromBase64String( base64Guid ) ) ).GetNamespacePrefix( path );
        }

        public bool IsAlwaysForeign( String base64Guid, string path )
        {
            Guid guid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( guid ).IsAlwaysForeign( path );
        }

        /// <summary>
        /// A null or empty parent id means there is no parent, which is reported as not required.
        /// </summary>
        public bool IsContainingPropertyRequired( String parentBase64Guid, String containingProperty )
        {
            bool isRequired = false;
            if( !String.IsNullOrEmpty( parentBase64Guid ) )
            {
                Guid guid = new Guid( Convert.FromBase64String( parentBase64Guid ) );
                isRequired = DataModel.GetModelObject( guid ).IsContainingPropertyRequired( containingProperty );
            }
            return isRequired;
        }

        /// <summary>
        /// Looks the URI up in the channel-wide static table of custom attribute contexts; unknown
        /// URIs give an empty string.
        /// </summary>
        public string GetCustomPropertyContext( String uri )
        {
            return ( TransformationChannel.CustomAttributeContexts.ContainsKey( uri )) ?
                TranslateContext( TransformationChannel.CustomAttributeContexts[uri] ) :
                String.Empty;
        }

        /// <summary>
        /// Maps each context to a lowercase name; any value not listed gives an empty string.
        /// </summary>
        private String TranslateContext( PropertyContext context )
        {
            switch( context )
            {
                case PropertyContext.Private:
                    return "private";

                // Reads the channel's session flag, not this context's own _isInSessionContext.
                case PropertyContext.Active:
                    // Active space should only be used by objects that are active
                    // in their session context.  Regularly initialized spaces should
                    // be private.  This second check is in case some script or
                    // model is in error.
                    return ( Channel.IsInSessionContext ) ? "session" : "private";

                case PropertyContext.Shared:
                    return "shared";

                case PropertyContext.Isolated:
                    return "isolated";

                default:
                    return String.Empty;
            }
        }

        public bool IsAttribute( String base64Guid, String schemaPath, String attributeName )
        {
            Guid guid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( guid ).IsAttribute( schemaPath, attributeName );
        }

        /// <summary>
        /// Checks whether an attribute exists in the model.
        /// </summary>
        /// <remarks>
        /// This is required because, for example, a link's SourceId attribute
        /// is required on a MyElnerexBroker link, but not on a WebDAV, HTTP, or
        /// File link.  Therefore, we can't statically say that an attribute
        /// exists... we have to check the model.
        /// </remarks>
        public bool IsKnown( String base64Guid, String schemaPath, String attributeName )
        {
            Guid guid = new Guid( Convert.FromBase64String( base64Guid ) );
            return DataModel.GetModelObject( guid ).IsKnown( schemaPath, attributeName );
        }

        /// <summary>
        /// Uses the same Base64 form as NewGuid, so the result can be passed back to the other
        /// helpers.
        /// </summary>
        public String RootId( )
        {
            return Convert.ToBase64String( Channel.ObjectId.ToByteArray( ) );
        }

        /// <summary>
        /// Each mode name is followed by one space: a single InitFromCache mode gives
        /// "InitFromCache " with a trailing space, and no modes give an empty string.
        /// </summary>
        public String GetMode( )
        {
            StringBuilder b = new StringBuilder( );
            foreach( ChannelMode mode in Modes )
            {
                b.Append( mode.ToString( ) );
                b.Append( " " );
            }

            return b.ToString( );
        }

        /// <summary>
        /// Returns a shared iterator with no nodes, for callers that need an empty node-set.
        /// </summary>
        public XPathNodeIterator Empty( )
        {
            return EmptyXPathNodeIterator.Empty;
        }

        /// <summary>
        /// Logs at debug level only when a manager exists and always returns the input unchanged,
        /// so it can wrap any expression.
        /// </summary>
        public String Debug( String input )
        {
            if( Channel.Manager != null )
            {
                Channel.Manager.LogWriter.Log( LogLevel.LogDebug, "XSLT", ( ) => LogFormatter.LogWithType( LogLevel.LogDebug, input, "XSLT" ) );
            }
            return input;
        }

        /// <summary>
        /// Never returns normally: it always throws InvalidDataException carrying the given
        /// message, so the declared bool is never produced.
        /// </summary>
        public bool Exception( String error )
        {
            throw new InvalidDataException( error );
        }

        public bool IsInSessionContext(  )
        {
            return _isInSessionContext;
        }

        public String SessionContextKey(  )
        {
            return ( _sessionContextKeyString == null ) ? String.Empty : _sessionContextKeyString;
        }

        /// <summary>
        /// The transformation channel this context works on.
        /// </summary>
        internal TransformationChannel Channel
        {
            get
            {
                return _channel;
            }
        }

        /// <summary>
        /// To support real objects as well as proxies, we have to ask the
        /// channel for a data model rather than use a member of objects
        /// in the context.
        /// </summary>
        internal virtual Model DataModel
        {
            get
            {
                return _channel.DataModel;
            }
        }

        /// <summary>
        /// Returns the live list, so a caller's changes alter what later InitFromCache checks in
        /// this context see.
        /// </summary>
        public List<ChannelMode> Modes
        {
            get
            {
                return _modes;
            }
        }

        /// <summary>
        /// Stateless iterator that never yields a node: Clone returns the same instance, Current is
        /// always null and the position stays 0.
        /// </summary>
        private sealed class EmptyXPathNodeIterator : XPathNodeIterator
        {
            /// <summary>
            /// One instance, created once and shared by every context through Empty().
            /// </summary>
            static EmptyXPathNodeIterator _empty = new EmptyXPathNodeIterator( );

            public override XPathNodeIterator Clone( )
            {
                return this;
            }

            public override bool MoveNext( )
            {
                return false;
            }

            public override XPathNavigator Current
            {
                get
                {
                    return null;
                }
            }

            public override int CurrentPosition
            {
                get
                {
                    return 0;
                }
            }

            public static XPathNodeIterator Empty
            {
                get
                {
                    return _empty;
                }
            }
        }
    }
}
