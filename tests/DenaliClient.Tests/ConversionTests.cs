/*
 * Tests DenaliApplication's schema load and its conversions between host map XML and server XML.
 * Each test gets a new application with the example schemas added and initialized. ToServer and
 * ToHost send a document through one conversion and capture the writer's output as an XDocument,
 * which the assertions walk with LINQ. Round trips are compared through Canonical, so attribute
 * order and namespace declarations do not count. Maps come either from the sample file or from
 * Map, which wraps a few host elements in a fixed map and central topic.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using System.Xml.XPath;
using NUnit.Framework;

namespace Elnerex.Denali.Client.Tests
{
	/// <summary>
	/// DenaliApplication's offline jobs as the host calls them: the schema load and the map
	/// conversions, with the example's schemas and sample map.
	/// </summary>
	[TestFixture]
	public class ConversionTests
	{
		/// <summary>
		/// Kept as a string because Map and the shuffled map build host XML by concatenation; tests
		/// turn it into an XNamespace where they query.
		/// </summary>
		private const string Ap = "http://schemas.elnerex.com/DalnoRix/Application/2003";
		/// <summary>
		/// C qualifies server elements and M their attributes, as the queries below use them.
		/// </summary>
		private static readonly XNamespace C = "http://schemas.elnerex.com/Denali/Core/2005";
		private static readonly XNamespace M = "http://schemas.elnerex.com/Denali/Model/2005";
		/// <summary>
		/// Resolved against the test directory, so the runner's working directory has no effect on
		/// where schemas and the sample map are found.
		/// </summary>
		private static readonly string Examples = Path.Combine(TestContext.CurrentContext.TestDirectory, "examples");
		/// <summary>
		/// Ids in the form the map's OId attributes take: the Base64 text of the GUID's 16 bytes in
		/// ToByteArray order.
		/// </summary>
		private static readonly string Topic1 = Convert.ToBase64String(new Guid("00000000-0000-0000-0000-000000000001").ToByteArray());
		private static readonly string Topic2 = Convert.ToBase64String(new Guid("00000000-0000-0000-0000-000000000002").ToByteArray());
		private DenaliApplication _application;

		/// <summary>
		/// A new application per test, so DropSchemas in one test cannot leave another without
		/// schemas.
		/// </summary>
		[SetUp]
		public void SetUp()
		{
			_application = new DenaliApplication();
			// Schemas must be added before InitializeSchemas; after DropSchemas, conversions throw
			// until both steps run again.
			AddSchemas(_application);
			_application.InitializeSchemas();
		}

		/// <summary>
		/// Clears the flag that PersonalisedAttributeGoesToServerPrivate sets, and runs even when
		/// that test fails before it clears the flag itself.
		/// </summary>
		[TearDown]
		public void TearDown()
		{
			_application.SetCustomAttributeIsPersonalized("urn:example:owner", false);
		}

		/// <summary>The example's schemas, each as stored or with its text edited.</summary>
		private static void AddSchemas(DenaliApplication application, Func<string, string> edit = null)
		{
			foreach (string file in Directory.GetFiles(Path.Combine(Examples, "schemas"), "*.xsd"))
			{
				// Without an edit the file's bytes go in unchanged; with one, the text is edited
				// and passed on as UTF-8 bytes.
				application.AddSchema(edit == null ? File.ReadAllBytes(file) : Encoding.UTF8.GetBytes(edit(File.ReadAllText(file))));
			}
		}

		/// <summary>
		/// The writer is disposed, and so flushed, before the text is parsed; parsing inside the
		/// using block could see an unfinished document.
		/// </summary>
		private static XDocument Write(Action<XmlWriter> transform)
		{
			StringWriter text = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(text))
			{
				transform(writer);
			}
			return XDocument.Parse(text.ToString());
		}

		private static IXPathNavigable Read(string xml) =>
			new XPathDocument(new StringReader(xml));

		private XDocument ToServer(string hostXml) =>
			Write(w => _application.GetDenaliXmlFromDalnoRixXml(Read(hostXml), w));

		/// <summary>
		/// The server document is written out to a string and read back, so the conversion gets a
		/// fresh XPathDocument; strip is passed through unchanged.
		/// </summary>
		private XDocument ToHost(XDocument serverXml, bool strip) =>
			Write(w => _application.GetDalnoRixXmlFromDenaliXml(Read(serverXml.ToString()), w, strip));

		/// <summary>The element tree with attributes in name order, whitespace left out.</summary>
		private static string Canonical(XElement element) =>
			"<" + element.Name + string.Concat(element.Attributes().Where(a => !a.IsNamespaceDeclaration)
				.OrderBy(a => a.Name.ToString()).Select(a => " " + a.Name + "=" + a.Value)) + ">"
			+ string.Concat(element.Elements().Select(Canonical)) + "</>";

		/// <summary>
		/// Read from disk on each use, so a test can change its copy freely.
		/// </summary>
		private static string SampleMap => File.ReadAllText(Path.Combine(Examples, "SampleMap.xml"));

		private static string Map(string topics) =>
			"<ap:Map xmlns:ap='" + Ap + "' OId='zvLQckEVR8S/0CZJp6ly6g=='><ap:OneTopic><ap:Topic OId='7rDTvS4WS2a3mJOYmE33zQ=='>"
			+ topics + "</ap:Topic></ap:OneTopic></ap:Map>";

		/// <summary>
		/// The View's Context comes from a schema annotation, so it changes whenever the loaded
		/// schemas do.
		/// </summary>
		[Test]
		public void SchemasLoadThroughAddSchemaAndDropSchemasForgetsThem()
		{
			Assert.AreEqual("private", ToServer(SampleMap).Root.Element(C + "View").Attribute(M + "Context")?.Value,
				"the schema's Context annotation is read");

			_application.DropSchemas();
			// Assert.Catch passes on any exception type.
			Assert.Catch(() => ToServer(SampleMap), "no schema, no conversion");

			AddSchemas(_application);
			_application.InitializeSchemas();
			Assert.AreEqual("private", ToServer(SampleMap).Root.Element(C + "View").Attribute(M + "Context")?.Value);

			// A comment and line breaks inside a PropertyAnnotations block are no annotations.
			_application.DropSchemas();
			// Replace changes only schema text that contains exactly "<PropertyAnnotations><View";
			// the expected Context stays "private".
			AddSchemas(_application, xsd => xsd.Replace("<PropertyAnnotations><View", "<PropertyAnnotations>\n<!-- each user's own -->\n<View"));
			_application.InitializeSchemas();
			Assert.AreEqual("private", ToServer(SampleMap).Root.Element(C + "View").Attribute(M + "Context")?.Value);
		}

		[Test]
		public void HostMapGoesToServerWithIdsWeightsAndValues()
		{
			XElement map = ToServer(SampleMap).Root;

			XElement central = map.Element(C + "Topic");
			Assert.AreEqual("7rDTvS4WS2a3mJOYmE33zQ==", (string)central.Attribute(M + "Id"));
			XElement[] subTopics = central.Elements(C + "Topic").ToArray();
			Assert.AreEqual(new[] { "5xFVjpMFRGaCpoa8HkcvAw==", "YbnomVXhQm2rCWAP0Bf1hA==" }, subTopics.Select(t => (string)t.Attribute(M + "Id")));
			// Weights are compared by order, not by value: the first subtopic has to weigh less
			// than the second.
			Assert.Less((long)subTopics[0].Attribute(M + "Weight"), (long)subTopics[1].Attribute(M + "Weight"), "weighted by position");

			XElement text = subTopics[0].Element(C + "Text");
			Assert.AreEqual(new[] { "0", "Plan the release" }, new[] { (string)text.Attribute(M + "Index"), (string)text.Element(C + "PlainText") });
			// The host's Attributes element has no element of its own on the server; it shows only
			// inside each Index string.
			Assert.AreEqual(new[] { "0#Attributes#0", "1#Attributes#0" },
				subTopics[0].Elements(C + "Attribute").Select(a => (string)a.Attribute(M + "Index")), "the group lives on in the index path");
			Assert.AreEqual("open", (string)subTopics[0].Element(C + "Attribute").Element(C + "Value"));
		}

		[Test]
		public void PersonalisedAttributeGoesToServerPrivate()
		{
			_application.SetCustomAttributeIsPersonalized("urn:example:owner", true);
			XElement topic = ToServer(SampleMap).Root.Element(C + "Topic").Element(C + "Topic");
			// Only the second attribute gets Context "private", so the flag acts on one custom
			// attribute, not on every attribute of the topic.
			Assert.AreEqual(new[] { null, "private" }, topic.Elements(C + "Attribute").Select(a => (string)a.Attribute(M + "Context")));

			_application.SetCustomAttributeIsPersonalized("urn:example:owner", false);
			topic = ToServer(SampleMap).Root.Element(C + "Topic").Element(C + "Topic");
			Assert.IsFalse(topic.Elements(C + "Attribute").Any(a => a.Attribute(M + "Context") != null));
		}

		[Test]
		public void ServerXmlComesBackAsTheSameHostMap()
		{
			XDocument server = ToServer(SampleMap);
			// Canonical includes element names and attribute values but no element text, so the
			// round trip is checked on structure and attributes.
			Assert.AreEqual(Canonical(XDocument.Parse(SampleMap).Root), Canonical(ToHost(server, false).Root));
		}

		[Test]
		public void SubTopicsComeBackInWeightOrder()
		{
			XDocument server = ToServer(SampleMap);
			XElement[] subTopics = server.Root.Element(C + "Topic").Elements(C + "Topic").ToArray();
			// Swapping the weights (10 for the first, 5 for the second) must swap the host order:
			// the lower weight comes back first.
			subTopics[0].SetAttributeValue(M + "Weight", 10);
			subTopics[1].SetAttributeValue(M + "Weight", 5);

			XNamespace ap = Ap;
			Assert.AreEqual(new[] { "Write the notes", "Plan the release" },
				ToHost(server, false).Descendants(ap + "SubTopics").Elements(ap + "Topic").Select(t => (string)t.Element(ap + "Text").Attribute("PlainText")));
		}

		[Test]
		public void DenaliOnlyPropertiesAreKeptOrStripped()
		{
			XDocument server = ToServer(Map("<ap:Text PlainText='t'/>"));
			// A server-only element added by hand; unstripped, its Revision child comes back as a
			// Revision attribute on the host ServerInfo element.
			server.Root.Element(C + "Topic").Add(new XElement(C + "ServerInfo", new XAttribute(M + "Index", "0"), new XElement(C + "Revision", "7")));

			XNamespace ap = Ap;
			Assert.AreEqual("7", (string)ToHost(server, false).Descendants(ap + "ServerInfo").Single().Attribute("Revision"));
			Assert.IsEmpty(ToHost(server, true).Descendants(ap + "ServerInfo"));
			// Each ToHost call converts again, so this stripped result is new, not the one checked
			// above.
			Assert.IsNotEmpty(ToHost(server, true).Descendants(ap + "Text"), "other values stay");
		}

		[Test]
		public void DocumentLinkKeepsItsTargetBothWays()
		{
			// The link's TargetId and TargetSId must reach the server as M attributes and come
			// back unchanged.
			string hostXml = Map("<ap:DocumentLinks><ap:DocumentLink OId='" + Topic1 + "' TargetId='" + Topic2 + "' TargetSId='3'>"
				+ "<ap:Name Name='Other map'/></ap:DocumentLink></ap:DocumentLinks>");
			XDocument server = ToServer(hostXml);

			XElement link = server.Descendants(C + "DocumentLink").Single();
			Assert.AreEqual(new[] { Topic2, "3" }, new[] { (string)link.Attribute(M + "TargetId"), (string)link.Attribute(M + "TargetSId") });
			Assert.AreEqual(Canonical(XDocument.Parse(hostXml).Root), Canonical(ToHost(server, false).Root));
		}

		[Test]
		public void ReorderPutsAShuffledMapIntoSchemaOrder()
		{
			// View comes before OneTopic, and the topic's children are in an order that
			// ReorderDalnoRixXml has to change.
			string shuffled = "<ap:Map xmlns:ap='" + Ap + "' OId='zvLQckEVR8S/0CZJp6ly6g=='><ap:View Zoom='1'/><ap:OneTopic>"
				+ "<ap:Topic OId='7rDTvS4WS2a3mJOYmE33zQ=='><ap:Attributes/><ap:Text PlainText='t'/><ap:SubTopics/></ap:Topic></ap:OneTopic></ap:Map>";
			XDocument ordered = Write(w => _application.ReorderDalnoRixXml(Read(shuffled), w));

			Assert.AreEqual(new[] { "OneTopic", "View" }, ordered.Root.Elements().Select(e => e.Name.LocalName));
			// First() is OneTopic and Single() its Topic, whose children must come back as
			// SubTopics, Text, Attributes.
			Assert.AreEqual(new[] { "SubTopics", "Text", "Attributes" },
				ordered.Root.Elements().First().Elements().Single().Elements().Select(e => e.Name.LocalName));
		}
	}
}
