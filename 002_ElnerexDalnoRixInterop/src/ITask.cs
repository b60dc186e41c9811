/*
 * Declares a dual COM interface for reading and writing a task's duration, effort and per-resource
 * load and cost. Duration and effort are read and written in a caller-chosen MmDurationUnit, and
 * each is available as an int and as a hidden double pair. Resources are named by BSTR strings.
 * Custom resources map a name to a URI and an id, which FindCustomResource returns and
 * SetCustomResource stores.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elnerex.DalnoRix.Interop;

[ComImport]
[TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable)]
[Guid("A77662D8-D9A7-45A7-808A-B850CB94C935")]
public interface ITask
{
    /// <summary>
    /// The unit argument picks the unit of the returned int. GetDurationDouble further down gives
    /// the same reading as a double.
    /// </summary>
    [DispId(100)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetDuration([In] MmDurationUnit unit);

    [DispId(101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDuration([In] MmDurationUnit unit, [In] int duration);

    /// <summary>
    /// GetResourcesLoad and SetResourcesLoad exchange the load as an int. GetResourceDLoad and
    /// SetResourceDLoad under DispIds 200101 and 200102 carry it as a double.
    /// </summary>
    [DispId(90101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetResourcesLoad([In][MarshalAs(UnmanagedType.BStr)] string resource);

    [DispId(90102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetResourcesLoad([In][MarshalAs(UnmanagedType.BStr)] string resource, [In] int resourcesLoad);

    [DispId(101101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    int GetEffort([In] MmDurationUnit unit);

    [DispId(101102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetEffort([In] MmDurationUnit unit, [In] int effort);

    /// <summary>
    /// pResourceName goes in, and both the URI and the id come back as BSTRs converted to managed
    /// strings through out parameters.
    /// </summary>
    [DispId(161101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void FindCustomResource([In][MarshalAs(UnmanagedType.BStr)] string pResourceName, [MarshalAs(UnmanagedType.BStr)] out string ppResourceUri, [MarshalAs(UnmanagedType.BStr)] out string ppResourceId);

    [DispId(161102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetCustomResource([In][MarshalAs(UnmanagedType.BStr)] string pResourceName, [In][MarshalAs(UnmanagedType.BStr)] string pResourceUri, [In][MarshalAs(UnmanagedType.BStr)] string pResourceId);

    [DispId(190003)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    bool IsResourceRemovingLockedByConditionalFormatting([In][MarshalAs(UnmanagedType.BStr)] string pResourceName);

    [DispId(200101)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetResourceDLoad([In][MarshalAs(UnmanagedType.BStr)] string resource);

    [DispId(200102)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetResourceDLoad([In][MarshalAs(UnmanagedType.BStr)] string resource, [In] double resourceLoad);

    [DispId(200103)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetResourceCost([In][MarshalAs(UnmanagedType.BStr)] string resource);

    /// <summary>
    /// defaultUnit is a C# optional value compiled into callers, so leaving it out passes
    /// mmDurationUnitDay.
    /// </summary>
    [DispId(200104)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    MmDurationUnit CalculateDurationUnit([In] int durationInMinutes, [In] MmDurationUnit defaultUnit = MmDurationUnit.mmDurationUnitDay);

    /// <summary>
    /// This member and the three below it are hidden from type-library browsers but stay callable.
    /// They are the double forms of the int duration and effort members.
    /// </summary>
    [DispId(200105)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetDurationDouble([In] MmDurationUnit unit);

    [DispId(200106)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    double GetEffortDouble([In] MmDurationUnit unit);

    [DispId(211101)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetDurationDouble([In] MmDurationUnit unit, [In] double duration);

    [DispId(211102)]
    [TypeLibFunc(TypeLibFuncFlags.FHidden)]
    [MethodImpl(MethodImplOptions.InternalCall)]
    void SetEffortDouble([In] MmDurationUnit unit, [In] double effort);
}
