// Stands in for the host mind-map application (its application, documents, selection, events,
// transactions, commands, business types and ribbon) so that add-ins can run without it.
// A plain in-memory stand-in: members nothing calls throw NotSupportedException (NotSupported.cs).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Elnerex.DalnoRix.Interop;

namespace Elnerex.DalnoRix.StandIn
{
	public partial class HostApplication : Application
	{
		/// <summary>
		/// Keeps a whole host in memory: the application owns lists of documents, business types,
		/// commands, events and ribbon groups that a test drives directly. NewDocument makes the
		/// new document active. FindCommand finds a command by its caption with '&amp;' removed,
		/// and Run calls UpdateState, then Click only when it left the command enabled.
		/// FireDocumentEvent calls, on a snapshot of the registrations, each one whose mask has the
		/// flag and that asked for after-events. RefreshBusinessTopic raises Refresh on the topic's
		/// registered type. Ribbon groups and controls are inserted at the given index, clamped to
		/// the end of the list.
		/// </summary>
		internal readonly List<HostDocument> m_documents = new List<HostDocument>();
		internal readonly HostBusinessTypes m_businessTypes = new HostBusinessTypes();
		internal readonly HostCommands m_commands = new HostCommands();
		internal readonly HostEvents m_events = new HostEvents();
		internal readonly HostRibbon m_ribbon = new HostRibbon();
		private HostDocument m_activeDocument;

		public HostDocument NewDocument(string centralTopicText)
		{
			HostDocument document = new HostDocument(this, centralTopicText);
			m_documents.Add(document);
			m_activeDocument = document;
			return document;
		}

