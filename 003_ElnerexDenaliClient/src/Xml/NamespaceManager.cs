using System.Xml;

namespace Elnerex.Denali.Client.Xml
{
	/// <summary>
	/// Holds the namespace URIs used by client XML and one shared prefix table for XPath queries.
	/// </summary>
	public sealed class NamespaceManager
	{
		// Namespaces
		// Denali namespace for core-specific attributes, such as traits, or the serial
		// attribute for objects (which uniquely identifies them)
		public const string DenaliCoreNamespaceUri = "http://schemas.elnerex.com/Denali/Core/2005";

		// Denali model namespace for DalnoRix
		public const string DataModelNamespaceUri = "http://schemas.elnerex.com/Denali/Model/2005";

		// Denali model extension namespace
		public const string DataModelExtensionNamespaceUri = "http://schemas.elnerex.com/Denali/ModelExtension/2009";

		// Delta
		public const string DeltaNamespaceUri = "http://schemas.elnerex.com/DalnoRix/Delta/2003";

		// Application messages
		public const string ApplicationNamespaceUri = "http://schemas.elnerex.com/DalnoRix/Application/2003";

		// DalnoRix core
		public const string MmCoreNamespaceUri = "http://schemas.elnerex.com/DalnoRix/Core/2003";

		// Message quality
		public const string MessageQualityNamespaceURI = "http://schemas.elnerex.com/Denali/MessageQuality/2005";

		// SOAP envelope
		public const string SoapEnvelopeNamespaceURI = "http://www.w3.org/2003/05/soap-envelope";

		// Web services addressing
		public const string WebServicesAddressingNamespaceURI = "http://schemas.xmlsoap.org/ws/2004/08/addressing";

		// XSI
		public const string XsiNamespaceURI = "http://www.w3.org/2001/XMLSchema-instance";

		// prefixes
		private const string CoreNamespacePrefix = "c";
		/// <summary>
		/// Prefixes must stay unique within the table; AddNamespace maps a prefix to the last URI
		/// added for it.
		/// </summary>
		private const string DataModelNamespacePrefix = "m";
		private const string DataModelExtensionNamespacePrefix = "mx";
		private const string DeltaNamespacePrefix = "dlt";
		private const string ApplicationNamespacePrefix = "ap";
		private const string MessageQualityNamespacePrefix = "mq";
		private const string SoapEnvelopeNamespacePrefix = "soap";
		private const string EnvelopeNamespacePrefix = "env";
		private const string WebServicesAddressingNamespacePrefix = "wsa";
		private const string XsiNamespacePrefix = "xsi";

		/// <summary>
		/// Built lazily without a lock, so two threads reaching the first access together may each
		/// build a manager; both hold the same mappings.
		/// </summary>
		private static XmlNamespaceManager __namespaceManager;

		internal static XmlNamespaceManager Manager
		{
			get
			{
				if (__namespaceManager == null)
				{
					__namespaceManager = new XmlNamespaceManager(new NameTable());
					// The XSI and DalnoRix core URIs are declared above but get no prefix here,
					// so XPath cannot use them through this table.
					InitializeNamespaceManager(ref __namespaceManager);
				}
				return __namespaceManager;
			}
		}

		/// <summary>
		/// Description: Initializes the namespace manager.
		/// </summary>
		private static void InitializeNamespaceManager(ref XmlNamespaceManager xmlNamespaceManager)
		{
			// core
			xmlNamespaceManager.AddNamespace(CoreNamespacePrefix, DenaliCoreNamespaceUri);

			// model stuff
			xmlNamespaceManager.AddNamespace(DataModelNamespacePrefix, DataModelNamespaceUri);
			xmlNamespaceManager.AddNamespace(DataModelExtensionNamespacePrefix, DataModelExtensionNamespaceUri);

			// delta stuff
			xmlNamespaceManager.AddNamespace(DeltaNamespacePrefix, DeltaNamespaceUri);

			// application stuff
			xmlNamespaceManager.AddNamespace(ApplicationNamespacePrefix, ApplicationNamespaceUri);

			// message quality
			xmlNamespaceManager.AddNamespace(MessageQualityNamespacePrefix, MessageQualityNamespaceURI);

			// soap envelope
			xmlNamespaceManager.AddNamespace(SoapEnvelopeNamespacePrefix, SoapEnvelopeNamespaceURI);
			// Both "soap" and "env" resolve to the same SOAP 1.2 envelope URI, so queries written
			// with either prefix match.
			xmlNamespaceManager.AddNamespace(EnvelopeNamespacePrefix, SoapEnvelopeNamespaceURI);

			// web services addressing
			xmlNamespaceManager.AddNamespace(WebServicesAddressingNamespacePrefix, WebServicesAddressingNamespaceURI);
		}
	}
}
