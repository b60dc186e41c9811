using System.IO;
using System.Reflection;
using System.Xml;
using System;
using Elnerex.Denali.Client.ChannelBase;
using System.Collections.Generic;

namespace Elnerex.Denali.Client.ContextBase
{
    /// <summary>
    /// Resolves the three built-in base stylesheets from embedded resources so XSLT imports of the
    /// fixed schema URIs never go out to the network; any other name falls back to the default
    /// resolver.
    /// </summary>
    internal class StylesheetManager : XmlResolver
    {
        #region ?? Initialization ??

        /// <summary>
        /// The constructor for the <see cref="StylesheetManager"/>.
        /// </summary>
        /// <param name="assembly">The calling assembly.</param>
        public StylesheetManager(Assembly assembly)
        {
            _callingAssembly = assembly;

            // The maps are static and shared by all instances, so only the first construction
            // fills them; later instances only record their own assembly.
            Initialize();
        }

        #endregion

        #region ?? Methods ??

        /// <summary>
        /// Initializes a <see cref="Dictionary{Uri,String}"/> containing standard
        /// Uri values mapped to the corresponding default base stylesheets.
        /// </summary>
        private static void Initialize()
        {
            // This check is not locked, so two threads constructing the first instances at once
            // could both get past it and replace the maps.
            if (_initialized == false)
            {
                // Each lookup name and each URI must be unique, or Add throws while the maps are
                // only half filled and _initialized is still false.
                __urisByLookupString = new Dictionary<string, Uri>();
                __stylesheetsByUri = new Dictionary<Uri, string>();

                Uri baseUri = new Uri(BaseUriString);
                Uri inboundBaseUri = new Uri(InboundBaseUriString);
                Uri outboundBaseUri = new Uri(OutboundBaseUriString);

                __urisByLookupString.Add(BaseStylesheetName, baseUri);
                __urisByLookupString.Add(InboundBaseStylesheetName, inboundBaseUri);
                __urisByLookupString.Add(OutboundBaseStylesheetName, outboundBaseUri);

                __stylesheetsByUri.Add(baseUri, BaseStylesheetResourceId);
                __stylesheetsByUri.Add(inboundBaseUri, InboundBaseStylesheetResourceId);
                __stylesheetsByUri.Add(outboundBaseUri, OutboundBaseStylesheetResourceId);

                // Set only after both maps are complete, so a failure above leaves the next
                // constructor to try again from empty maps.
                _initialized = true;
            }
        }

        /// <summary>
        /// This method outputs one of the standard default base stylesheets to
        /// the caller, depending on the value of the Uri.
        /// </summary>
        /// <param name="absoluteUri">The absolute <see cref="Uri"/></param>
        /// <param name="role">Not used.</param>
        /// <param name="ofObjectToReturn">Not used.</param>
        public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
        {
            // Only the three registered URIs produce a stream; any other URI returns null instead
            // of being fetched.
            if (__stylesheetsByUri.ContainsKey(absoluteUri))
            {
                // The resource is read from the assembly given to the constructor, not this one,
                // so that assembly must embed the stylesheets under the full names. A missing
                // resource gives a null stream. The caller owns the returned stream.
                Stream s = _callingAssembly.GetManifestResourceStream(__stylesheetsByUri[absoluteUri]);
                return s;
            }
            return null;
        }

        /// <summary>
        /// A Uri that resolves the name to a specific URI.
        /// </summary>
        /// <param name="baseUri">The base <see cref="Uri"/>.</param>
        /// <param name="relativeUri">The relative Uri.</param>
        public override Uri ResolveUri(Uri baseUri, string relativeUri)
        {
            // A bare stylesheet name such as "Base.xslt" maps to its fixed URI, whatever the base
            // URI is.
            if (__urisByLookupString.ContainsKey(relativeUri))
            {
                return __urisByLookupString[relativeUri];
            }
            return base.ResolveUri(baseUri, relativeUri);
        }

        /// <summary>
        /// It is not used so it is set to nothing.
        /// </summary>
        public override System.Net.ICredentials Credentials
        {
            // Credentials are thrown away because the stylesheets come from embedded resources and
            // need none.
            set { return; }
        }

        #endregion

        #region ?? Properties ??

        public static string BaseUriString
        {
            get { return "http://schemas.elnerex.com/Denali/Base/2006"; }
        }

        public static string InboundBaseUriString
        {
            get { return "http://schemas.elnerex.com/Denali/InboundBase/2006"; }
        }

        public static string OutboundBaseUriString
        {
            get { return "http://schemas.elnerex.com/Denali/OutboundBase/2006"; }
        }

        /// <summary>
        /// The fully qualified resource id of the main base stylesheet.
        /// </summary>
        public static string BaseStylesheetResourceId
        {
            // For example, "Elnerex.Denali.Client.Transformations." plus "Base.xslt" gives
            // "Elnerex.Denali.Client.Transformations.Base.xslt".
            get { return TransformationsPrefix + BaseStylesheetName; }
        }

        /// <summary>
        /// The fully qualified resource id of the inbound base stylesheet.
        /// </summary>
        public static string InboundBaseStylesheetResourceId
        {
            get { return TransformationsPrefix + InboundBaseStylesheetName; }
        }

        /// <summary>
        /// The fully qualified resource id of the outbound base stylesheet.
        /// </summary>
        public static string OutboundBaseStylesheetResourceId
        {
            get { return TransformationsPrefix + OutboundBaseStylesheetName; }
        }

        #endregion

        #region ?? Fields and Constants ??

        private Assembly _callingAssembly;
        private static Dictionary<string, Uri> __urisByLookupString;
        private static Dictionary<Uri, string> __stylesheetsByUri;
        private static bool _initialized;
        private static string TransformationsPrefix = "Elnerex.Denali.Client.Transformations.";
        private static string BaseStylesheetName = "Base.xslt";
        private static string InboundBaseStylesheetName = "InboundBase.xslt";
        private static string OutboundBaseStylesheetName = "OutboundBase.xslt";

        #endregion
    }
}
