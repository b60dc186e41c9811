/*
 * Wraps a COM options object, forwarding each extern method to the COM object by its DispId. Three
 * methods set the startup-document choice, and one reads a service URL back as a BSTR.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    /// <summary>
    /// DispIds here reuse values such as 0xeac4 that ApplicationClass also uses; dispatch ids are
    /// scoped per interface, so they do not clash.
    /// </summary>
    [ComImport, ClassInterface(ClassInterfaceType.None), TypeLibType(TypeLibTypeFlags.FCanCreate), Guid("484979DD-CF98-4457-BE30-7C82B399B7F6")]
    public class ApplicationOptionsClass : IApplicationOptions, ApplicationOptions
    {
        // Methods
        [DispId(0xeac4), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDocumentOnStartupNone();
        [DispId(0xeac5), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDocumentOnStartupCreateNew();
        /// <summary>
        /// Only this startup variant takes an argument, a file path passed as a BSTR.
        /// </summary>
        [DispId(0xeac6), MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void SetDocumentOnStartupUseExisting([In, MarshalAs(UnmanagedType.BStr)] string pFilePath);
        [DispId(0x13ccc), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.BStr)]
        public virtual extern string GetTransformationServiceUrl();
    }
}
