// Stands in for the data model store of one domain of the Denali collaboration server: spaces
// (SId) holding roots (documents) of objects (elements with m:Id), a transaction log per space
// (TNum), versions of each root, and binaries kept by hash. Everything is kept in memory.
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Xml;

namespace Elnerex.Denali.Server
{
	/// <summary>
	/// A SOAP 1.2 fault: Code (AccessDenied, Fatal, ...) and an optional subcode.
	/// </summary>
	public class SoapFault : Exception
	{
		public readonly string Code;
		public readonly string SubCode;

		public SoapFault(string code, string subCode, string message) : base(message)
		{
			Code = code;
			SubCode = subCode;
		}
	}

	public class DataModel
	{
		public const string M = "http://schemas.elnerex.com/Denali/Model/2005";
		public const string C = "http://schemas.elnerex.com/Denali/Core/2005";

		private class Transaction
		{
			public long TNum;
			public HashSet<string> Roots;
			public XmlElement Element;
		}

		private class Space
		{
			public int SId;
			public long TNum;
			public readonly Dictionary<string, XmlElement> Roots = new Dictionary<string, XmlElement>();
			public readonly List<Transaction> Transactions = new List<Transaction>();
			/// <summary>Root id to its versions (VId, content after the transaction).</summary>
			public readonly Dictionary<string, List<KeyValuePair<string, XmlElement>>> Versions = new Dictionary<string, List<KeyValuePair<string, XmlElement>>>();
		}

		/// <summary>State of one request: the user, the space allocated by it and the hashes the client holds.</summary>
		private class Request
		{
			public int UId;
			public int AllocatedSId = -1;
			public bool AllHashesKnown;
			public HashSet<string> KnownHashes = new HashSet<string>();
		}

		private readonly XmlDocument _document = new XmlDocument();
		private readonly XmlNamespaceManager _namespaces;
		private readonly Dictionary<int, Space> _spaces = new Dictionary<int, Space>();
		private readonly Dictionary<string, string> _binaries = new Dictionary<string, string>();
		private int _nextSId = 1;

		public DataModel()
		{
			_namespaces = new XmlNamespaceManager(_document.NameTable);
			_namespaces.AddNamespace("m", M);
		}

		/// <summary>Creates a space holding one root, e.g. a user's profile; returns its SId.</summary>
		public int CreateRoot(Guid id, string localName)
		{
			Space space = NewSpace();
			XmlElement root = _document.CreateElement("c", localName, C);
			root.SetAttribute("Id", M, B64(id));
			space.Roots[B64(id)] = root;
			return space.SId;
		}

		public IEnumerable<string> RootTypes()
		{
			HashSet<string> types = new HashSet<string>();
			foreach (Space space in _spaces.Values)
			{
				foreach (XmlElement root in space.Roots.Values)
				{
					if (root.NamespaceURI == C)
					{
						types.Add(root.LocalName);
					}
				}
			}
			return types;
		}

