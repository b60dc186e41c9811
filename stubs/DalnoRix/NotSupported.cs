// Stands in for the host application's members that nothing calls: each throws NotSupportedException.
using System;

using Elnerex.DalnoRix.Interop;

namespace Elnerex.DalnoRix.StandIn
{
	public partial class HostApplication
	{
		void IApplication.AddXmlSchema(object input, string pNamespaceUri, string pLocationUrl, string pPrefix) { throw new NotSupportedException(); }
		void IApplication.AddXmlSchemaFromUrl(string pLocationUrl, string pNamespaceUri, string pPrefix) { throw new NotSupportedException(); }
		MmLicense IApplication.CheckLicense(string licenseKey) { throw new NotSupportedException(); }
		bool IApplication.ContainsAttributesNamespace(string pNamespaceUri) { throw new NotSupportedException(); }
		Document IApplication.FindDocumentByInstanceId(string pInstanceId) { throw new NotSupportedException(); }
		object IApplication.GetAddInByInterfaceId(string iid) { throw new NotSupportedException(); }
		object IApplication.GetAddInByProgramId(string progId) { throw new NotSupportedException(); }
		CustomAttributes IApplication.GetAttributes(string pNamespaceUri) { throw new NotSupportedException(); }
		bool IApplication.GetCustomAttributeEmitsUndoHistory(string Uri) { throw new NotSupportedException(); }
		bool IApplication.GetCustomAttributeIsCopied(string Uri) { throw new NotSupportedException(); }
		bool IApplication.GetCustomAttributeIsModifyingDocument(string Uri) { throw new NotSupportedException(); }
		bool IApplication.GetCustomAttributeIsPersonalized(string Uri) { throw new NotSupportedException(); }
		FileDialog IApplication.GetFileDialog(MmFileDialogType DialogType) { throw new NotSupportedException(); }
		string IApplication.GetPath(MmDirectory directory) { throw new NotSupportedException(); }
		bool IApplication.GetProductExpired() { throw new NotSupportedException(); }
		bool IApplication.GetTrialExpired() { throw new NotSupportedException(); }
		int IApplication.GetXmlSchemaVersion(string pNamespaceUri, bool basicVersion, MmXmlSchemaVersionPart versionPart) { throw new NotSupportedException(); }
		MmXmlSchemaVersionSuffix IApplication.GetXmlSchemaVersionSuffix(string pNamespaceUri) { throw new NotSupportedException(); }
		void IApplication.RunMacro(string pFileName) { throw new NotSupportedException(); }
		void IApplication.SendEmail(string pTo, string pSubject, string pBody) { throw new NotSupportedException(); }
		void IApplication.SetCustomAttributeEmitsUndoHistory(string Uri, bool pVal) { throw new NotSupportedException(); }
		void IApplication.SetCustomAttributeIsCopied(string Uri, bool pVal) { throw new NotSupportedException(); }
		void IApplication.SetCustomAttributeIsModifyingDocument(string Uri, bool pVal) { throw new NotSupportedException(); }
		void IApplication.SetCustomAttributeIsPersonalized(string Uri, bool pVal) { throw new NotSupportedException(); }
		void IApplication.ShowHelp(int helpId) { throw new NotSupportedException(); }
		void IApplication.UpdateUIState() { throw new NotSupportedException(); }
		FileDialog IApplication.get_FileDialog(MmFileDialogType DialogType) { throw new NotSupportedException(); }
		string IApplication.get_Path(MmDirectory directory) { throw new NotSupportedException(); }
	}

	public partial class HostCommand
	{
		event ICommandEvents_UpdateCommandEventHandler ICommandEvents_Event.UpdateCommand { add { throw new NotSupportedException(); } remove { throw new NotSupportedException(); } }
	}

