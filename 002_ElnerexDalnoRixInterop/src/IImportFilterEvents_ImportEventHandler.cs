/*
 * Mirrors IImportFilterEvents.Import; out forces each handler to set pSucceeded before returning.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [ComVisible (false)]
  public delegate void IImportFilterEvents_ImportEventHandler ([In] [MarshalAs (UnmanagedType.BStr)] string pFileName, [Out] out bool pSucceeded);
}
