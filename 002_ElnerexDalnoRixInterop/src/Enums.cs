/*
 * Enumerations passed to and from the host through COM; for each member it is the numeric value,
 * not the name, that crosses that boundary.
 */
namespace Elnerex.DalnoRix.Interop
{
	using System;
	using System.Collections;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;

	// Enumerations.

	public enum MmNumberingLevelStyle
	{

	}

	public enum MmPasteSpecialPriority
	{

	}

	public enum MmPublishViewMode
	{

	}

	public enum MmRange
	{
		/// <summary>
		/// Explicit value 1, so a caller writing mmRangeAllTopics passes the integer 1; renumbering
		/// it changes what the host receives.
		/// </summary>
		mmRangeAllTopics = 1
	}

	public enum MmRibbonTab
	{
		mmRibbonTabInsert = 2
	}

	public enum MmRole
	{

	}

	public enum MmStandardTopicShape
	{

	}

	public enum MmStockIcon
	{

	}

	public enum MmSystemColor
	{

	}

	public enum MmTaskPriority
	{

	}

	public enum MmTopicFilterOption
	{

	}

	public enum MmWebExportHyperlinkType
	{

	}

	public enum MmXmlSchemaVersionPart
	{

	}

	public enum MmXmlSchemaVersionSuffix
	{

	}

	public enum MmZoomOption
	{

	}

	public enum MmViewMode
	{
		mmViewModeMapView = 0
	}
}