	public partial class HostDocument
	{
		bool IBaseObject.get_HasAttributesNamespace(string pNamespaceUri) { throw new NotSupportedException(); }
		void IDocument.AssignMapMarkers(string pFileName) { throw new NotSupportedException(); }
		void IDocument.AssignStyle(string pFileName) { throw new NotSupportedException(); }
		void IDocument.CenterInView() { throw new NotSupportedException(); }
		void IDocument.Close() { throw new NotSupportedException(); }
		bool IDocument.ContainsAttributesNamespace(string pNamespaceUri) { throw new NotSupportedException(); }
		void IDocument.ExportMapMarkers(string pFileName) { throw new NotSupportedException(); }
		void IDocument.ExportStyle(string pFileName) { throw new NotSupportedException(); }
		IDocumentObject IDocument.FindByGuid(string pGuid) { throw new NotSupportedException(); }
		Topics IDocument.GetAllBusinessTopics(string pBusinessTypeUri) { throw new NotSupportedException(); }
		CustomAttributes IDocument.GetAttributes(string pNamespaceUri) { throw new NotSupportedException(); }
		void IDocument.GetBoundingRect(out float pTop, out float pLeft, out float pWidth, out float pHeight) { throw new NotSupportedException(); }
		IDocumentObject IDocument.GetObjectByPoint(float x, float y) { throw new NotSupportedException(); }
		void IDocument.GetScrollPosition(out float pX, out float pY) { throw new NotSupportedException(); }
		void IDocument.GetVisibleRect(out float pTop, out float pLeft, out float pWidth, out float pHeight) { throw new NotSupportedException(); }
		bool IDocument.IsEditableFor(MmContributorPermissions contributorPermissions) { throw new NotSupportedException(); }
		void IDocument.OptimizeForWeb(bool compressImages) { throw new NotSupportedException(); }
		void IDocument.QuickPrint() { throw new NotSupportedException(); }
		void IDocument.Save() { throw new NotSupportedException(); }
		void IDocument.SaveAs(string pFileName, bool saveAsCopy) { throw new NotSupportedException(); }
		void IDocument.SaveAsWithVersionOption(bool maintainCurrentVersion, string pFileName, bool saveAsCopy) { throw new NotSupportedException(); }
		void IDocument.SavePercentageIcon(int Percentage, string pPath, MmGraphicType graphicType, bool ReadOnly) { throw new NotSupportedException(); }
		void IDocument.SavePriorityIcon(MmTaskPriority Priority, string pPath, MmGraphicType graphicType, bool ReadOnly) { throw new NotSupportedException(); }
		void IDocument.SaveWithPreviewPng(string pPreviewPngPath) { throw new NotSupportedException(); }
		void IDocument.SaveWithVersionOption(bool maintainCurrentVersion) { throw new NotSupportedException(); }
		void IDocument.SetModified(bool IsModified) { throw new NotSupportedException(); }
		void IDocument.SetScrollPosition(float x, float y) { throw new NotSupportedException(); }
		bool IDocument.ShowCoEditingDisabledWarning() { throw new NotSupportedException(); }
		void IDocument.Zoom(MmZoomOption Zoom) { throw new NotSupportedException(); }
		Topics IDocument.get_FloatingTopics(bool includeFiltered) { throw new NotSupportedException(); }
		bool IDocument.get_HasAttributesNamespace(string pNamespaceUri) { throw new NotSupportedException(); }
	}

	public partial class HostEvents
	{
		Event IEvents.AddUserInterfaceEvent(int eventMask, bool onBefore, bool onAfter, object pSource) { throw new NotSupportedException(); }
	}

	public partial class HostHyperlink
	{
		void IHyperlink.Delete() { throw new NotSupportedException(); }
		void IHyperlink.Follow() { throw new NotSupportedException(); }
		void IHyperlink.Open(bool allowInterruptionByUi) { throw new NotSupportedException(); }
		void IHyperlink.SaveIcon(string pPath, MmGraphicType graphicType) { throw new NotSupportedException(); }
	}

	public partial class HostRibbon
	{
		bool IRibbon.ContainsCommand(Command pCommand) { throw new NotSupportedException(); }
	}

	public partial class HostRibbonGroups
	{
		RibbonGroup IRibbonGroups.FindRibbonGroupByUri(string Uri) { throw new NotSupportedException(); }
	}

