/*
 * Managed handler signature for the Execute event, which receives the Table as a COM interface.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComVisible(false)]
public delegate void ITableTransactionEvents_ExecuteEventHandler([In][MarshalAs(UnmanagedType.Interface)] Table pTable);
