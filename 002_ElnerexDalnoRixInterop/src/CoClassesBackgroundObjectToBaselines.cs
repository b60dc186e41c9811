#pragma warning disable 1591

namespace Elnerex {
    namespace DalnoRix {
        namespace Interop {
            // BackgroundObjectClass
            [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
            [System.Runtime.InteropServices.ComImport()]
            [System.Runtime.InteropServices.Guid("34F4A5F2-E551-4AF3-88B3-F30518317314")]
            [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
            public class BackgroundObjectClass : IBackgroundObject, BackgroundObject, IDocumentObject {
                /// <summary>
                /// Takes the namespace URI as a BSTR and returns a bool. By the default COM
                /// marshaling, the bool crosses the boundary as a VARIANT_BOOL, and the runtime
                /// turns it back into a managed true or false.
                /// </summary>
                [System.Runtime.InteropServices.DispId(1005)]
                public extern virtual bool get_HasAttributesNamespace([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pNamespaceUri);

                /// <summary>
                /// From here to SetFromXmlString, the methods use DispIds 2101 to 2115 in a row. A
                /// late-bound caller finds each member by that number, so changing an id moves the
                /// call to a different member on the COM side.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2101)]
                public extern virtual void Delete();

                /// <summary>
                /// Takes no arguments and returns nothing, so any effect of this call shows only in
                /// the state of the COM object.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2102)]
                public extern virtual void SelectOnly();

                [System.Runtime.InteropServices.DispId(2103)]
                public extern virtual void ResetToStyle();

                [System.Runtime.InteropServices.DispId(2104)]
                public extern virtual void SnapIntoView();

                [System.Runtime.InteropServices.DispId(2105)]
                public extern virtual void CenterInView();

                /// <summary>
                /// FHidden hides this member from type-library browsers only. It can still be
                /// called from managed code like the visible members above it.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2106)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void ResetDirty();

                /// <summary>
                /// The argument is marshaled as a VARIANT in both directions. The caller's object
                /// goes in, and on return the variable holds whatever value the COM side wrote
                /// back.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2107)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void GetToXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal);

                /// <summary>
                /// The first argument is an in-out VARIANT, like the one in GetToXml, and receives
                /// the result. The second is sent in only, as a VARIANT, and is not written back.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2108)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void TransformToXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pOutputVal, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object transformationVal);

                /// <summary>
                /// Same shape as TransformToXml, except that the second argument is a string
                /// marshaled as a BSTR instead of a VARIANT.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2109)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void TransformWithUrlToXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pOutputVal, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

                /// <summary>
                /// The single argument goes in only, as a VARIANT. Nothing comes back except an
                /// exception if the COM call fails.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2110)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void SetFromXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object val);

                /// <summary>
                /// Takes a single string, marshaled as a BSTR, and returns nothing.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2111)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void SetFromXmlUrl([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pUrl);

                /// <summary>
                /// Both arguments are input-only VARIANTs. This call gives no output value back,
                /// unlike the ToXml methods.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2112)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void TransformFromXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object inputVal, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object transformationVal);

                /// <summary>
                /// The first argument is a VARIANT and the second a BSTR, and both are input-only.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2113)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void TransformWithUrlFromXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object inputVal, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

                /// <summary>
                /// Both arguments are BSTR strings, and neither is written back.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2114)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void TransformWithUrlFromUrlXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pInputUrl, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

                /// <summary>
                /// When a caller leaves out validate, the C# compiler places true at the call site.
                /// So a changed default reaches a caller only after that caller is recompiled.
                /// </summary>
                [System.Runtime.InteropServices.DispId(2115)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                public extern virtual void SetFromXmlString([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pXml, [System.Runtime.InteropServices.InAttribute()] bool validate = true);

                /// <summary>
                /// This DispId sits outside the 2101 to 2115 block. The method has a matching
                /// explicit IDocumentObject implementation at the end of the class.
                /// </summary>
                [System.Runtime.InteropServices.DispId(142001)]
                public extern virtual void SaveToStyle();

                /// <summary>
                /// Both floats are out parameters, so the COM side alone supplies their values. If
                /// the call fails, the exception comes before the caller ever reads them.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191019)]
                public extern virtual void GetPosition(out float pxPosition, out float pyPosition);

                /// <summary>
                /// Sends the two coordinates in only, in the same order that GetPosition returns
                /// them.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191020)]
                public extern virtual void SetPosition([System.Runtime.InteropServices.In()] float xPosition, [System.Runtime.InteropServices.In()] float yPosition);

                /// <summary>
                /// Returns width and height through out floats, in the same pattern as GetPosition.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191021)]
                public extern virtual void GetSize(out float pWidth, out float pHeight);

                /// <summary>
                /// The parameter names here are capitalised, unlike the ones in GetSize. Only the
                /// marshaling and the order matter to COM.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191022)]
                public extern virtual void SetSize([System.Runtime.InteropServices.In()] float Width, [System.Runtime.InteropServices.In()] float Height);

                /// <summary>
                /// The code here does no range check on the index: the COM object decides which
                /// indexes are valid, and a rejected index comes back as an exception.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191023)]
                public extern virtual void GetRowHeight([System.Runtime.InteropServices.In()] int index, out float pHeight);

                /// <summary>
                /// Pairs with GetRowHeight: the same int index goes in, and here the height is sent
                /// in rather than returned.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191024)]
                public extern virtual void SetRowHeight([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] float Height);

                /// <summary>
                /// Works like GetRowHeight but for columns: an int index goes in and a float width
                /// comes out.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191025)]
                public extern virtual void GetColumnWidth([System.Runtime.InteropServices.In()] int index, out float pWidth);

                /// <summary>
                /// Pairs with GetColumnWidth. Index checking is left to the COM object, as it is
                /// for rows.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191026)]
                public extern virtual void SetColumnWidth([System.Runtime.InteropServices.In()] int index, [System.Runtime.InteropServices.In()] float Width);

                /// <summary>
                /// This explicit implementation is reached only through an IDocumentObject
                /// reference. A call on a BackgroundObjectClass variable goes to the public Delete
                /// above instead.
                /// </summary>
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.Delete();

                /// <summary>
                /// Explicit IDocumentObject counterpart of the public SelectOnly; it is used when
                /// the object is held as that interface.
                /// </summary>
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.SelectOnly();

                /// <summary>
                /// Explicit IDocumentObject counterpart of the public ResetToStyle.
                /// </summary>
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.ResetToStyle();

                /// <summary>
                /// Explicit IDocumentObject counterpart of the public SnapIntoView.
                /// </summary>
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.SnapIntoView();

                /// <summary>
                /// Explicit IDocumentObject counterpart of the public CenterInView.
                /// </summary>
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.CenterInView();

                /// <summary>
                /// The FHidden flag is repeated on the explicit implementation, so it matches the
                /// public ResetDirty.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.ResetDirty();

                /// <summary>
                /// Has the same in-out VARIANT marshaling as the public GetToXml. Keep the two
                /// signatures identical if either one changes.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.GetToXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pVal);

                /// <summary>
                /// Explicit counterpart of TransformToXml, with the same in-out and input-only
                /// VARIANT pair.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.TransformToXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pOutputVal, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object transformationVal);

                /// <summary>
                /// Explicit counterpart of TransformWithUrlToXml, taking the BSTR string as its
                /// second argument.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.TransformWithUrlToXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.OutAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] ref object pOutputVal, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

                /// <summary>
                /// Explicit counterpart of SetFromXml, with one input-only VARIANT.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.SetFromXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object val);

                /// <summary>
                /// Explicit counterpart of SetFromXmlUrl, with one input-only BSTR.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.SetFromXmlUrl([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pUrl);

                /// <summary>
                /// Explicit counterpart of TransformFromXml, with two input-only VARIANTs.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.TransformFromXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object inputVal, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object transformationVal);

                /// <summary>
                /// Explicit counterpart of TransformWithUrlFromXml: a VARIANT followed by a BSTR.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.TransformWithUrlFromXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Struct)] object inputVal, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

                /// <summary>
                /// Explicit counterpart of TransformWithUrlFromUrlXml, with two input-only BSTR
                /// strings.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.TransformWithUrlFromUrlXml([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pInputUrl, [System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pTransformationUrl);

                /// <summary>
                /// This also declares validate with a default of true. A caller holding an
                /// IDocumentObject gets the default declared on the interface, not this one.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FHidden)]
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.SetFromXmlString([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pXml, [System.Runtime.InteropServices.InAttribute()] bool validate = true);

                /// <summary>
                /// Explicit IDocumentObject counterpart of the public SaveToStyle; it is the last
                /// member this class declares.
                /// </summary>
                extern void Elnerex.DalnoRix.Interop.IDocumentObject.SaveToStyle();
            }

            // BackgroundObjectPartsClass
            [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
            [System.Runtime.InteropServices.ComImport()]
            [System.Runtime.InteropServices.Guid("A41E7F1C-1DB0-4DB9-91AF-4E75F074E497")]
            [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
            public class BackgroundObjectPartsClass : IBackgroundObjectParts, BackgroundObjectParts, System.Collections.IEnumerable {
                /// <summary>
                /// DispId -4 is the standard COM id for a new enumerator, and FRestricted hides the
                /// member from scripting clients. The custom marshaler wraps the IEnumVARIANT that
                /// COM returns as an IEnumerator, which lets foreach walk the items.
                /// </summary>
                [System.Runtime.InteropServices.DispId(-4)]
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
                public extern virtual System.Collections.IEnumerator GetEnumerator();
            }

            // BackgroundObjectsClass
            [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
            [System.Runtime.InteropServices.ComImport()]
            [System.Runtime.InteropServices.Guid("A56F4536-BCB9-48EF-A6C3-682D8414E314")]
            [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
            public class BackgroundObjectsClass : IBackgroundObjects, BackgroundObjects, System.Collections.IEnumerable {
                /// <summary>
                /// Same enumerator pattern as the one above. Here it walks the items of this
                /// collection, and foreach on this class takes them through the wrapped
                /// IEnumVARIANT.
                /// </summary>
                [System.Runtime.InteropServices.TypeLibFunc(System.Runtime.InteropServices.TypeLibFuncFlags.FRestricted)]
                [System.Runtime.InteropServices.DispId(-4)]
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
                public extern virtual System.Collections.IEnumerator GetEnumerator();

                /// <summary>
                /// The enum value chooses the kind of object to create. If pPathToImage is left
                /// out, the compiler passes the declared default. The result is marshaled as a COM
                /// interface pointer and reaches the caller as a BackgroundObject.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191001)]
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                public extern virtual BackgroundObject Add([System.Runtime.InteropServices.In()] Elnerex.DalnoRix.Interop.MmBackgroundObjectType BackgroundObjectType, [System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pPathToImage = "");

                /// <summary>
                /// The lookup key is a string sent as a BSTR. Any match comes back as an interface
                /// pointer of the same BackgroundObject type that Add returns.
                /// </summary>
                [System.Runtime.InteropServices.DispId(191002)]
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.Interface)]
                public extern virtual BackgroundObject FindByGuid([System.Runtime.InteropServices.In()] [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pGuid);
            }

            // BaselinesClass
            [System.Runtime.InteropServices.TypeLibType(System.Runtime.InteropServices.TypeLibTypeFlags.FCanCreate)]
            [System.Runtime.InteropServices.ComImport()]
            [System.Runtime.InteropServices.Guid("0D6D709B-B29D-439C-BA45-BC7F86C4B542")]
            [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
            public class BaselinesClass : IBaselines, Baselines {
                /// <summary>
                /// Returns a plain int from the COM side. The optional pGuid is filled in by the
                /// compiler at the call site whenever the caller leaves it out.
                /// </summary>
                [System.Runtime.InteropServices.DispId(100)]
                public extern virtual int Add([System.Runtime.InteropServices.InAttribute(), System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)] string pGuid = "");

                /// <summary>
                /// The returned BSTR is turned into a managed string. The runtime releases the
                /// native BSTR afterwards, so the caller frees nothing.
                /// </summary>
                [System.Runtime.InteropServices.DispId(101)]
                [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.BStr)]
                public extern virtual string GetId([System.Runtime.InteropServices.In()] int index);
            }
        }
    }
}
