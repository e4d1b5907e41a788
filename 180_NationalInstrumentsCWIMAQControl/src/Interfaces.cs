/*
 * Declares COM interop interfaces for an OCR component, so .NET code can call the component's
 * character reports, character-set info, processing options, size options and per-position
 * valid-character lists. Each interface is bound by its Guid, and each method by its DispId rather
 * than by its name. The collection interfaces pair a default Item accessor with a standard
 * enumerator. This lets callers index them or loop over them with foreach. Member order inside
 * each interface should stay as declared.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;

namespace NationalInstruments.CWIMAQControls;

[ComImport]
[Guid("B729EFB8-6494-431B-92B5-398C7E5DE522")]
[TypeLibType((short)4304)]
[DefaultMember("Item")]
public interface _NIOCRCharReport : IEnumerable
{
    /// <summary>
    /// DispId 0 is the COM default-value member, matching DefaultMember("Item"). The result comes
    /// back as an interface pointer wrapped as the managed interface type.
    /// </summary>
    [DispId(0)]
    [return: MarshalAs(UnmanagedType.Interface)]
    NIOCRCharReportItem Item([In] int Index);

    /// <summary>
    /// DispId -4 is the standard COM enumerator member. The custom marshaler wraps the returned
    /// IEnumVARIANT as an IEnumerator, and "new" replaces the inherited IEnumerable method so
    /// foreach uses it.
    /// </summary>
    [DispId(-4)]
    [TypeLibFunc((short)0x40)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
}

[ComImport]
[Guid("D444D018-FD09-49F2-8707-B0766164418A")]
[TypeLibType((short)4304)]
[DefaultMember("Item")]
public interface _NIOCRCharSetInfo : IEnumerable
{
    [DispId(0)]
    [return: MarshalAs(UnmanagedType.Interface)]
    NIOCRCharInfo Item([In] int Index);

    /// <summary>
    /// Index crosses as a VARIANT, so the boxed value's runtime type is what the component
    /// receives.
    /// </summary>
    [DispId(1610809348)]
    void Remove([In][MarshalAs(UnmanagedType.Struct)] object Index);

    [DispId(1610809349)]
    void RemoveAll();

    [DispId(-4)]
    [TypeLibFunc((short)0x40)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    new IEnumerator GetEnumerator();
}

[ComImport]
[TypeLibType((short)4304)]
[Guid("CFFEE8D7-F46A-4EC4-A71D-CE2432E5D2CA")]
public interface _NIOCRProcessingOptions
{
    [DispId(0x6003000D)]
    void SetThresholdLimits([In] int LowerThresholdLimit, [In] int UpperThresholdLimit);

    [DispId(0x6003000E)]
    void SetThresholdRange([In] int LowThreshold, [In] int HighThreshold);
}

[ComImport]
[Guid("F363939E-363B-4745-BCF2-88117F74BC71")]
[TypeLibType((short)4304)]
public interface _NIOCRSizeAndSpacingOptions
{
    [DispId(0x60030009)]
    void SetCharacterSize([In] int Minimum, [In] int Maximum);
}

[ComImport]
[DefaultMember("Item")]
[Guid("6D371D3F-4C9D-4232-B4DC-CCCB70FD2A7C")]
[TypeLibType((short)4304)]
public interface _NIOCRValidChars : IEnumerable
{
    [DispId(0x60030002)]
    void RemoveAll();

    /// <summary>
    /// Both arguments are optional VARIANTs, so either may be omitted.
    /// </summary>
    [DispId(0x60030004)]
    [return: MarshalAs(UnmanagedType.Interface)]
    NIOCRValidCharsForPos Add([In, Optional, MarshalAs(UnmanagedType.Struct)] object UserDefinedCharacters, [MarshalAs(UnmanagedType.Struct), Optional, In] object PredefinedCharacters);

    [DispId(0)]
    [return: MarshalAs(UnmanagedType.Interface)]
    NIOCRValidCharsForPos Item([In] int Index);

    [DispId(0x60030005)]
    void Remove([In][MarshalAs(UnmanagedType.Struct)] object Index);

    /// <summary>
    /// Same enumerator mapping as the other collections.
    /// </summary>
    [DispId(-4)]
    [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=1.0.5000.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
    [TypeLibFunc((short)0x40)]
    new IEnumerator GetEnumerator();
}
