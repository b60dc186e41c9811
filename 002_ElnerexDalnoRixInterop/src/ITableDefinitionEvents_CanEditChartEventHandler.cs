/*
 * Managed handler signature for the CanEditChart event; the handler must assign pCanEditChart.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComVisible(false)]
public delegate void ITableDefinitionEvents_CanEditChartEventHandler(out bool pCanEditChart);
