/*
 * Imports a COM class whose three members enable, disable or query one effect type at a time. Each
 * call goes through an extern stub to the COM object, with the MmEffectType value passed by value.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop
{
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("33680B7D-C32F-4CE3-AF17-1629874CDAA8")]
    [ComImport]
    public class TopicConditionalFormattingSettingsClass : ITopicConditionalFormattingSettings, TopicConditionalFormattingSettings
    {
        /// <summary>
        /// The result is a bool, marshaled as VARIANT_BOOL under COM interop defaults.
        /// </summary>
        [DispId(190002)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern bool IsEffectTypeEnabled([In] MmEffectType effectTypeName);

        [DispId(190003)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void DisableEffectType([In] MmEffectType effectTypeName);

        [DispId(190004)]
        [MethodImpl(MethodImplOptions.InternalCall)]
        public virtual extern void EnableEffectType([In] MmEffectType effectTypeName);
    }
}
