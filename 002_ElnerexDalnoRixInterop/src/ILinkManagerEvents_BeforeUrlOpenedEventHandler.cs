/*
 * Mirrors BeforeUrlOpened; the URL arrives as a BSTR and pCancel stays ref.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [ComVisible (false)]
  public delegate void ILinkManagerEvents_BeforeUrlOpenedEventHandler ([MarshalAs (UnmanagedType.BStr)] string pUrl, ref bool pCancel);
}
