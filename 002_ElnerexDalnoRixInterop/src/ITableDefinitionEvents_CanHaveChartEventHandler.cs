/*
 * Managed handler signature for the CanHaveChart event; the handler must assign pCanHaveChart.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComVisible(false)]
public delegate void ITableDefinitionEvents_CanHaveChartEventHandler(out bool pCanHaveChart);
