/*
 * Parameterless handler mirroring InvokeTopicOptionsMode, excluded from COM by ComVisible(false).
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [ComVisible (false)]
  public delegate void IImportFilterEvents_InvokeTopicOptionsModeEventHandler ();
}
