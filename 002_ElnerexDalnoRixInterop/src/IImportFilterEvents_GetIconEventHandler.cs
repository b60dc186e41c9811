/*
 * Mirrors IImportFilterEvents.GetIcon, but the out parameter forces every handler to assign the
 * path.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [ComVisible (false)]
  public delegate void IImportFilterEvents_GetIconEventHandler ([MarshalAs (UnmanagedType.BStr), Out] out string ppPathToIcon);
}
