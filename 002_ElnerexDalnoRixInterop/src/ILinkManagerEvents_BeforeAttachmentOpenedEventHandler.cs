/*
 * Mirrors BeforeAttachmentOpened and keeps pCancel as ref, so a handler may leave it unassigned
 * and the incoming value stands.
 */
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [ComVisible (false)]
  public delegate void ILinkManagerEvents_BeforeAttachmentOpenedEventHandler (
    [MarshalAs (UnmanagedType.Interface)] Document pDocument,
    [MarshalAs (UnmanagedType.Interface)] Topic pTopic,
    [MarshalAs (UnmanagedType.Interface)] Attachment pAttachment,
    ref bool pCancel);
}
