/*
 * Declares a dual COM interface extending ICallbackBase with one runtime-implemented Commit
 * method, reached by vtable slot or by DispId 3101, which takes no arguments and returns nothing.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
  [Guid ("CCD809EB-0EE7-4764-BC41-31B5EBC66ECB")]
  [TypeLibType (TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDual | TypeLibTypeFlags.FDispatchable)]
  [InterfaceType (ComInterfaceType.InterfaceIsDual)]
  [ComImport]
  public interface IImportFilter : ICallbackBase
  {
    [DispId (3101)]
    [MethodImpl (MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
    void Commit ();
  }
}
