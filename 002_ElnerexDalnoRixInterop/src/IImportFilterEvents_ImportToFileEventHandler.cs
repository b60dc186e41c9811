/*
 * Mirrors ImportToFile's source and destination BSTR paths; out makes every handler assign
 * pSucceeded before returning.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [ComVisible (false)]
  public delegate void IImportFilterEvents_ImportToFileEventHandler ([In] [MarshalAs (UnmanagedType.BStr)] string pSrcFilename, [In] [MarshalAs (UnmanagedType.BStr)] string pDstFilename, [Out] out bool pSucceeded);
}
