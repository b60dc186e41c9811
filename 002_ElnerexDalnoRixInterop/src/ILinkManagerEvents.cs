/*
 * Declares a dispatch-only interface whose three members are invoked by DispId. Each receives a
 * document, a topic and a Hyperlink or an Attachment, or else a URL string, plus a ref bool
 * pCancel. Because pCancel is ref, a sink sees the incoming value, and whatever it assigns is
 * carried back; leaving it untouched returns the incoming value.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("1DB8252B-9C39-471C-A796-DBA4ED4CE976")]
  [TypeLibType (TypeLibTypeFlags.FDispatchable)]
  [InterfaceType (ComInterfaceType.InterfaceIsIDispatch)]
  [ComImport]
  public interface ILinkManagerEvents
  {
    [DispId (1)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void BeforeHyperlinkOpened (
      [MarshalAs (UnmanagedType.Interface)] Document pDocument,
      [MarshalAs (UnmanagedType.Interface)] Topic pTopic,
      [MarshalAs (UnmanagedType.Interface)] Hyperlink pHyperlink,
      ref bool pCancel);

    [DispId (2)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void BeforeAttachmentOpened (
      [MarshalAs (UnmanagedType.Interface)] Document pDocument,
      [MarshalAs (UnmanagedType.Interface)] Topic pTopic,
      [MarshalAs (UnmanagedType.Interface)] Attachment pAttachment,
      ref bool pCancel);

    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    [DispId (3)]
    void BeforeUrlOpened ([MarshalAs (UnmanagedType.BStr)] string pUrl, ref bool pCancel);
  }
}
