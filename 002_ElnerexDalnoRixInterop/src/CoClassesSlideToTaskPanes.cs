/*
 * Exposes COM classes as creatable .NET types: each class carries a class GUID so that `new` on it
 * asks COM to create that object. Its methods have no managed body, and the runtime forwards each
 * call to the COM object through the interfaces the class lists. Every method carries a dispatch
 * id, so the same members can also be reached by late binding. The slide, slide-set and task-pane
 * sets can be walked with foreach. The table-definition and table-transaction classes also raise
 * COM events to managed handlers. No managed state is kept, so any order of calls and any state
 * that calls share are handled by the COM object.
 */
namespace Elnerex.DalnoRix.Interop {
  using System;
  
  
  /// <summary>
  /// Constructing this class creates the COM object with the GUID above, so it only works where
  /// that class is registered; otherwise the runtime throws a COMException. ClassInterfaceType.None
  /// means no extra class interface is generated, and callers reach the object only through ISlide
  /// and Slide. FCanCreate marks the class as creatable in the type library.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("A45A7389-300B-412C-A253-A9E9C1BF9858")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class SlideClass : ISlide, Slide {
    
    /// <summary>
    /// Being extern with InternalCall, this has no managed body, and the runtime forwards the call
    /// to the COM object. The topic is passed as a COM interface pointer. Without MarshalAs, the
    /// bool result comes back as a VARIANT_BOOL, which the marshaler turns into a .NET bool.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90100)]
    public virtual extern bool IsTopicCollapsed([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic);
    
    /// <summary>
    /// Takes the same topic interface as IsTopicCollapsed and returns a separate answer from the
    /// COM object, so code needing both states calls both methods. Dispatch ids only need to be
    /// unique within one interface, which is why 90101 appears again in SlidesClass and TaskClass.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90101)]
    public virtual extern bool IsTopicVisible([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic);
    
    /// <summary>
    /// Returns two values through out parameters rather than a struct, so both must be declared at
    /// the call site, for example `slide.GetPrintBoxSize(out var w, out var h)`. The units of the
    /// floats are set by the COM object and not stated here.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90102)]
    public virtual extern void GetPrintBoxSize(
                    [global::System.Runtime.InteropServices.OutAttribute()] out float Width, 
                    [global::System.Runtime.InteropServices.OutAttribute()] out float Height);
    
    /// <summary>
    /// Pairs with GetPrintBoxSize: this gives the box's x and y, that gives its width and height,
    /// and both come back as out floats. To get the far corner, add the two results: offset (10,
    /// 20) with size (100, 50) gives (110, 70), provided both use the same units.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90103)]
    public virtual extern void GetPrintBoxOffset(
                    [global::System.Runtime.InteropServices.OutAttribute()] out float x, 
                    [global::System.Runtime.InteropServices.OutAttribute()] out float y);
    
    /// <summary>
    /// Reports whether one topic lies within the print box described by the two methods above. The
    /// test runs in the COM object, so it needs no values from GetPrintBoxSize or GetPrintBoxOffset
    /// to be passed in.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90104)]
    public virtual extern bool IsTopicInsidePrintBox([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic);
    
    /// <summary>
    /// Returns a new TopicFinder as a COM interface wrapper. Its dispatch id comes from a different
    /// range than the other members of this class.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(212101)]
    public virtual extern TopicFinder NewTopicFinder();
  }
  
  /// <summary>
  /// Besides ISlides and Slides, this class implements IEnumerable through the GetEnumerator below,
  /// so `foreach (Slide s in slides)` works. Each item comes back as object and is cast to the loop
  /// variable's type.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("11CF4E73-5123-41CF-AABD-094DBB8F8F64")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class SlidesClass : ISlides, Slides, global::System.Collections.IEnumerable {
    
    /// <summary>
    /// Builds a slide from a topic and returns it as a Slide interface wrapper. Add takes a topic
    /// while Remove takes a string name, so a caller that later removes the slide needs its name,
    /// not the Slide object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90101)]
    public virtual extern Slide Add([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)] Topic pTopic);
    
    /// <summary>
    /// Removes by the string passed in, which is sent to the COM object as a BSTR. There is no
    /// managed check for null or empty names, because the extern call has no body to make one.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90102)]
    public virtual extern void Remove([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pName);
    
    /// <summary>
    /// A setter with no matching getter in this class, so the current visibility can't be read back
    /// through these members.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90103)]
    public virtual extern void SetVisible([global::System.Runtime.InteropServices.InAttribute()] bool Visible);
    
    /// <summary>
    /// Dispatch id -4 is the standard COM id for a collection's enumerator, and FRestricted hides
    /// the member from some scripting clients. The custom marshaler wraps the IEnumVARIANT the COM
    /// object returns in a .NET IEnumerator, which is what lets foreach walk the set. The marshaler
    /// is named by a full assembly string, so the runtime must be able to load that assembly when
    /// enumeration starts.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(-4), global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
        "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
        "50a3a")]
    public virtual extern global::System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// Takes no arguments and returns nothing, so anything it creates has to be found afterwards,
    /// for example by enumerating this set.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(150101)]
    public virtual extern void AutoCreate();
  }
  
  /// <summary>
  /// Creatable in the same way as the other classes here: `new StyleClass()` asks COM for the class
  /// with this GUID, and calls go through IStyle or Style.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("23250050-7A7F-49CF-B9D4-9F47805606A3")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class StyleClass : IStyle, Style {
    
    /// <summary>
    /// Returns a new TopicStyle wrapper without a name. AddStyleWithName is the named variant.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(81100)]
    public virtual extern TopicStyle AddStyle();
    
    /// <summary>
    /// Works like AddStyle but sends a name as a BSTR. Whether a repeated or empty name is accepted
    /// is decided by the COM object, since nothing is checked here.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(81101)]
    public virtual extern TopicStyle AddStyleWithName([global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pStyleName);
    
    /// <summary>
    /// Takes no arguments, so it acts on whatever state the COM object already holds. Call it after
    /// changing styles obtained from AddStyle or AddStyleWithName, if those changes need to be
    /// applied.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(81102)]
    public virtual extern void UpdateStyle();
    
    /// <summary>
    /// Takes no arguments and returns nothing. Any styles added through this object before the call
    /// are left to the COM object to handle.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(81103)]
    public virtual extern void ResetToDefaultStyle();
  }
  
  /// <summary>
  /// Wraps a COM object whose members work on paired 32-bit halves, read through out parameters,
  /// plus a reset. No value is cached on the managed side, so each read goes to the COM object.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("6B6BD175-CF22-46DF-AA4B-470D3F13F1B5")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class SynchronizationClass : ISynchronization, Synchronization {
    
    /// <summary>
    /// Clears the values reported by the two getters below. A read taken right after this call
    /// reflects the reset state, not earlier changes.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(100)]
    public virtual extern void ResetBitsets();
    
    /// <summary>
    /// Returns one value split into two Int32 outs, as the parameter names say. To join them, cast
    /// the lower half through uint before widening, for example `((long)upper &lt;&lt; 32) |
    /// (uint)lower`. Without the uint cast, a lower half of -1 sign-extends and sets every upper
    /// bit. With upper = 1 and lower = -1, the joined result is 0x1FFFFFFFF, which is 8589934591.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(101)]
    public virtual extern void GetDirtyBitset(
                    [global::System.Runtime.InteropServices.OutAttribute()] out int pLower32Bit, 
                    [global::System.Runtime.InteropServices.OutAttribute()] out int pUpper32Bit);
    
    /// <summary>
    /// Has the same two-halves shape as GetDirtyBitset, so the same uint cast is needed when
    /// joining lower and upper. Dispatch ids 101 and 102 separate the two reads.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(102)]
    public virtual extern void GetGenerationBitset(
                    [global::System.Runtime.InteropServices.OutAttribute()] out int pLower32Bit, 
                    [global::System.Runtime.InteropServices.OutAttribute()] out int pUpper32Bit);
  }
  
  /// <summary>
  /// Gives access to a table by row and column index. Mutating calls take a start index plus a
  /// count. The index base and any range checks belong to the COM object, because every member here
  /// is extern.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("0CA0C4DE-1C8C-492D-84B9-A4F19EB64BB9")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class TableClass : ITable, Table {
    
    /// <summary>
    /// The method shares its name with its return type and with its parameter. C# resolves each use
    /// by context, so inside this class `Column` as a type still refers to the interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60100)]
    public virtual extern Column Column([global::System.Runtime.InteropServices.InAttribute()] int Column);
    
    /// <summary>
    /// Returns one row as a Row interface wrapper, looked up by the int passed in.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60101)]
    public virtual extern Row Row([global::System.Runtime.InteropServices.InAttribute()] int Row);
    
    /// <summary>
    /// Arguments go row first, then column. Swapping them raises no compile-time error, because
    /// both are int.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60102)]
    public virtual extern Cell Cell(
                    [global::System.Runtime.InteropServices.InAttribute()] int Row, 
                    [global::System.Runtime.InteropServices.InAttribute()] int Column);
    
    /// <summary>
    /// Takes two corners as interleaved pairs (row1, column1, row2, column2), unlike Cell, which is
    /// called once per cell. The last argument is a bit mask whose bit meanings are defined by the
    /// COM object. Every argument is an int, so the compiler can't catch a swapped row and column.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60103)]
    public virtual extern void SetCellBorder(
                    [global::System.Runtime.InteropServices.InAttribute()] int row1, 
                    [global::System.Runtime.InteropServices.InAttribute()] int column1, 
                    [global::System.Runtime.InteropServices.InAttribute()] int row2, 
                    [global::System.Runtime.InteropServices.InAttribute()] int column2, 
                    [global::System.Runtime.InteropServices.InAttribute()] int cellBorderMask);
    
    /// <summary>
    /// Index first, then count: InsertColumn(2, 3) asks for three columns at index 2. Whether
    /// columns at and after that index shift is for the COM object to decide.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60104)]
    public virtual extern void InsertColumn(
                    [global::System.Runtime.InteropServices.InAttribute()] int Column, 
                    [global::System.Runtime.InteropServices.InAttribute()] int NumberOfColumns);
    
    /// <summary>
    /// Takes the same start-index-plus-count shape as InsertColumn, applied to rows.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60105)]
    public virtual extern void InsertRow(
                    [global::System.Runtime.InteropServices.InAttribute()] int Row, 
                    [global::System.Runtime.InteropServices.InAttribute()] int NumberOfRows);
    
    /// <summary>
    /// Mirrors InsertColumn: DeleteColumn(2, 3) asks to remove three columns starting at index 2.
    /// Counts that run past the last column are handled, or rejected, by the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60106)]
    public virtual extern void DeleteColumn(
                    [global::System.Runtime.InteropServices.InAttribute()] int Column, 
                    [global::System.Runtime.InteropServices.InAttribute()] int NumberOfColumns);
    
    /// <summary>
    /// Takes the same start-and-count shape as DeleteColumn, applied to rows.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60107)]
    public virtual extern void DeleteRow(
                    [global::System.Runtime.InteropServices.InAttribute()] int Row, 
                    [global::System.Runtime.InteropServices.InAttribute()] int NumberOfRows);
    
    /// <summary>
    /// Sorts on a single column index. The bool picks the direction: true for ascending, false for
    /// descending.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60108)]
    public virtual extern void Sort(
                    [global::System.Runtime.InteropServices.InAttribute()] int Column, 
                    [global::System.Runtime.InteropServices.InAttribute()] bool ascending);
    
    /// <summary>
    /// Returns the table's HTML as a string converted from a BSTR. The id string is sent as a BSTR,
    /// and the three bools are passed straight through. All four arguments are required, because
    /// none has a default value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60109)]
    public virtual extern string GetAsHTML(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pTableId, 
                    [global::System.Runtime.InteropServices.InAttribute()] bool useClassAttribute, 
                    [global::System.Runtime.InteropServices.InAttribute()] bool includeRowHeader, 
                    [global::System.Runtime.InteropServices.InAttribute()] bool includeColumnHeader);
    
    /// <summary>
    /// Returns a TableTransaction wrapper that carries the caption string given here, sent as a
    /// BSTR. See TableTransactionClass for its Start, Commit and Execute members.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60110)]
    public virtual extern TableTransaction NewTransaction([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pUndoCaption);
    
    /// <summary>
    /// Takes corners in the order top, left, bottom, right. This matches SetCellBorder's row,
    /// column, row, column layout, so the same four values can be passed to both.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60111)]
    public virtual extern CellRange CellRange(
                    [global::System.Runtime.InteropServices.InAttribute()] int topRow, 
                    [global::System.Runtime.InteropServices.InAttribute()] int leftColumn, 
                    [global::System.Runtime.InteropServices.InAttribute()] int bottomRow, 
                    [global::System.Runtime.InteropServices.InAttribute()] int rightColumn);
    
    /// <summary>
    /// FHidden hides the member from type-library browsers. `validate = true` is a C# optional
    /// parameter, so callers that omit it get true. That default is compiled into each call site,
    /// so changing it here only affects callers once they are recompiled.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60112), global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    public virtual extern void SetFromXmlString(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pXml, 
                    [global::System.Runtime.InteropServices.InAttribute()] bool validate = true);
    
    /// <summary>
    /// Reads the top row and left column as two out ints. SetTopLeftVisibleCell takes the same
    /// pair, so a value read here can be written back later.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60113)]
    public virtual extern void GetTopLeftVisibleCell(
                    [global::System.Runtime.InteropServices.OutAttribute()] out int pTopRow, 
                    [global::System.Runtime.InteropServices.OutAttribute()] out int pLeftColumn);
    
    /// <summary>
    /// Writes the pair read by GetTopLeftVisibleCell. Arguments go row first, then column, both
    /// int, so the compiler won't catch a swap.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60114)]
    public virtual extern void SetTopLeftVisibleCell(
                    [global::System.Runtime.InteropServices.InAttribute()] int topRow, 
                    [global::System.Runtime.InteropServices.InAttribute()] int leftColumn);
  }
  
  /// <summary>
  /// ComSourceInterfaces names the event interface this COM object raises. The string is a
  /// null-delimited list ending in a double null, which is why it ends in "\0\0". Implementing
  /// ITableDefinitionEvents_Event exposes those COM events as .NET events on this class.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("F2741BF1-E829-4FD6-81A2-34E843898437")]
  [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Elnerex.DalnoRix.Interop.ITableDefinitionEvents\0\0")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class TableDefinitionClass : ITableDefinition, TableDefinition, ITableDefinitionEvents_Event {
    /// <summary>
    /// These five events are extern like the methods. The runtime connects a handler to the COM
    /// object's event source when it is added and disconnects it when it is removed with -=, so
    /// remove handlers that are no longer needed.
    /// </summary>
    public virtual extern event ITableDefinitionEvents_CanEditChartEventHandler CanEditChart;
    public virtual extern event ITableDefinitionEvents_CanEditChartPropertiesEventHandler CanEditChartProperties;
    public virtual extern event ITableDefinitionEvents_CanEditSpreadsheetEventHandler CanEditSpreadsheet;
    public virtual extern event ITableDefinitionEvents_CanEditSpreadsheetPropertiesEventHandler CanEditSpreadsheetProperties;
    public virtual extern event ITableDefinitionEvents_CanHaveChartEventHandler CanHaveChart;

    
    /// <summary>
    /// Adds a column definition keyed by a URI string and placed at an index, and returns the new
    /// ColumnDefinition wrapper. The URI is sent as a BSTR.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60100)]
    public virtual extern ColumnDefinition AddColumnDefinition(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pColumnUri, 
                    [global::System.Runtime.InteropServices.InAttribute()] int ColumnIndex);
    
    /// <summary>
    /// Removes by the same URI string used in AddColumnDefinition, not by index and not by the
    /// returned object. Keep the URI to be able to remove the definition later.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60101)]
    public virtual extern void RemoveColumnDefinition([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pColumnUri);
    
    /// <summary>
    /// Works like AddColumnDefinition but for rows: a URI string plus a row index, returning a
    /// RowDefinition wrapper.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60102)]
    public virtual extern RowDefinition AddRowDefinition(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pRowUri, 
                    [global::System.Runtime.InteropServices.InAttribute()] int Row);
    
    /// <summary>
    /// Removes by URI, matching AddRowDefinition. Behaviour for a URI that was never added is
    /// decided by the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60103)]
    public virtual extern void RemoveRowDefinition([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pRowUri);
  }
  
  /// <summary>
  /// Uses the same event wiring as TableDefinitionClass. The double-null source string names
  /// ITableTransactionEvents, and the Execute event below is raised by the COM object.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("3373CF57-C95D-4DD2-93D1-49C3932A9FCA")]
  [global::System.Runtime.InteropServices.ComSourceInterfacesAttribute("Elnerex.DalnoRix.Interop.ITableTransactionEvents\0\0")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class TableTransactionClass : ITableTransaction, TableTransaction, ITableTransactionEvents_Event {
    /// <summary>
    /// Raised by the COM object through the source interface named above. Add the handler before
    /// calling Start or Commit if it must see every time the event is raised.
    /// </summary>
    public virtual extern event ITableTransactionEvents_ExecuteEventHandler Execute;

    
    /// <summary>
    /// Takes no arguments and returns nothing. Nothing in these declarations enforces an order
    /// between Start and Commit, so any ordering rule comes from the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(3101)]
    public virtual extern void Commit();
    
    /// <summary>
    /// Dispatch id 100 is also used in SynchronizationClass and TaskClass, which is allowed because
    /// dispatch ids only need to be unique within one interface.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(100)]
    public virtual extern void Start();
  }
  
  /// <summary>
  /// Exposes durations, efforts and resource figures through get/set pairs. The duration and effort
  /// pairs come in int and double forms, each taking an MmDurationUnit that sets the unit of the
  /// number.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("390192AF-36C1-47B8-98A8-7F2950376096")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class TaskClass : ITask, Task {
    
    /// <summary>
    /// Returns the duration as an int in the requested unit. GetDurationDouble is the double form,
    /// for when a fractional value matters.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(100)]
    public virtual extern int GetDuration([global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit unit);
    
    /// <summary>
    /// Takes the unit first, then the value: SetDuration(unit, 3) means 3 of that unit.
    /// SetDurationDouble is the double form.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(101)]
    public virtual extern void SetDuration([global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit unit, [global::System.Runtime.InteropServices.InAttribute()] int duration);

    /// <summary>
    /// Looks up a load value by resource string and returns it as an int. GetResourceDLoad returns
    /// a double for the same kind of key.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90101)]
    public virtual extern int GetResourcesLoad([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string resource);
    
    /// <summary>
    /// Sets the int load for the named resource, with the resource first and the value second,
    /// mirroring GetResourcesLoad.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(90102)]
    public virtual extern void SetResourcesLoad([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string resource, [global::System.Runtime.InteropServices.InAttribute()] int resourcesLoad);
    
    /// <summary>
    /// Returns the effort as an int in the requested unit, like GetDuration does for duration.
    /// GetEffortDouble is the double form.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(101101)]
    public virtual extern int GetEffort([global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit unit);
    
    /// <summary>
    /// Takes the unit first, then the effort value, in the same shape as SetDuration.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(101102)]
    public virtual extern void SetEffort([global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit unit, [global::System.Runtime.InteropServices.InAttribute()] int effort);
    
    /// <summary>
    /// Returns two strings through out parameters, both converted from BSTRs. They are only
    /// meaningful once the call returns normally. If the COM object reports failure, the runtime
    /// throws instead.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(161101)]
    public virtual extern void FindCustomResource(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pResourceName, 
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.OutAttribute()] out string ppResourceUri, 
                    [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] [global::System.Runtime.InteropServices.OutAttribute()] out string ppResourceId);
    
    /// <summary>
    /// Takes a name, a URI and an id, all sent as BSTRs. These are the same three values
    /// FindCustomResource returns, so a found pair can be passed straight back with its name.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(161102)]
    public virtual extern void SetCustomResource(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pResourceName, 
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pResourceUri, 
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pResourceId);
    
    /// <summary>
    /// Answers a yes-or-no question about one resource name. Call it before removing that resource
    /// if the caller needs to know whether removal is blocked.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(190003)]
    public virtual extern bool IsResourceRemovingLockedByConditionalFormatting(
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pResourceName);
    
    /// <summary>
    /// The double form of the load lookup for a resource string. GetResourcesLoad is the int form.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(200101)]
    public virtual extern double GetResourceDLoad([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string resource);
    
    /// <summary>
    /// Sets the double load for a resource, with the resource first and the value second, mirroring
    /// GetResourceDLoad.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(200102)]
    public virtual extern void SetResourceDLoad([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string resource, [global::System.Runtime.InteropServices.InAttribute()] double resourceLoad);
    
    /// <summary>
    /// Returns a double cost for the resource string passed in. There is no setter for cost in this
    /// class.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(200103)]
    public virtual extern double GetResourceCost([global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string resource);
    
    /// <summary>
    /// Takes minutes and returns a unit. `defaultUnit` is a C# optional parameter that defaults to
    /// the day unit and is compiled into callers that leave it out, so changing the default only
    /// reaches them once they are recompiled.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(200104)]
    public virtual extern MmDurationUnit CalculateDurationUnit(
                    [global::System.Runtime.InteropServices.InAttribute()] int durationInMinutes, 
                    [global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit defaultUnit = global::Elnerex.DalnoRix.Interop.MmDurationUnit.mmDurationUnitDay);
    
    /// <summary>
    /// FHidden keeps it out of type-library browsers, but it can still be called from C#. It is the
    /// double form of GetDuration and takes the same unit.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(200105), global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    public virtual extern double GetDurationDouble([global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit unit);
    
    /// <summary>
    /// The hidden double form of GetEffort, taking the same unit argument.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(200106), global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    public virtual extern double GetEffortDouble([global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit unit);
    
    /// <summary>
    /// The hidden double form of SetDuration, with the unit first and then the value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(211101), global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    public virtual extern void SetDurationDouble(
                    [global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit unit, 
                    [global::System.Runtime.InteropServices.InAttribute()] double duration);
    
    /// <summary>
    /// The hidden double form of SetEffort, with the unit first and then the value.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(211102), global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    public virtual extern void SetEffortDouble(
                    [global::System.Runtime.InteropServices.InAttribute()] MmDurationUnit unit, 
                    [global::System.Runtime.InteropServices.InAttribute()] double effort);
  }
  
  /// <summary>
  /// Wraps one task pane obtained from TaskPanesClass.Add or by enumerating that set. It offers
  /// deletion, activation, a tab-visibility read and extension with an extra section.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("2C917207-1C7E-43CE-B21D-5A59BC92881C")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class TaskPaneClass : ITaskPane, TaskPane {
    
    /// <summary>
    /// After Delete, this wrapper still exists on the managed side, so make no further calls
    /// through it.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60100)]
    public virtual extern void Delete();
    
    /// <summary>
    /// Takes no arguments. Which pane is active afterwards is managed by the COM object.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60101)]
    public virtual extern void Activate();
    
    /// <summary>
    /// A read-only check: this class has no matching setter for tab visibility.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(62101)]
    public virtual extern bool GetTabVisible();
    
    /// <summary>
    /// The window handle is typed int, so in a 64-bit process an IntPtr must be converted with
    /// ToInt32, which throws OverflowException if the handle does not fit. The caption is sent as a
    /// BSTR. Returns a TaskPaneExtension wrapper, which has its own Delete.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(80101), global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
    public virtual extern TaskPaneExtension ExtendTaskPane(
                    [global::System.Runtime.InteropServices.InAttribute()] int hWnd, 
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pSectionCaption);
  }
  
  /// <summary>
  /// Has a single member, Delete, for the extension returned by TaskPaneClass.ExtendTaskPane.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("11904FD3-917B-4BBE-82DB-AA56C9A722BF")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class TaskPaneExtensionClass : ITaskPaneExtension, TaskPaneExtension {
    
    /// <summary>
    /// Removes the extension. Its dispatch id, 80100, sits next to ExtendTaskPane's 80101 on
    /// TaskPaneClass.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(80100)]
    public virtual extern void Delete();
  }
  
  /// <summary>
  /// Like SlidesClass, this implements IEnumerable through GetEnumerator, so foreach walks the
  /// panes. Add is the way to create a new pane.
  /// </summary>
  [global::System.Runtime.InteropServices.ComImportAttribute()]
  [global::System.Runtime.InteropServices.GuidAttribute("4E710B6E-E612-4D93-AF43-B7CEA805F298")]
  [global::System.Runtime.InteropServices.ClassInterfaceAttribute(global::System.Runtime.InteropServices.ClassInterfaceType.None)]
  [global::System.Runtime.InteropServices.TypeLibTypeAttribute(global::System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
  public class TaskPanesClass : ITaskPanes, TaskPanes, global::System.Collections.IEnumerable {
    
    /// <summary>
    /// Uses the same enumeration setup as SlidesClass: dispatch id -4 and a custom marshaler that
    /// turns the COM IEnumVARIANT into a .NET IEnumerator.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [global::System.Runtime.InteropServices.DispIdAttribute(-4), global::System.Runtime.InteropServices.TypeLibFuncAttribute(global::System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
        "CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d" +
        "50a3a")]
    public virtual extern global::System.Collections.IEnumerator GetEnumerator();
    
    /// <summary>
    /// The window handle is an int, so a 64-bit IntPtr needs ToInt32, which throws
    /// OverflowException if the value is out of range. The three strings, an icon path and two
    /// captions, are sent as BSTRs with no managed checks. Returns the new TaskPane wrapper.
    /// </summary>
    [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
    [return: global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.Interface)]
    [global::System.Runtime.InteropServices.DispIdAttribute(60100)]
    public virtual extern TaskPane Add(
                    [global::System.Runtime.InteropServices.InAttribute()] int hWnd, 
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pIconPath, 
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pLongCaption, 
                    [global::System.Runtime.InteropServices.InAttribute()] [global::System.Runtime.InteropServices.MarshalAsAttribute(global::System.Runtime.InteropServices.UnmanagedType.BStr)] string pShortCaption);
  }
}