		/// <summary>
		/// Runs the operations of one Execute or Retrieve body and writes their answers into response.
		/// </summary>
		public void Run(XmlElement body, XmlElement response, int userId)
		{
			Request request = new Request { UId = userId };
			foreach (XmlElement element in Elements(body))
			{
				if (element.LocalName == "WithKnownHashes")
				{
					request.KnownHashes.UnionWith(element.InnerText.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
				}
				else if (element.LocalName == "WithAllHashes")
				{
					request.AllHashesKnown = true;
				}
			}
			foreach (XmlElement element in Elements(body))
			{
				switch (element.LocalName)
				{
					case "WithKnownHashes":
					case "WithAllHashes":
						break;
					case "From":
						Retrieve(element, response, request);
						break;
					case "NoOp":
						Poll(element, response, request);
						break;
					default:
						Apply(element, null, response, request);
						break;
				}
			}
		}

		#region Execute

		private void Apply(XmlElement operation, XmlElement group, XmlElement response, Request request)
		{
			if (operation.LocalName == "Group")
			{
				foreach (XmlElement child in Elements(operation))
				{
					Apply(child, operation, response, request);
				}
				return;
			}
			string sid = operation.GetAttribute("SId");
			if (sid.Length == 0 && group != null && operation.LocalName != "Set")
			{
				sid = group.GetAttribute("SId");
			}
			Space space;
			if (sid.Length == 0 && operation.LocalName == "Set")
			{
				space = NewSpace();
				request.AllocatedSId = space.SId;
			}
			else
			{
				space = GetSpace(sid);
			}
			XmlElement record = (XmlElement)_document.ImportNode(operation, true);
			record.SetAttribute("SId", space.SId.ToString());
			ResolveAllocated(record, request);
			StripBinaries(record);
			HashSet<string> touched = new HashSet<string>();
			switch (operation.LocalName)
			{
				case "Set":
					Set(space, record, touched);
					break;
				case "Delete":
					Delete(space, record, touched);
					break;
				case "Revert":
					Revert(space, record, touched);
					break;
				case "CleanIsolated":
					Clean(space, record, "isolated", touched);
					break;
				case "CleanPrivate":
					Clean(space, record, "private", touched);
					break;
				default:
					throw new SoapFault("Fatal", null, "Unknown operation " + operation.Name);
			}

			long tnum = ++space.TNum;
			XmlElement transaction = _document.CreateElement("m", "Transaction", M);
			transaction.SetAttribute("SId", space.SId.ToString());
			transaction.SetAttribute("TNum", tnum.ToString());
			transaction.SetAttribute("UId", request.UId.ToString());
			transaction.SetAttribute("RootIds", string.Join(" ", touched));
			foreach (XmlElement source in new XmlElement[] { group, operation })
			{
				if (source != null)
				{
					CopyAttribute(source, transaction, "TypeUri");
					CopyAttribute(source, transaction, "Description");
				}
			}
			transaction.AppendChild(record);
			space.Transactions.Add(new Transaction { TNum = tnum, Roots = touched, Element = transaction });
			foreach (string rootId in touched)
			{
				List<KeyValuePair<string, XmlElement>> versions;
				if (!space.Versions.TryGetValue(rootId, out versions))
				{
					space.Versions[rootId] = versions = new List<KeyValuePair<string, XmlElement>>();
				}
				XmlElement root;
				space.Roots.TryGetValue(rootId, out root);
				versions.Add(new KeyValuePair<string, XmlElement>(B64(Guid.NewGuid()), root == null ? null : (XmlElement)root.CloneNode(true)));
			}

			// The echo is the transaction as recorded, under the name m:Echo.
			XmlElement echo = Output(transaction, response, request);
			XmlElement renamed = response.OwnerDocument.CreateElement("m", "Echo", M);
			foreach (XmlAttribute attribute in echo.Attributes)
			{
				renamed.SetAttribute(attribute.LocalName, attribute.NamespaceURI, attribute.Value);
			}
			while (echo.HasChildNodes)
			{
				renamed.AppendChild(echo.FirstChild);
			}
			response.ReplaceChild(renamed, echo);
		}

		/// <summary>
		/// m:Set: the first m:Root names the root. Without that root, the first object becomes it.
		/// An object (m:Id) is merged into the stored one of that id, else added to the root; the
		/// children of m:Any are merged into the object its m:Id names.
		/// </summary>
		private void Set(Space space, XmlElement set, HashSet<string> touched)
		{
			List<string> roots = RootIds(set);
			if (roots.Count == 0)
			{
				throw new SoapFault("Fatal", null, "m:Set without m:Root");
			}
			string rootId = roots[0];
			XmlElement root;
			space.Roots.TryGetValue(rootId, out root);
			foreach (XmlElement item in Elements(set))
			{
				if (item.NamespaceURI == M && item.LocalName == "Root")
				{
					continue;
				}
				string id = item.GetAttribute("Id", M);
				if (item.NamespaceURI == M && item.LocalName == "Any")
				{
					XmlElement target = root == null ? null : Find(root, id);
					if (target == null)
					{
						throw new SoapFault("Fatal", null, "Unknown object " + id);
					}
					foreach (XmlElement child in Elements(item))
					{
						Merge(root, target, child);
					}
				}
				else if (root == null)
				{
					root = (XmlElement)item.CloneNode(true);
					space.Roots[rootId] = root;
				}
				else
				{
					Merge(root, root, item);
				}
				touched.Add(rootId);
			}
		}

		/// <summary>
		/// Attributes are overwritten; a child object is merged into the stored object of its id
		/// (or added), a property into the same-named property of the same m:Index (or added); a
		/// leaf property takes the sent content.
		/// </summary>
		private void Merge(XmlElement root, XmlElement target, XmlElement item)
		{
			string id = item.GetAttribute("Id", M);
			if (id.Length > 0 && target.GetAttribute("Id", M) != id)
			{
				XmlElement existing = Find(root, id);
				if (existing == null)
				{
					target.AppendChild(item.CloneNode(true));
					return;
				}
				target = existing;
			}
			foreach (XmlAttribute attribute in item.Attributes)
			{
				if (attribute.Prefix != "xmlns" && attribute.Name != "xmlns")
				{
					target.SetAttribute(attribute.LocalName, attribute.NamespaceURI, attribute.Value);
				}
			}
			List<XmlElement> children = Elements(item);
			if (children.Count == 0)
			{
				if (item.HasChildNodes)
				{
					target.InnerXml = item.InnerXml;
				}
				return;
			}
			foreach (XmlElement child in children)
			{
				XmlElement same = null;
				if (child.GetAttribute("Id", M).Length == 0)
				{
					foreach (XmlElement candidate in Elements(target))
					{
						if (candidate.LocalName == child.LocalName && candidate.NamespaceURI == child.NamespaceURI &&
							candidate.GetAttribute("Index", M) == child.GetAttribute("Index", M))
						{
							same = candidate;
							break;
						}
					}
					if (same == null)
					{
						target.AppendChild(child.CloneNode(true));
						continue;
					}
				}
				Merge(root, same ?? target, child);
			}
		}

		/// <summary>m:Delete: removes the object its select text names from each declared root (the whole root for the root's id).</summary>
		private void Delete(Space space, XmlElement delete, HashSet<string> touched)
		{
			string id = SelectedId(TextOf(delete));
			foreach (string rootId in RootIds(delete))
			{
				XmlElement root;
				if (id == null || !space.Roots.TryGetValue(rootId, out root))
				{
					continue;
				}
				if (id == rootId)
				{
					space.Roots.Remove(rootId);
					touched.Add(rootId);
					continue;
				}
				XmlElement target = Find(root, id);
				if (target != null && target != root)
				{
					target.ParentNode.RemoveChild(target);
					touched.Add(rootId);
				}
			}
		}

		/// <summary>m:Revert: each m:Root (Id, VId) gets back the content of that version.</summary>
		private void Revert(Space space, XmlElement revert, HashSet<string> touched)
		{
			foreach (XmlElement declaration in Elements(revert))
			{
				string rootId = declaration.GetAttribute("Id");
				XmlElement content = Version(space, rootId, declaration.GetAttribute("VId"));
				if (content == null)
				{
					throw new SoapFault("Fatal", null, "Unknown version " + declaration.GetAttribute("VId"));
				}
				space.Roots[rootId] = (XmlElement)content.CloneNode(true);
				touched.Add(rootId);
			}
		}

		/// <summary>
		/// m:CleanPrivate / m:CleanIsolated: removes, from the declared roots, the properties of
		/// user UId in that context (m:Context="private"/"isolated", m:Index ending in "@UId").
		/// </summary>
		private void Clean(Space space, XmlElement clean, string context, HashSet<string> touched)
		{
			string suffix = "@" + clean.GetAttribute("UId");
			int removed = 0;
			foreach (string rootId in RootIds(clean))
			{
				XmlElement root;
				if (!space.Roots.TryGetValue(rootId, out root))
				{
					continue;
				}
				foreach (XmlElement element in new List<XmlElement>(Descendants(root)))
				{
					if (element.GetAttribute("Context", M) == context && element.GetAttribute("Index", M).EndsWith(suffix) && element.ParentNode != null)
					{
						element.ParentNode.RemoveChild(element);
						touched.Add(rootId);
						removed++;
					}
				}
			}
			clean.SetAttribute("Removed", removed.ToString());
		}

		#endregion

		#region Retrieve and poll

		/// <summary>
		/// m:From: one m:Snapshot per m:Root (Count: the objects of the root), holding the objects its
		/// m:Select picks ("*", "*[@m:Id='x']", "*[m:Contains(c:Name, "text") or ...]", "count(...)"),
		/// with their objects when an m:InnerSelect follows, or NotExpired="true" when m:IfExpired's
		/// TNum is current for that root.
		/// </summary>
		private void Retrieve(XmlElement from, XmlElement response, Request request)
		{
			Space space = GetSpace(from.GetAttribute("SId"));
			List<XmlElement> selects = new List<XmlElement>();
			XmlElement ifExpired = null;
			int recurse = 0;
			foreach (XmlElement element in Elements(from))
			{
				if (element.LocalName == "Select" || element.LocalName == "InnerSelect")
				{
					selects.Add(element);
				}
				else if (element.LocalName == "IfExpired")
				{
					ifExpired = element;
				}
				else if (element.LocalName == "Recurse")
				{
					recurse = int.Parse(element.InnerText);
				}
			}
			string select = selects.Count > 0 ? selects[0].InnerText.Trim() : "*";
			// Without an inner select only the picked objects come back; with it their objects down
			// to m:Recurse levels (all when none). Objects below come as stubs with m:More="true".
			int depth = selects.Count > 1 ? (recurse > 0 ? recurse : int.MaxValue) : 0;

			foreach (XmlElement declaration in Elements(from))
			{
				if (declaration.LocalName != "Root")
				{
					continue;
				}
				string rootId = declaration.GetAttribute("Id");
				string versionId = declaration.GetAttribute("VId");
				XmlElement snapshot = (XmlElement)response.AppendChild(response.OwnerDocument.CreateElement("m", "Snapshot", M));
				snapshot.SetAttribute("SId", space.SId.ToString());
				snapshot.SetAttribute("RootId", rootId);
				snapshot.SetAttribute("TNum", space.TNum.ToString());
				List<KeyValuePair<string, XmlElement>> versions;
				if (space.Versions.TryGetValue(rootId, out versions) && versions.Count > 0)
				{
					snapshot.SetAttribute("VId", versions[versions.Count - 1].Key);
				}
				XmlElement root = null;
				if (versionId.Length > 0)
				{
					root = Version(space, rootId, versionId);
					snapshot.SetAttribute("VId", versionId);
				}
				else
				{
					space.Roots.TryGetValue(rootId, out root);
				}
				if (root == null)
				{
					snapshot.SetAttribute("Exists", "false");
					continue;
				}
				if (ifExpired != null && versionId.Length == 0 && ifExpired.GetAttribute("RootId") == rootId)
				{
					long known = long.Parse(ifExpired.GetAttribute("TNum"));
					if (!space.Transactions.Exists(t => t.TNum > known && t.Roots.Contains(rootId)))
					{
						snapshot.SetAttribute("NotExpired", "true");
						continue;
					}
				}
				List<XmlElement> objects = new List<XmlElement>();
				foreach (XmlElement element in Descendants(root))
				{
					if (element.HasAttribute("Id", M))
					{
						objects.Add(element);
					}
				}
				if (select.StartsWith("count("))
				{
					snapshot.SetAttribute("Count", objects.Count.ToString());
					continue;
				}
				foreach (XmlElement candidate in objects)
				{
					if (Matches(candidate, select))
					{
						XmlElement copy = (XmlElement)response.OwnerDocument.ImportNode(candidate, true);
						Cut(copy, depth);
						InjectBinaries(copy, request);
						snapshot.AppendChild(copy);
					}
				}
				snapshot.SetAttribute("Count", objects.Count.ToString());
			}
		}

		/// <summary>m:NoOp: the space's transactions after LastTNum that touched a declared root.</summary>
		private void Poll(XmlElement noOp, XmlElement response, Request request)
		{
			Space space = GetSpace(noOp.GetAttribute("SId"));
			long last = long.Parse(noOp.GetAttribute("LastTNum"));
			List<string> roots = RootIds(noOp);
			foreach (Transaction transaction in space.Transactions)
			{
				if (transaction.TNum > last && roots.Exists(transaction.Roots.Contains))
				{
					Output(transaction.Element, response, request);
				}
			}
		}

		private static bool Matches(XmlElement candidate, string select)
		{
			string id = SelectedId(select);
			if (id != null)
			{
				return candidate.GetAttribute("Id", M) == id;
			}
			MatchCollection terms = Regex.Matches(select, "Contains\\(\\s*(?:[\\w.-]+:)?([\\w.-]+)\\s*,\\s*\"([^\"]*)\"\\s*\\)");
			if (terms.Count == 0)
			{
				return true;
			}
			foreach (Match term in terms)
			{
				string text = term.Groups[2].Value.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&amp;", "&");
				if (Contains(candidate, term.Groups[1].Value, text))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>True when a property of the object (not of its child objects) named name, or extracted as name (m:Extract), holds text.</summary>
		private static bool Contains(XmlElement element, string name, string text)
		{
			foreach (XmlElement child in Elements(element))
			{
				if (child.HasAttribute("Id", M))
				{
					continue;
				}
				if ((child.LocalName == name || HasAttributeValue(child, name)) && child.InnerText.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
				{
					return true;
				}
				if (Contains(child, name, text))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>Objects deeper than depth object levels are cut to stubs carrying m:More="true".</summary>
		private static void Cut(XmlElement element, int depth)
		{
			foreach (XmlElement child in Elements(element))
			{
				if (!child.HasAttribute("Id", M))
				{
					Cut(child, depth);
				}
				else if (depth <= 0)
				{
					while (child.HasChildNodes)
					{
						child.RemoveChild(child.FirstChild);
					}
					child.SetAttribute("More", M, "true");
				}
				else
				{
					Cut(child, depth - 1);
				}
			}
		}

		#endregion

		#region Helpers

		private XmlElement Output(XmlElement element, XmlElement response, Request request)
		{
			XmlElement copy = (XmlElement)response.OwnerDocument.ImportNode(element, true);
			InjectBinaries(copy, request);
			return (XmlElement)response.AppendChild(copy);
		}

		/// <summary>An element carrying m:Hash with base64 content gives its content to the binary store.</summary>
		private void StripBinaries(XmlElement element)
		{
			foreach (XmlElement binary in Descendants(element))
			{
				string hash = binary.GetAttribute("Hash", M);
				if (hash.Length > 0 && Elements(binary).Count == 0 && binary.InnerText.Trim().Length > 0)
				{
					_binaries[hash] = binary.InnerText.Trim();
					binary.IsEmpty = true;
				}
			}
		}

		/// <summary>Binaries go out by content, except the ones whose hash the client named as known.</summary>
		private void InjectBinaries(XmlElement element, Request request)
		{
			if (request.AllHashesKnown)
			{
				return;
			}
			foreach (XmlElement binary in Descendants(element))
			{
				string hash = binary.GetAttribute("Hash", M);
				string content;
				if (hash.Length > 0 && binary.InnerText.Length == 0 && !request.KnownHashes.Contains(hash) && _binaries.TryGetValue(hash, out content))
				{
					binary.InnerText = content;
				}
			}
		}

		/// <summary>An SId or m:TargetSId of "Allocated" stands for the space this request allocated.</summary>
		private static void ResolveAllocated(XmlElement record, Request request)
		{
			foreach (XmlElement element in Descendants(record))
			{
				foreach (XmlAttribute attribute in Attributes(element))
				{
					if ((attribute.LocalName == "SId" || attribute.LocalName == "TargetSId") && attribute.Value == "Allocated")
					{
						if (request.AllocatedSId < 0)
						{
							throw new SoapFault("Fatal", null, "No space was allocated");
						}
						attribute.Value = request.AllocatedSId.ToString();
					}
				}
			}
		}

		private Space NewSpace()
		{
			Space space = new Space { SId = _nextSId++ };
			_spaces[space.SId] = space;
			return space;
		}

		private Space GetSpace(string sid)
		{
			int id;
			Space space;
			if (!int.TryParse(sid, out id) || !_spaces.TryGetValue(id, out space))
			{
				throw new SoapFault("Fatal", null, "Unknown space " + sid);
			}
			return space;
		}

		private static XmlElement Version(Space space, string rootId, string versionId)
		{
			List<KeyValuePair<string, XmlElement>> versions;
			if (space.Versions.TryGetValue(rootId, out versions))
			{
				foreach (KeyValuePair<string, XmlElement> version in versions)
				{
					if (version.Key == versionId)
					{
						return version.Value;
					}
				}
			}
			return null;
		}

		private XmlElement Find(XmlElement root, string id)
		{
			return (XmlElement)root.SelectSingleNode("descendant-or-self::*[@m:Id='" + id + "']", _namespaces);
		}

		private static List<string> RootIds(XmlElement operation)
		{
			List<string> ids = new List<string>();
			foreach (XmlElement element in Elements(operation))
			{
				if (element.LocalName == "Root")
				{
					ids.Add(element.GetAttribute("Id"));
				}
			}
			return ids;
		}

		private static string SelectedId(string select)
		{
			Match match = Regex.Match(select, "@m:Id\\s*=\\s*'([^']*)'");
			return match.Success ? match.Groups[1].Value : null;
		}

		private static string TextOf(XmlElement element)
		{
			string text = "";
			foreach (XmlNode node in element.ChildNodes)
			{
				if (node.NodeType == XmlNodeType.Text || node.NodeType == XmlNodeType.CDATA)
				{
					text += node.Value;
				}
				else if (node.NodeType == XmlNodeType.Element && node.LocalName == "Select")
				{
					text += node.InnerText;
				}
			}
			return text;
		}

		private static bool HasAttributeValue(XmlElement element, string value)
		{
			foreach (XmlAttribute attribute in element.Attributes)
			{
				if (attribute.Value == value || attribute.Value.EndsWith(":" + value))
				{
					return true;
				}
			}
			return false;
		}

		private static void CopyAttribute(XmlElement source, XmlElement target, string localName)
		{
			foreach (XmlAttribute attribute in source.Attributes)
			{
				if (attribute.LocalName == localName)
				{
					target.SetAttribute(localName, attribute.Value);
				}
			}
		}

		private static List<XmlAttribute> Attributes(XmlElement element)
		{
			List<XmlAttribute> list = new List<XmlAttribute>();
			foreach (XmlAttribute attribute in element.Attributes)
			{
				list.Add(attribute);
			}
			return list;
		}

		internal static List<XmlElement> Elements(XmlElement parent)
		{
			List<XmlElement> list = new List<XmlElement>();
			foreach (XmlNode node in parent.ChildNodes)
			{
				if (node is XmlElement)
				{
					list.Add((XmlElement)node);
				}
			}
			return list;
		}

		private static List<XmlElement> Descendants(XmlElement element)
		{
			List<XmlElement> list = new List<XmlElement> { element };
			foreach (XmlNode node in element.GetElementsByTagName("*"))
			{
				list.Add((XmlElement)node);
			}
			return list;
		}

		internal static string B64(Guid id)
		{
			return Convert.ToBase64String(id.ToByteArray());
		}

		#endregion
	}
}
