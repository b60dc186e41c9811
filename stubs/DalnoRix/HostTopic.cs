// Stands in for the host mind-map application's map objects (topics, hyperlinks, custom
// attributes, business topics, data containers): a plain in-memory map, not the host itself.
using System;
using System.Collections;
using System.Collections.Generic;

using Elnerex.DalnoRix.Interop;

namespace Elnerex.DalnoRix.StandIn
{
	public partial class HostTopic : Topic
	{
		/// <summary>
		/// Holds the map as a tree of topics numbered from the document's counter, so the central
		/// topic is 0. AddSubTopic raises the object-added document event. Delete detaches a
		/// subtree, removes it from the selection and marks every topic in it invalid; the central
		/// topic cannot be deleted. Attributes are kept per namespace, created on first read, and a
		/// missing value reads as empty. Setting a business type URI raises BusinessTopicAdded only
		/// when the URI changes and that type is registered.
		/// </summary>
		internal readonly HostDocument m_document;
		internal readonly List<HostTopic> m_subTopics = new List<HostTopic>();
		private readonly Dictionary<string, HostCustomAttributes> m_attributes = new Dictionary<string, HostCustomAttributes>();
		private HostHyperlink m_hyperlink;
		private bool m_valid = true;

		internal HostTopic(HostDocument document, HostTopic parent, string text)
		{
			m_document = document;
			Parent = parent;
			Text = text;
			Id = document.m_nextId++;
			BusinessTopic = new HostBusinessTopic(this);
			DataContainer = new HostDataContainer();
		}

		public int Id { get; private set; }
		public string Text { get; set; }
		internal HostTopic Parent { get; private set; }
		public int LevelOfDetail { get; private set; }

		public Document Document { get { return m_document; } }
		public Topic ParentTopic { get { return Parent; } }
		public BusinessTopic BusinessTopic { get; private set; }
		public DataContainer DataContainer { get; private set; }
		public Hyperlink Hyperlink { get { return m_hyperlink; } }
		public bool HasHyperlink { get { return m_hyperlink != null; } }
		public bool IsValid { get { return m_valid; } }
		public bool IsCentralTopic { get { return Parent == null; } }
		public bool IsCalloutTopic { get { return false; } }
		public bool IsFloatingTopic { get { return false; } }
		public bool IsSummaryTopic { get { return false; } }

		public Topic AddSubTopic(string pText)
		{
			HostTopic topic = new HostTopic(m_document, this, pText);
			m_subTopics.Add(topic);
			m_document.m_application.FireDocumentEvent(MmDocumentEventFlags.mmEventFlagObjectAdded, topic, false);
			return topic;
		}

		public Topics get_SubTopics(bool includeFiltered)
		{
			return new HostTopics(m_subTopics);
		}

		public Hyperlink CreateHyperlink(string pAddress)
		{
			m_hyperlink = new HostHyperlink(pAddress);
			return m_hyperlink;
		}

		public CustomAttributes GetAttributes(string pNamespaceUri)
		{
			HostCustomAttributes attributes;
			if (!m_attributes.TryGetValue(pNamespaceUri, out attributes))
				m_attributes[pNamespaceUri] = attributes = new HostCustomAttributes();
			return attributes;
		}

		public void Delete()
		{
			if (Parent == null)
				throw new InvalidOperationException("The central topic cannot be deleted.");
			Parent.m_subTopics.Remove(this);
			m_document.m_selection.Remove(this);
			foreach (HostTopic topic in AllTopics())
				topic.m_valid = false;
		}

		public void Focus() { }

		public void SetLevelOfDetail(int Level)
		{
			LevelOfDetail = Level;
		}

		/// <summary>This topic and all below it, depth first.</summary>
		public IEnumerable<HostTopic> AllTopics()
		{
			yield return this;
			foreach (HostTopic sub in m_subTopics.ToArray())
				foreach (HostTopic topic in sub.AllTopics())
					yield return topic;
		}
	}

	public partial class HostTopics : Topics
	{
		private readonly List<HostTopic> m_topics;
		internal HostTopics(List<HostTopic> topics) { m_topics = new List<HostTopic>(topics); }
		public int Count { get { return m_topics.Count; } }
		public IEnumerator GetEnumerator() { return m_topics.GetEnumerator(); }
	}

	public partial class HostHyperlink : Hyperlink
	{
		/// <summary>A link given as a full path or URL is absolute, like the host makes it.</summary>
		internal HostHyperlink(string address)
		{
			Address = address;
			Absolute = System.IO.Path.IsPathRooted(address) || Uri.IsWellFormedUriString(address, UriKind.Absolute);
		}
		public string Address { get; set; }
		public bool Absolute { get; set; }
	}

	public partial class HostCustomAttributes : CustomAttributes
	{
		private readonly Dictionary<string, string> m_values = new Dictionary<string, string>();

		public string GetAttributeValue(string pName)
		{
			string value;
			return m_values.TryGetValue(pName, out value) ? value : string.Empty;
		}

		public void SetAttributeValue(string pName, string pValue)
		{
			m_values[pName] = pValue;
		}

		public void DeleteAll()
		{
			m_values.Clear();
		}

		public override string ToString()
		{
			List<string> pairs = new List<string>();
			foreach (KeyValuePair<string, string> pair in m_values)
				pairs.Add(pair.Key + "=" + pair.Value);
			return string.Join(",", pairs.ToArray());
		}
	}

	/// <summary>Setting a business type URI fires that type's BusinessTopicAdded.</summary>
	public partial class HostBusinessTopic : BusinessTopic
	{
		private readonly HostTopic m_topic;
		private string m_uri = string.Empty;
		internal HostBusinessTopic(HostTopic topic) { m_topic = topic; }

		public string BusinessTypeUri
		{
			get { return m_uri; }
			set
			{
				if (m_uri == value)
					return;
				m_uri = value;
				HostBusinessType type = m_topic.m_document.m_application.m_businessTypes.Find(value);
				if (type != null)
					type.FireBusinessTopicAdded(m_topic.m_document, m_topic);
			}
		}
	}

	public partial class HostDataContainer : DataContainer
	{
		public bool Visible { get; set; } = true;
	}
}
