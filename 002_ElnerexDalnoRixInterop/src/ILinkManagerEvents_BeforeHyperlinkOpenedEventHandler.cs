/*
 * Same shape as the attachment handler but with a Hyperlink; pCancel is ref, so assigning it is
 * optional.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [ComVisible (false)]
  public delegate void ILinkManagerEvents_BeforeHyperlinkOpenedEventHandler (
    [MarshalAs (UnmanagedType.Interface)] Document pDocument,
    [MarshalAs (UnmanagedType.Interface)] Topic pTopic,
    [MarshalAs (UnmanagedType.Interface)] Hyperlink pHyperlink,
    ref bool pCancel);
}