	public partial class HostRibbonTab
	{
		void IRibbonTab.Delete() { throw new NotSupportedException(); }
	}

	public partial class HostRibbonTabs
	{
		ribbonTab IRibbonTabs.Add(int index, string DisplayName, string Uri) { throw new NotSupportedException(); }
		ribbonTab IRibbonTabs.FindRibbonTabByUri(string Uri) { throw new NotSupportedException(); }
	}

	public partial class HostSelection
	{
		void ISelection.Add(IDocumentObject pObject) { throw new NotSupportedException(); }
		bool ISelection.CanCopy(object pClipboard) { throw new NotSupportedException(); }
		bool ISelection.CanCut(object pClipboard) { throw new NotSupportedException(); }
		bool ISelection.CanPaste(object pClipboard) { throw new NotSupportedException(); }
		bool ISelection.CanPasteSpecial(MmPasteSpecialPriority pastePriority, object pClipboard) { throw new NotSupportedException(); }
		bool ISelection.ContainsObject(IDocumentObject pObject) { throw new NotSupportedException(); }
		void ISelection.Copy(object pClipboard) { throw new NotSupportedException(); }
		void ISelection.Cut(object pClipboard) { throw new NotSupportedException(); }
		void ISelection.Paste(object pClipboard) { throw new NotSupportedException(); }
		void ISelection.PasteSpecial(MmPasteSpecialPriority pastePriority, object pClipboard) { throw new NotSupportedException(); }
		void ISelection.Remove(IDocumentObject pObject) { throw new NotSupportedException(); }
		void ISelection.RemoveAll() { throw new NotSupportedException(); }
		bool ISelection.get_HasObject(IDocumentObject pObject) { throw new NotSupportedException(); }
	}

