// The example's offline step: hands the host's schemas (examples/schemas) to DenaliApplication,
// converts examples/SampleMap.xml to server XML and back, and reorders a shuffled map.
using System;
using System.IO;
using System.Xml;
using System.Xml.XPath;
using Elnerex.Denali.Client;

namespace Elnerex.Denali.Example
{
	static class Conversion
	{
		/// <summary>The example's folder: the program runs from examples/DenaliExample/bin/Debug/net48.</summary>
		static readonly string Examples = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));

		public static void Run(DenaliApplication application)
		{
			// All schema files are added first and InitializeSchemas is called once afterwards;
			// only then do the conversions below run. Directory.GetFiles gives no fixed order, so
			// the add order may vary.
			foreach (string schema in Directory.GetFiles(Path.Combine(Examples, "schemas"), "*.xsd"))
			{
				application.AddSchema(File.ReadAllBytes(schema));
			}
			application.InitializeSchemas();

			// The server XML is captured as a string, then parsed again and converted back, so
			// both directions run on the same data.
			string server = Write(w => application.GetDenaliXmlFromDalnoRixXml(new XPathDocument(Path.Combine(Examples, "SampleMap.xml")), w));
			Console.WriteLine("SampleMap.xml as server XML:\n" + server);
			Console.WriteLine("and back as host map XML:\n" + Write(w => application.GetDalnoRixXmlFromDenaliXml(Read(server), w, true)));

			string shuffled = "<ap:Map xmlns:ap='http://schemas.elnerex.com/DalnoRix/Application/2003' OId='zvLQckEVR8S/0CZJp6ly6g=='>"
				+ "<ap:View Zoom='100'/><ap:OneTopic><ap:Topic OId='7rDTvS4WS2a3mJOYmE33zQ=='><ap:Text PlainText='Release 1.0'/>"
				+ "<ap:SubTopics/></ap:Topic></ap:OneTopic></ap:Map>";
			Console.WriteLine("A shuffled map in schema order:\n" + Write(w => application.ReorderDalnoRixXml(Read(shuffled), w)));
		}

		/// <summary>
		/// Parses a string of XML into an XPathDocument, which is how converted strings and the
		/// literal map are fed back into the application.
		/// </summary>
		static XPathDocument Read(string xml) => new XPathDocument(new StringReader(xml));

		static string Write(Action<XmlWriter> convert)
		{
			StringWriter text = new StringWriter();
			// Disposing the writer at the end of the using block flushes everything it buffered
			// into the StringWriter. Reading text inside the block could miss the tail of the
			// output.
			using (XmlWriter writer = XmlWriter.Create(text, new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true }))
			{
				convert(writer);
			}
			return text.ToString();
		}
	}
}
