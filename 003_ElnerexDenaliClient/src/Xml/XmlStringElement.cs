/*
 * Builds small XML strings from a tree of elements and attributes by appending text to a
 * StringBuilder, without using an XmlWriter. Write recurses through the tree: each element appends
 * its start tag and attributes, then its non-null children in list order, then its own text, then
 * its end tag. It collapses to a self-closing tag when there is nothing inside. Text and attribute
 * values are escaped with SecurityElement.Escape unless IsMarkup marks the text as markup already.
 * The static element properties build fresh elements for common request parts, while the attribute
 * presets are single shared instances.
 */
using System.Collections.Generic;
using System.Security;
using System.Text;

namespace Elnerex.Denali.Client.Xml
{
	/// <summary>
	/// An element of the request strings the client sends: a qualified name, attributes, child
	/// elements and text, written as XML text. An element without a name writes only its text.
	/// </summary>
	internal class XmlStringElement
	{
		private readonly string _name;
		private readonly string _text;
		private readonly List<XmlStringAttribute> _attributes = new List<XmlStringAttribute>();
		private readonly List<XmlStringElement> _elements = new List<XmlStringElement>();

		public XmlStringElement(string name)
			: this(name, null)
		{
		}

		public XmlStringElement(string name, string text)
		{
			_name = name;
			_text = text;
		}

		public List<XmlStringAttribute> Attributes
		{
			get { return _attributes; }
		}

		public List<XmlStringElement> Elements
		{
			get { return _elements; }
		}

		/// <summary>
		/// True when the text is XML markup (e.g. the content of an m:Any), written as it is.
		/// </summary>
		public bool IsMarkup { get; set; }

		/// <summary>
		/// Writes the element; null children are skipped.
		/// </summary>
		public void Write(StringBuilder builder)
		{
			if (_name == null)
			{
				// A nameless element is a bare text node. Null text writes nothing, and the text
				// is escaped here even when IsMarkup is set.
				builder.Append(SecurityElement.Escape(_text ?? string.Empty));
				return;
			}
			builder.Append('<').Append(_name);
			foreach (XmlStringAttribute attribute in _attributes)
			{
				attribute.Write(builder);
			}
			// Null children are ignored here just as in the loop below. For example, text "" with
			// only a null child gives hasContent false and writes <name/>.
			bool hasContent = !string.IsNullOrEmpty(_text) || _elements.Exists(element => element != null);
			if (!hasContent)
			{
				builder.Append("/>");
				return;
			}
			builder.Append('>');
			foreach (XmlStringElement element in _elements)
			{
				if (element != null)
				{
					element.Write(builder);
				}
			}
			// Text is written after the children, so an element with child b and text t gives
			// <a><b/>t</a>. An empty string passes this check but appends nothing.
			if (_text != null)
			{
				// Markup text is appended unescaped, so it must already be well-formed XML, or the
				// whole request string will be malformed.
				builder.Append(IsMarkup ? _text : SecurityElement.Escape(_text));
			}
			builder.Append("</").Append(_name).Append('>');
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			Write(builder);
			return builder.ToString();
		}

		// A new instance each time, so a caller may add to it without changing the others.
		public static XmlStringElement WithAllHashes
		{
			// The collection initializer adds the shared ModelNamespace attribute to this new
			// element, declaring the m prefix that the element's own name uses.
			get { return new XmlStringElement("m:WithAllHashes") { Attributes = { XmlStringAttribute.ModelNamespace } }; }
		}

		public static XmlStringElement InnerSelectStar
		{
			get { return new XmlStringElement("m:InnerSelect", "*"); }
		}

		public static XmlStringElement SelectCount
		{
			get { return new XmlStringElement("m:SelectCount", "*"); }
		}

		public static XmlStringElement Access
		{
			// These c: elements carry m:Mirror but declare neither the c nor the m prefix, so the
			// request they go into must declare both.
			get { return new XmlStringElement("c:Access") { Attributes = { XmlStringAttribute.Mirror } }; }
		}

		public static XmlStringElement NewElement
		{
			get { return new XmlStringElement("c:New") { Attributes = { XmlStringAttribute.Mirror } }; }
		}

