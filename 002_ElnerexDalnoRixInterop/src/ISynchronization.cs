/*
 * Reads two 64-bit bitsets, dirty and generation, from a native object as pairs of 32-bit halves.
 * ResetBitsets clears them and takes no arguments.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [Guid("17E1277B-4BD0-4DD6-A74F-BFF450FC6245"), ComImport, TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
    public interface ISynchronization
    {
        [DispId(100), MethodImpl(MethodImplOptions.InternalCall)]
        void ResetBitsets();
        /// <summary>
        /// To rebuild the 64-bit value, cast the lower half to uint before combining. For example,
        /// lower -1 with upper 1 gives 0x1FFFFFFFF as ((long)upper &lt;&lt; 32) | (uint)lower;
        /// without the cast, the sign bit of the lower half spreads into the upper half.
        /// </summary>
        [DispId(101), MethodImpl(MethodImplOptions.InternalCall)]
        void GetDirtyBitset(out int pLower32Bit, out int pUpper32Bit);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(102)]
        void GetGenerationBitset(out int pLower32Bit, out int pUpper32Bit);
    }
}
