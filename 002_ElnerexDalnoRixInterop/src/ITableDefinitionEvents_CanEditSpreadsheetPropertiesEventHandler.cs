/*
 * Managed handler signature for the CanEditSpreadsheetProperties event; the handler must assign
 * its answer.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComVisible(false)]
public delegate void ITableDefinitionEvents_CanEditSpreadsheetPropertiesEventHandler(out bool pCanEditProperties);