		public static XmlStringElement CreationInfo
		{
			get { return new XmlStringElement("c:CreationInfo") { Attributes = { XmlStringAttribute.Mirror } }; }
		}

		public static XmlStringElement RolePower
		{
			get { return new XmlStringElement("c:Power", "Owner"); }
		}
	}

	/// <summary>
	/// An attribute of an XmlStringElement.
	/// </summary>
	internal class XmlStringAttribute
	{
		private readonly string _name;
		private readonly string _value;

		public XmlStringAttribute(string name, string value)
		{
			_name = name;
			_value = value;
		}

		public void Write(StringBuilder builder)
		{
			// Each attribute writes its own leading space so it can follow the element name
			// directly. A null value writes as an empty string, and a value such as a<b is escaped
			// to a&lt;b.
			builder.Append(' ').Append(_name).Append("=\"").Append(SecurityElement.Escape(_value ?? string.Empty)).Append('"');
		}

		public override string ToString()
		{
			StringBuilder builder = new StringBuilder();
			Write(builder);
			// Trim drops the leading space that Write adds, so ToString gives, for example,
			// WithLock="true".
			return builder.ToString().Trim();
		}

		/// <summary>
		/// These presets are shared by every element that adds them, which works because an
		/// attribute's name and value are readonly once it is constructed.
		/// </summary>
		public static readonly XmlStringAttribute ModelNamespace = new XmlStringAttribute("xmlns:m", NamespaceManager.DataModelNamespaceUri);
		public static readonly XmlStringAttribute DefaultModelNamespace = new XmlStringAttribute("xmlns", NamespaceManager.DataModelNamespaceUri);
		public static readonly XmlStringAttribute CoreNamespace = new XmlStringAttribute("xmlns:c", NamespaceManager.DenaliCoreNamespaceUri);

		public static readonly XmlStringAttribute DescriptionCleanIsolated = new XmlStringAttribute("Description", "CleanIsolated");
		public static readonly XmlStringAttribute DescriptionCleanPrivate = new XmlStringAttribute("Description", "CleanPrivate");
		public static readonly XmlStringAttribute DescriptionDestroy = new XmlStringAttribute("Description", "Destroy");
		public static readonly XmlStringAttribute DescriptionNewWorkspace = new XmlStringAttribute("Description", "NewWorkspace");
		public static readonly XmlStringAttribute DescriptionPoll = new XmlStringAttribute("Description", "Poll");
		public static readonly XmlStringAttribute DescriptionRevert = new XmlStringAttribute("Description", "Revert");

		public static readonly XmlStringAttribute WithLock = new XmlStringAttribute("WithLock", "true");
		public static readonly XmlStringAttribute WithAccess = new XmlStringAttribute("WithAccess", "true");
		public static readonly XmlStringAttribute WithVersion = new XmlStringAttribute("WithVersion", "true");

		public static readonly XmlStringAttribute RefOnly = new XmlStringAttribute("m:RefOnly", "true");
		public static readonly XmlStringAttribute IgnoreIn = new XmlStringAttribute("m:IgnoreIn", "true");
		public static readonly XmlStringAttribute IgnoreOut = new XmlStringAttribute("m:IgnoreOut", "true");
		public static readonly XmlStringAttribute Export = new XmlStringAttribute("m:Export", "true");
		public static readonly XmlStringAttribute Mirror = new XmlStringAttribute("m:Mirror", "true");
		public static readonly XmlStringAttribute WithExtractsNameName = new XmlStringAttribute("m:WithExtracts", "c:Name");
		public static readonly XmlStringAttribute ExtractNameName = new XmlStringAttribute("m:Extract", "c:Name");
		public static readonly XmlStringAttribute SIdAllocated = new XmlStringAttribute("SId", "Allocated");
		public static readonly XmlStringAttribute TargetSIdAllocated = new XmlStringAttribute("m:TargetSId", "Allocated");
	}

	/// <summary>
	/// The namespaces of the transformation contexts.
	/// </summary>
	internal static class XmlNamespace
	{
		public const string DenaliBase = "http://schemas.elnerex.com/Denali/Base/2006";
	}
}