		public Document ActiveDocument { get { return m_activeDocument; } }
		internal void Activate(HostDocument document) { m_activeDocument = document; }
		public Documents VisibleDocuments { get { return new HostDocuments(m_documents); } }
		public int ActiveFrameHWnd { get { return 0; } }
		public string this[MmDirectory directory]
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "My Maps") + Path.DirectorySeparatorChar; }
		}
		public BusinessTypes BusinessTypes { get { return m_businessTypes; } }
		public Commands Commands { get { return m_commands; } }
		public Events Events { get { return m_events; } }
		public Ribbon Ribbon { get { return m_ribbon; } }

		/// <summary>The commands the add-ins registered, by caption without '&amp;'.</summary>
		public HostCommand FindCommand(string caption)
		{
			return m_commands.m_commands.Find(delegate(HostCommand c) { return c.Caption != null && c.Caption.Replace("&", "") == caption; });
		}

		/// <summary>Fires the document event to every registration for it (after the change).</summary>
		public void FireDocumentEvent(MmDocumentEventFlags flag, object source, bool moved)
		{
			foreach (HostEvent e in m_events.m_events.ToArray())
				if ((e.m_mask & (int)flag) != 0 && e.m_onAfter)
				{
					object extra = new object[] { moved };
					e.FireEvent((int)flag, MmEventTime.mmEventTimeAfter, source, ref extra);
				}
		}

		/// <summary>Host's Refresh on a business topic: fires its business type's Refresh.</summary>
		public void RefreshBusinessTopic(HostTopic topic)
		{
			HostBusinessType type = m_businessTypes.Find(topic.BusinessTopic.BusinessTypeUri);
			if (type != null)
				type.FireRefresh(topic.m_document, topic);
		}
	}

	public partial class HostDocuments : Documents
	{
		private readonly List<HostDocument> m_documents;
		internal HostDocuments(List<HostDocument> documents) { m_documents = documents; }
		public int Count { get { return m_documents.Count; } }
		public IEnumerator GetEnumerator() { return m_documents.GetEnumerator(); }
	}

	public partial class HostDocument : Document
	{
		internal readonly HostApplication m_application;
		internal readonly HostSelection m_selection = new HostSelection();
		internal int m_nextId;

		internal HostDocument(HostApplication application, string centralTopicText)
		{
			m_application = application;
			CentralTopic = new HostTopic(this, null, centralTopicText);
		}

		public HostTopic CentralTopic { get; private set; }
		public Selection Selection { get { return m_selection; } }
		public bool IsEditable { get { return true; } }
		public MmViewMode ActiveViewMode { get { return MmViewMode.mmViewModeMapView; } }

		public void Activate()
		{
			m_application.Activate(this);
		}

		public Range Range(MmRange Range, bool includeFiltered)
		{
			return new HostRange(new List<HostTopic>(CentralTopic.AllTopics()).ConvertAll(t => (object)t));
		}

		public Transaction NewTransaction(string pUndoCaption)
		{
			return new HostTransaction(this);
		}

		public HostTopic FindTopic(int id)
		{
			foreach (HostTopic topic in CentralTopic.AllTopics())
				if (topic.Id == id)
					return topic;
			return null;
		}

		/// <summary>The map as text: one topic a line, indented, with its id, link, business type and attributes.</summary>
		public string Print()
		{
			StringBuilder text = new StringBuilder();
			Print(CentralTopic, 0, text);
			return text.ToString();
		}

		private void Print(HostTopic topic, int depth, StringBuilder text)
		{
			text.Append(new string(' ', depth * 2)).Append(m_selection.m_objects.Contains(topic) ? "* " : "- ");
			text.AppendFormat("[{0}] {1}", topic.Id, topic.Text);
			if (topic.HasHyperlink)
				text.Append("  <").Append(topic.Hyperlink.Address).Append(">");
			string type = topic.BusinessTopic.BusinessTypeUri;
			if (type.Length > 0)
				text.Append("  {").Append(type.Substring(type.LastIndexOf('/') + 1)).Append("}");
			string attributes = topic.GetAttributes("http://elnerex.com/2007/WebDAV/FileExplorer").ToString();
			if (attributes.Length > 0)
				text.Append("  (").Append(attributes).Append(")");
			text.AppendLine();
			foreach (HostTopic sub in topic.m_subTopics)
				Print(sub, depth + 1, text);
		}
	}

	public partial class HostSelection : Selection
	{
		internal readonly List<object> m_objects = new List<object>();

		public Topic PrimaryTopic { get { return (Topic)m_objects.Find(o => o is Topic); } }
		public bool IsMultiple { get { return m_objects.Count > 1; } }
		public bool HasTopic { get { return m_objects.Exists(o => o is Topic); } }
		public bool IsEmpty { get { return m_objects.Count == 0; } }
		public bool IsValid { get { return true; } }
		public IEnumerator GetEnumerator() { return m_objects.ToArray().GetEnumerator(); }

		public void Set(IDocumentObject pObject)
		{
			m_objects.Clear();
			m_objects.Add(pObject);
		}

		internal void Remove(object o)
		{
			m_objects.Remove(o);
		}
	}

	public partial class HostRange : Range
	{
		private readonly List<object> m_objects;
		internal HostRange(List<object> objects) { m_objects = objects; }
		public int Count { get { return m_objects.Count; } }
		/// <summary>1-based, like the host's ranges.</summary>
		public object this[int index] { get { return m_objects[index - 1]; } }
	}

	public partial class HostTransaction : Transaction
	{
		private readonly HostDocument m_document;
		internal HostTransaction(HostDocument document) { m_document = document; }
		public event ITransactionEvents_ExecuteEventHandler Execute;

		/// <summary>Runs the transaction: its Execute handlers get the document.</summary>
		public void Start()
		{
			if (Execute != null)
				Execute(m_document);
		}
	}

	public partial class HostEvents : Events
	{
		internal readonly List<HostEvent> m_events = new List<HostEvent>();

		public Event AddDocumentEvent(int eventMask, bool onBefore, bool onAfter, object pSource)
		{
			HostEvent e = new HostEvent(eventMask, onAfter);
			m_events.Add(e);
			return e;
		}

		public IEnumerator GetEnumerator() { return m_events.GetEnumerator(); }
	}

	public partial class HostEvent : Event
	{
		internal readonly int m_mask;
		internal readonly bool m_onAfter;
		internal HostEvent(int mask, bool onAfter) { m_mask = mask; m_onAfter = onAfter; }
		public event IEventEvents_FireEventHandler Fire;

		internal void FireEvent(int eventFlag, MmEventTime time, object source, ref object extra)
		{
			if (Fire != null)
				Fire(eventFlag, time, source, ref extra);
		}
	}

	public partial class HostBusinessTypes : BusinessTypes
	{
		private readonly List<HostBusinessType> m_types = new List<HostBusinessType>();

		public BusinessType Add(string pUri, string pDisplayName)
		{
			HostBusinessType type = new HostBusinessType(pUri, this);
			m_types.Add(type);
			return type;
		}

		internal HostBusinessType Find(string uri)
		{
			return m_types.Find(t => t.m_uri == uri);
		}

		internal void Remove(HostBusinessType type) { m_types.Remove(type); }
	}

	public partial class HostBusinessType : BusinessType
	{
		internal readonly string m_uri;
		private readonly HostBusinessTypes m_types;
		internal HostBusinessType(string uri, HostBusinessTypes types) { m_uri = uri; m_types = types; }
		public event IBusinessTypeEvents_BusinessTopicAddedEventHandler BusinessTopicAdded;
		public event IBusinessTypeEvents_RefreshEventHandler Refresh;

		public void Delete() { m_types.Remove(this); }

		internal void FireBusinessTopicAdded(Document document, Topic topic)
		{
			if (BusinessTopicAdded != null)
				BusinessTopicAdded(document, topic);
		}

		internal void FireRefresh(Document document, Topic topic)
		{
			if (Refresh != null)
				Refresh(document, topic);
		}
	}

	public partial class HostCommands : Commands
	{
		internal readonly List<HostCommand> m_commands = new List<HostCommand>();

		public Command Add(string pAddInId, string pCommandName)
		{
			HostCommand command = new HostCommand(this);
			m_commands.Add(command);
			return command;
		}
	}

	/// <summary>A command: the host runs UpdateState before it offers a Click.</summary>
	public partial class HostCommand : Command
	{
		private readonly HostCommands m_commands;
		internal HostCommand(HostCommands commands) { m_commands = commands; }
		public string Caption { get; set; }
		public event ICommandEvents_ClickEventHandler Click;
		public event ICommandEvents_UpdateStateEventHandler UpdateState;

		public void Delete() { m_commands.m_commands.Remove(this); }

		/// <summary>Runs UpdateState, then Click if the command is enabled; returns whether it ran.</summary>
		public bool Run()
		{
			bool enabled = true, isChecked = false;
			if (UpdateState != null)
				UpdateState(ref enabled, ref isChecked);
			if (enabled && Click != null)
				Click();
			return enabled;
		}
	}

	public partial class HostRibbon : Ribbon
	{
		private readonly HostRibbonTabs m_tabs = new HostRibbonTabs();
		public RibbonTabs Tabs { get { return m_tabs; } }
	}

	public partial class HostRibbonTabs : RibbonTabs
	{
		private readonly Dictionary<MmRibbonTab, HostRibbonTab> m_tabs = new Dictionary<MmRibbonTab, HostRibbonTab>();

		public ribbonTab FindRibbonTab(MmRibbonTab ribbonTab)
		{
			HostRibbonTab tab;
			if (!m_tabs.TryGetValue(ribbonTab, out tab))
				m_tabs[ribbonTab] = tab = new HostRibbonTab();
			return tab;
		}

		public IEnumerator GetEnumerator() { return m_tabs.Values.GetEnumerator(); }
	}

	public partial class HostRibbonTab : ribbonTab
	{
		internal readonly HostRibbonGroups m_groups = new HostRibbonGroups();
		public RibbonGroups Groups { get { return m_groups; } }
	}

	public partial class HostRibbonGroups : RibbonGroups
	{
		internal readonly List<HostRibbonGroup> m_groups = new List<HostRibbonGroup>();

		public RibbonGroup Add(int index, string DisplayName, string Uri, string collapsedImagePath)
		{
			HostRibbonGroup group = new HostRibbonGroup(this);
			m_groups.Insert(Math.Min(index, m_groups.Count), group);
			return group;
		}

		public IEnumerator GetEnumerator() { return m_groups.GetEnumerator(); }
	}

	public partial class HostRibbonGroup : RibbonGroup
	{
		private readonly HostRibbonGroups m_groups;
		internal readonly HostControls m_controls = new HostControls();
		internal HostRibbonGroup(HostRibbonGroups groups) { m_groups = groups; }
		public Controls GroupControls { get { return m_controls; } }
		public void Delete() { m_groups.m_groups.Remove(this); }
	}

	public partial class HostControls : Controls
	{
		internal readonly List<HostControl> m_controls = new List<HostControl>();

		public Control AddButton(Command pCommand, int index) { return Add(pCommand, index); }
		public Control AddSplitButton(Command pCommand, int index) { return Add(pCommand, index); }

		private Control Add(Command command, int index)
		{
			HostControl control = new HostControl(command);
			m_controls.Insert(Math.Min(index, m_controls.Count), control);
			return control;
		}

		public IEnumerator GetEnumerator() { return m_controls.GetEnumerator(); }
	}

	public partial class HostControl : Control
	{
		internal readonly Command m_command;
		private readonly HostControls m_controls = new HostControls();
		internal HostControl(Command command) { m_command = command; }
		public Controls Controls { get { return m_controls; } }
	}
}