	public partial class HostTopic
	{
		void IDocumentObject.CenterInView() { throw new NotSupportedException(); }
		void IDocumentObject.GetToXml(ref object pVal) { throw new NotSupportedException(); }
		void IDocumentObject.ResetDirty() { throw new NotSupportedException(); }
		void IDocumentObject.ResetToStyle() { throw new NotSupportedException(); }
		void IDocumentObject.SaveToStyle() { throw new NotSupportedException(); }
		void IDocumentObject.SelectOnly() { throw new NotSupportedException(); }
		void IDocumentObject.SetFromXml(object val) { throw new NotSupportedException(); }
		void IDocumentObject.SetFromXmlString(string pXml, bool validate) { throw new NotSupportedException(); }
		void IDocumentObject.SetFromXmlUrl(string pUrl) { throw new NotSupportedException(); }
		void IDocumentObject.SnapIntoView() { throw new NotSupportedException(); }
		void IDocumentObject.TransformFromXml(object inputVal, object transformationVal) { throw new NotSupportedException(); }
		void IDocumentObject.TransformToXml(ref object pOutputVal, object transformationVal) { throw new NotSupportedException(); }
		void IDocumentObject.TransformWithUrlFromUrlXml(string pInputUrl, string pTransformationUrl) { throw new NotSupportedException(); }
		void IDocumentObject.TransformWithUrlFromXml(object inputVal, string pTransformationUrl) { throw new NotSupportedException(); }
		void IDocumentObject.TransformWithUrlToXml(ref object pOutputVal, string pTransformationUrl) { throw new NotSupportedException(); }
		Topic ITopic.AddBalancedSubTopic(string pText) { throw new NotSupportedException(); }
		void ITopic.AddControlStripType(string pControlStripTypeUri) { throw new NotSupportedException(); }
		Topic ITopic.AddNewTopic(string pText) { throw new NotSupportedException(); }
		void ITopic.CenterInView() { throw new NotSupportedException(); }
		bool ITopic.ContainsAttributesNamespace(string pNamespaceUri) { throw new NotSupportedException(); }
		bool ITopic.ContainsControlStripType(string pControlStripTypeUri) { throw new NotSupportedException(); }
		Boundary ITopic.CreateBoundary() { throw new NotSupportedException(); }
		Hyperlink ITopic.CreateHyperlinkToTopic(string pTopicLabel, string pAddress) { throw new NotSupportedException(); }
		Hyperlink ITopic.CreateHyperlinkToTopicByGuid(string pTopicGuid, string pAddress) { throw new NotSupportedException(); }
		Image ITopic.CreateImage(string pFileName) { throw new NotSupportedException(); }
		int ITopic.Find(string pPattern, int MmFindFlags, int startPos) { throw new NotSupportedException(); }
		int ITopic.FindNext() { throw new NotSupportedException(); }
		void ITopic.GetBoundingRect(out float pTop, out float pLeft, out float pWidth, out float pHeight) { throw new NotSupportedException(); }
		void ITopic.GetOffset(out float pxOffset, out float pyOffset) { throw new NotSupportedException(); }
		void ITopic.GetToXml(ref object pVal) { throw new NotSupportedException(); }
		void ITopic.HideFrame() { throw new NotSupportedException(); }
		TopicFinder ITopic.NewTopicFinder() { throw new NotSupportedException(); }
		void ITopic.RemoveControlStripType(string pControlStripTypeUri) { throw new NotSupportedException(); }
		void ITopic.ResetDirty() { throw new NotSupportedException(); }
		void ITopic.ResetToStyle() { throw new NotSupportedException(); }
		void ITopic.SaveToStyle() { throw new NotSupportedException(); }
		void ITopic.SelectOnly() { throw new NotSupportedException(); }
		void ITopic.SetDependency(Topic pTopic, MmDependencyType DependencyType) { throw new NotSupportedException(); }
		void ITopic.SetFromXml(object val) { throw new NotSupportedException(); }
		void ITopic.SetFromXmlString(string pXml, bool validate) { throw new NotSupportedException(); }
		void ITopic.SetFromXmlUrl(string pUrl) { throw new NotSupportedException(); }
		void ITopic.SetMainTopicOffset(float xOffset, float yOffset) { throw new NotSupportedException(); }
		void ITopic.SetOffset(float xOffset, float yOffset) { throw new NotSupportedException(); }
		void ITopic.Show() { throw new NotSupportedException(); }
		void ITopic.ShowFrame(int Level, Color pFillColor, Color pLineColor, int LineWidth, MmLineDashStyle lineStyle) { throw new NotSupportedException(); }
		void ITopic.SnapIntoView() { throw new NotSupportedException(); }
		void ITopic.TransformFromXml(object inputVal, object transformationVal) { throw new NotSupportedException(); }
		void ITopic.TransformToXml(ref object pOutputVal, object transformationVal) { throw new NotSupportedException(); }
		void ITopic.TransformWithUrlFromUrlXml(string pInputUrl, string pTransformationUrl) { throw new NotSupportedException(); }
		void ITopic.TransformWithUrlFromXml(object inputVal, string pTransformationUrl) { throw new NotSupportedException(); }
		void ITopic.TransformWithUrlToXml(ref object pOutputVal, string pTransformationUrl) { throw new NotSupportedException(); }
		Topics ITopic.get_CalloutTopics(bool includeFiltered) { throw new NotSupportedException(); }
		bool ITopic.get_HasAttributesNamespace(string pNamespaceUri) { throw new NotSupportedException(); }
		Icons ITopic.get_Icons(bool includeAutomatic) { throw new NotSupportedException(); }
		Relationships ITopic.get_Relationships(bool includeFiltered) { throw new NotSupportedException(); }
	}

	public partial class HostTopics
	{
		Topic ITopics.Add(string pTemplateFile) { throw new NotSupportedException(); }
		Topic ITopics.AddWithGuid(string pGuid) { throw new NotSupportedException(); }
		void ITopics.Insert(Topic pTopic, int index) { throw new NotSupportedException(); }
	}

	public partial class HostTransaction
	{
		void ITransaction.Begin() { throw new NotSupportedException(); }
		void ITransaction.Commit() { throw new NotSupportedException(); }
		void ITransaction.End() { throw new NotSupportedException(); }
	}
}
