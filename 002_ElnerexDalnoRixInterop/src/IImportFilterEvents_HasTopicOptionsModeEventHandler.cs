/*
 * Mirrors HasTopicOptionsMode; the out parameter forces every handler to assign the flag.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [ComVisible (false)]
  public delegate void IImportFilterEvents_HasTopicOptionsModeEventHandler ([Out] out bool pHasTopicOptionsMode);
}
