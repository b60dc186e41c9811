/*
 * Wraps a native slide. Given a Topic, it reports whether the topic is collapsed, visible or
 * inside the slide's print box. It also reads that print box's size and offset, and creates a
 * TopicFinder.
 */
namespace Elnerex.DalnoRix.Interop
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    [TypeLibType(TypeLibTypeFlags.FDual | TypeLibTypeFlags.FNonExtensible | TypeLibTypeFlags.FDispatchable), ComImport, Guid("FE6BF6C7-19CC-4D44-8BB9-788B3F362DBA")]
    public interface ISlide
    {
        [DispId(90100), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsTopicCollapsed([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic);
        [DispId(90101), MethodImpl(MethodImplOptions.InternalCall)]
        bool IsTopicVisible([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic);
        /// <summary>
        /// Size and offset come back as float out pairs, so read together they give the box edges
        /// as offset plus size. For example, an offset of 10, 20 with a size of 100, 50 spans x
        /// from 10 to 110 and y from 20 to 70.
        /// </summary>
        [DispId(90102), MethodImpl(MethodImplOptions.InternalCall)]
        void GetPrintBoxSize(out float Width, out float Height);
        [DispId(90103), MethodImpl(MethodImplOptions.InternalCall)]
        void GetPrintBoxOffset(out float x, out float y);
        [MethodImpl(MethodImplOptions.InternalCall), DispId(90104)]
        bool IsTopicInsidePrintBox([In, MarshalAs(UnmanagedType.Interface)] Topic pTopic);
        [DispId(212101), MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.Interface)]
        TopicFinder NewTopicFinder();
    }
}
