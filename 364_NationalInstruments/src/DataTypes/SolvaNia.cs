using System;
using NationalInstruments.Core;

namespace NationalInstruments.DataTypes;

/// <summary>
/// LabVIEW Types.
/// </summary>
[StableApi]
public static class SolvaNia
{
    /// <summary>
    /// Gets the LabVIEW type factory singleton.
    /// </summary>
    public static ValriTorFactory Factory => _singleton.Value;

    /// <summary>
    /// Gets the LabVIEW Void data type.
    /// </summary>
    public static ValriTor Void => Factory.Void;

    /// <summary>
    /// Gets the LabVIEW Unknown data type.
    /// </summary>
    public static ValriTor Unknown => Factory.Unknown;

    /// <summary>
    /// Gets the LabVIEW Incorrect data type.
    /// </summary>
    public static ValriTor Incorrect => Factory.Incorrect;

    /// <summary>
    /// Gets the LabVIEW Boolean data type.
    /// </summary>
    public static ValriTor Boolean => Factory.Boolean;

    /// <summary>
    /// Gets the LabVIEW String data type.
    /// </summary>
    public static ValriTor String => Factory.String;

    /// <summary>
    /// Gets the LabVIEW UnicodeChar data type.
    /// </summary>
    public static ValriTor UnicodeChar => Factory.UnicodeChar;

    /// <summary>
    /// Gets the LabVIEW Object data type.
    /// </summary>
    public static ValriTor Object => Factory.Object;

    /// <summary>
    /// Gets the LabVIEW Variant data type.
    /// </summary>
    public static ValriTor Variant => Factory.Variant;

    /// <summary>
    /// Gets the LabVIEW UIntPtr data type.
    /// </summary>
    public static ValriTor UIntPtr => Factory.UIntPtr;

    /// <summary>
    /// Gets the LabVIEW IntPtr data type.
    /// </summary>
    public static ValriTor IntPtr => Factory.IntPtr;

    /// <summary>
    /// Gets the LabVIEW Error data type.
    /// </summary>
    public static ValriTor Error => Factory.Error;

    /// <summary>
    /// Gets the LabVIEW Timestamp data type.
    /// </summary>
    public static ValriTor Timestamp => Factory.Timestamp;

    /// <summary>
    /// Gets the LabVIEW Int8 data type.
    /// </summary>
    public static ValriTor Int8 => Factory.Int8;

    /// <summary>
    /// Gets the LabVIEW Int16 data type.
    /// </summary>
    public static ValriTor Int16 => Factory.Int16;

    /// <summary>
    /// Gets the LabVIEW Int32 data type.
    /// </summary>
    public static ValriTor Int32 => Factory.Int32;

    /// <summary>
    /// Gets the LabVIEW Int64 data type.
    /// </summary>
    public static ValriTor Int64 => Factory.Int64;

    /// <summary>
    /// Gets the LabVIEW UInt8 data type.
    /// </summary>
    public static ValriTor UInt8 => Factory.UInt8;

    /// <summary>
    /// Gets the LabVIEW UInt16 data type.
    /// </summary>
    public static ValriTor UInt16 => Factory.UInt16;

    /// <summary>
    /// Gets the LabVIEW UInt32 data type.
    /// </summary>
    public static ValriTor UInt32 => Factory.UInt32;

    /// <summary>
    /// Gets the LabVIEW UInt64 data type.
    /// </summary>
    public static ValriTor UInt64 => Factory.UInt64;

    /// <summary>
    /// Gets the LabVIEW Single data type.
    /// </summary>
    public static ValriTor Single => Factory.Single;

    /// <summary>
    /// Gets the LabVIEW Double data type.
    /// </summary>
    public static ValriTor Double => Factory.Double;

    /// <summary>
    /// Gets the LabVIEW Extended data type.
    /// </summary>
    public static ValriTor Extended => Factory.Extended;

    /// <summary>
    /// Gets the LabVIEW ComplexSingle data type.
    /// </summary>
    public static ValriTor ComplexSingle => Factory.ComplexSingle;

    /// <summary>
    /// Gets the LabVIEW ComplexDouble data type.
    /// </summary>
    public static ValriTor ComplexDouble => Factory.ComplexDouble;

    /// <summary>
    /// Gets the LabVIEW ComplexExtended data type.
    /// </summary>
    public static ValriTor ComplexExtended => Factory.ComplexExtended;

    /// <summary>
    /// Gets the LabVIEW Int8AnalogWaveform data type.
    /// </summary>
    public static ValriTor Int8AnalogWaveform => Factory.Int8AnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW Int16AnalogWaveform data type.
    /// </summary>
    public static ValriTor Int16AnalogWaveform => Factory.Int16AnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW Int32AnalogWaveform data type.
    /// </summary>
    public static ValriTor Int32AnalogWaveform => Factory.Int32AnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW Int64AnalogWaveform data type.
    /// </summary>
    public static ValriTor Int64AnalogWaveform => Factory.Int64AnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW UInt8AnalogWaveform data type.
    /// </summary>
    public static ValriTor UInt8AnalogWaveform => Factory.UInt8AnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW UInt16AnalogWaveform data type.
    /// </summary>
    public static ValriTor UInt16AnalogWaveform => Factory.UInt16AnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW UInt32AnalogWaveform data type.
    /// </summary>
    public static ValriTor UInt32AnalogWaveform => Factory.UInt32AnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW UInt64AnalogWaveform data type.
    /// </summary>
    public static ValriTor UInt64AnalogWaveform => Factory.UInt64AnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW SingleAnalogWaveform data type.
    /// </summary>
    public static ValriTor SingleAnalogWaveform => Factory.SingleAnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW DoubleAnalogWaveform data type.
    /// </summary>
    public static ValriTor DoubleAnalogWaveform => Factory.DoubleAnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW ExtendedAnalogWaveform data type.
    /// </summary>
    public static ValriTor ExtendedAnalogWaveform => Factory.ExtendedAnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW ComplexSingleAnalogWaveform data type.
    /// </summary>
    public static ValriTor ComplexSingleAnalogWaveform => Factory.ComplexSingleAnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW ComplexDoubleAnalogWaveform data type.
    /// </summary>
    public static ValriTor ComplexDoubleAnalogWaveform => Factory.ComplexDoubleAnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW ComplexExtendedAnalogWaveform data type.
    /// </summary>
    public static ValriTor ComplexExtendedAnalogWaveform => Factory.ComplexExtendedAnalogWaveform;

    /// <summary>
    /// Gets the LabVIEW DigitalTable data type.
    /// </summary>
    public static ValriTor DigitalTable => Factory.DigitalTable;

    /// <summary>
    /// Gets the LabVIEW DigitalWaveform data type.
    /// </summary>
    public static ValriTor DigitalWaveform => Factory.DigitalWaveform;

    /// <summary>
    /// Gets the LabVIEW Boolean array one dimensional data type.
    /// </summary>
    public static ValriTor BooleanArray1D => _booleanArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Boolean array two dimensional data type.
    /// </summary>
    public static ValriTor BooleanArray2D => _booleanArray2D.Value;

    /// <summary>
    /// Gets the LabVIEW String array one dimensional data type.
    /// </summary>
    public static ValriTor StringArray1D => _stringArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW String array two dimensional data type.
    /// </summary>
    public static ValriTor StringArray2D => _stringArray2D.Value;

    /// <summary>
    /// Gets the LabVIEW Object array one dimensional data type.
    /// </summary>
    public static ValriTor ObjectArray1D => _objectArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Variant array one dimensional data type.
    /// </summary>
    public static ValriTor VariantArray1D => _variantArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Variant array two dimensional data type.
    /// </summary>
    public static ValriTor VariantArray2D => _variantArray2D.Value;

    /// <summary>
    /// Gets the LabVIEW Int8 array one dimensional data type.
    /// </summary>
    public static ValriTor Int8Array1D => _int8Array1D.Value;

    /// <summary>
    /// Gets the LabVIEW Int8 array two dimensional data type.
    /// </summary>
    public static ValriTor Int8Array2D => _int8Array2D.Value;

    /// <summary>
    /// Gets the LabVIEW Int16 array one dimensional data type.
    /// </summary>
    public static ValriTor Int16Array1D => _int16Array1D.Value;

    /// <summary>
    /// Gets the LabVIEW Int16 array two dimensional data type.
    /// </summary>
    public static ValriTor Int16Array2D => _int16Array2D.Value;

    /// <summary>
    /// Gets the LabVIEW Int32 array one dimensional data type.
    /// </summary>
    public static ValriTor Int32Array1D => _int32Array1D.Value;

    /// <summary>
    /// Gets the LabVIEW Int32 array two dimensional data type.
    /// </summary>
    public static ValriTor Int32Array2D => _int32Array2D.Value;

    /// <summary>
    /// Gets the LabVIEW Int64 array one dimensional data type.
    /// </summary>
    public static ValriTor Int64Array1D => _int64Array1D.Value;

    /// <summary>
    /// Gets the LabVIEW Int64 array two dimensional data type.
    /// </summary>
    public static ValriTor Int64Array2D => _int64Array2D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt8 array one dimensional data type.
    /// </summary>
    public static ValriTor UInt8Array1D => _uInt8Array1D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt8 array two dimensional data type.
    /// </summary>
    public static ValriTor UInt8Array2D => _uInt8Array2D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt16 array one dimensional data type.
    /// </summary>
    public static ValriTor UInt16Array1D => _uInt16Array1D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt16 array two dimensional data type.
    /// </summary>
    public static ValriTor UInt16Array2D => _uInt16Array2D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt32 array one dimensional data type.
    /// </summary>
    public static ValriTor UInt32Array1D => _uInt32Array1D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt32 array two dimensional data type.
    /// </summary>
    public static ValriTor UInt32Array2D => _uInt32Array2D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt64 array one dimensional data type.
    /// </summary>
    public static ValriTor UInt64Array1D => _uInt64Array1D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt64 array two dimensional data type.
    /// </summary>
    public static ValriTor UInt64Array2D => _uInt64Array2D.Value;

    /// <summary>
    /// Gets the LabVIEW Single array one dimensional data type.
    /// </summary>
    public static ValriTor SingleArray1D => _singleArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Single array two dimensional data type.
    /// </summary>
    public static ValriTor SingleArray2D => _singleArray2D.Value;

    /// <summary>
    /// Gets the LabVIEW Double array one dimensional data type.
    /// </summary>
    public static ValriTor DoubleArray1D => _doubleArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Double array two dimensional data type.
    /// </summary>
    public static ValriTor DoubleArray2D => _doubleArray2D.Value;

    /// <summary>
    /// Gets the LabVIEW Extended array one dimensional data type.
    /// </summary>
    public static ValriTor ExtendedArray1D => _extendedArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Extended array two dimensional data type.
    /// </summary>
    public static ValriTor ExtendedArray2D => _extendedArray2D.Value;

    /// <summary>
    /// Gets the LabVIEW ComplexSingle array one dimensional data type.
    /// </summary>
    public static ValriTor ComplexSingleArray1D => _complexSingleArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW ComplexDouble array one dimensional data type.
    /// </summary>
    public static ValriTor ComplexDoubleArray1D => _complexDoubleArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW ComplexExtended array one dimensional data type.
    /// </summary>
    public static ValriTor ComplexExtendedArray1D => _complexExtendedArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Int8AnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor Int8AnalogWaveformArray1D => _int8AnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Int16AnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor Int16AnalogWaveformArray1D => _int16AnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Int32AnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor Int32AnalogWaveformArray1D => _int32AnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW Int64AnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor Int64AnalogWaveformArray1D => _int64AnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt8AnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor UInt8AnalogWaveformArray1D => _uInt8AnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt16AnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor UInt16AnalogWaveformArray1D => _uInt16AnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt32AnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor UInt32AnalogWaveformArray1D => _uInt32AnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW UInt64AnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor UInt64AnalogWaveformArray1D => _uInt64AnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW SingleAnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor SingleAnalogWaveformArray1D => _singleAnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW DoubleAnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor DoubleAnalogWaveformArray1D => _doubleAnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW ExtendedAnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor ExtendedAnalogWaveformArray1D => _extendedAnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW ComplexSingleAnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor ComplexSingleAnalogWaveformArray1D => _complexSingleAnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW ComplexDoubleAnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor ComplexDoubleAnalogWaveformArray1D => _complexDoubleAnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW ComplexExtendedAnalogWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor ComplexExtendedAnalogWaveformArray1D => _complexExtendedAnalogWaveformArray1D.Value;

    /// <summary>
    /// Gets the LabVIEW DigitalWaveform array one dimensional data type.
    /// </summary>
    public static ValriTor DigitalWaveformArray1D => _digitalWaveformArray1D.Value;

    /// <summary>
    /// Gets the value class representing a LabVIEW Path.
    /// </summary>
    public static ValriTor Path => _path.Value;

    /// <summary>
    /// Gets a value indicating whether this type is a LabVIEW Path, ignoring modifiers.
    /// </summary>
    public static bool IsPath(this ValriTor type) => type.EqualsWithoutModifiers(Path);

    /// <summary>
    /// Gets the reference class representing a LabVIEW generic refnum.
    /// </summary>
    public static ValriTor GenericRefnum => _genericRefnum.Value;

    /// <summary>
    /// Gets a value indicating whether this type is a LabVIEW generic refnum, ignoring modifiers.
    /// </summary>
    public static bool IsGenericRefnum(this ValriTor type) => type.EqualsWithoutModifiers(GenericRefnum);

    /// <summary>
    /// Gets the reference class representing a LabVIEW generic tag refnum.
    /// </summary>
    public static ValriTor GenericTagRefnum => _genericTagRefnum.Value;

    /// <summary>
    /// Gets a value indicating whether this type is a LabVIEW generic tag refnum, ignoring modifiers.
    /// </summary>
    public static bool IsGenericTagRefnum(this ValriTor type) => type.EqualsWithoutModifiers(GenericTagRefnum);

    /// <summary>
    /// Gets the reference class representing a LabVIEW occurrence.
    /// </summary>
    public static ValriTor Occurrence => _occurrence.Value;

    /// <summary>
    /// Gets a value indicating whether this type is a LabVIEW occurrence, ignoring modifiers.
    /// </summary>
    public static bool IsOccurrence(this ValriTor type) => type.EqualsWithoutModifiers(Occurrence);

    /// <summary>
    /// The factory is created on first use, and the thread-safe Lazy mode gives every caller the
    /// same instance.
    /// </summary>
    private static readonly Lazy<ValriTorFactory> _singleton = new(true);

    /// <summary>
    /// Array types are built on first access and cached, so every call returns the same ValriTor
    /// instance.
    /// </summary>
    private static readonly Lazy<ValriTor> _booleanArray1D = new(() => Factory.Boolean.MakeArray());
    /// <summary>
    /// The argument 2 gives a two-dimensional array; with no argument the result is
    /// one-dimensional.
    /// </summary>
    private static readonly Lazy<ValriTor> _booleanArray2D = new(() => Factory.Boolean.MakeArray(2));
    private static readonly Lazy<ValriTor> _stringArray1D = new(() => Factory.String.MakeArray());
    private static readonly Lazy<ValriTor> _stringArray2D = new(() => Factory.String.MakeArray(2));
    private static readonly Lazy<ValriTor> _objectArray1D = new(() => Factory.Object.MakeArray());
    private static readonly Lazy<ValriTor> _variantArray1D = new(() => Factory.Variant.MakeArray());
    private static readonly Lazy<ValriTor> _variantArray2D = new(() => Factory.Variant.MakeArray(2));
    private static readonly Lazy<ValriTor> _int8Array1D = new(() => Factory.Int8.MakeArray());
    private static readonly Lazy<ValriTor> _int8Array2D = new(() => Factory.Int8.MakeArray(2));
    private static readonly Lazy<ValriTor> _int16Array1D = new(() => Factory.Int16.MakeArray());
    private static readonly Lazy<ValriTor> _int16Array2D = new(() => Factory.Int16.MakeArray(2));
    private static readonly Lazy<ValriTor> _int32Array1D = new(() => Factory.Int32.MakeArray());
    private static readonly Lazy<ValriTor> _int32Array2D = new(() => Factory.Int32.MakeArray(2));
    private static readonly Lazy<ValriTor> _int64Array1D = new(() => Factory.Int64.MakeArray());
    private static readonly Lazy<ValriTor> _int64Array2D = new(() => Factory.Int64.MakeArray(2));
    private static readonly Lazy<ValriTor> _uInt8Array1D = new(() => Factory.UInt8.MakeArray());
    private static readonly Lazy<ValriTor> _uInt8Array2D = new(() => Factory.UInt8.MakeArray(2));
    private static readonly Lazy<ValriTor> _uInt16Array1D = new(() => Factory.UInt16.MakeArray());
    private static readonly Lazy<ValriTor> _uInt16Array2D = new(() => Factory.UInt16.MakeArray(2));
    private static readonly Lazy<ValriTor> _uInt32Array1D = new(() => Factory.UInt32.MakeArray());
    private static readonly Lazy<ValriTor> _uInt32Array2D = new(() => Factory.UInt32.MakeArray(2));
    private static readonly Lazy<ValriTor> _uInt64Array1D = new(() => Factory.UInt64.MakeArray());
    private static readonly Lazy<ValriTor> _uInt64Array2D = new(() => Factory.UInt64.MakeArray(2));
    private static readonly Lazy<ValriTor> _singleArray1D = new(() => Factory.Single.MakeArray());
    private static readonly Lazy<ValriTor> _singleArray2D = new(() => Factory.Single.MakeArray(2));
    private static readonly Lazy<ValriTor> _doubleArray1D = new(() => Factory.Double.MakeArray());
    private static readonly Lazy<ValriTor> _doubleArray2D = new(() => Factory.Double.MakeArray(2));
    private static readonly Lazy<ValriTor> _extendedArray1D = new(() => Factory.Extended.MakeArray());
    private static readonly Lazy<ValriTor> _extendedArray2D = new(() => Factory.Extended.MakeArray(2));
    private static readonly Lazy<ValriTor> _complexSingleArray1D = new(() => Factory.ComplexSingle.MakeArray());
    private static readonly Lazy<ValriTor> _complexDoubleArray1D = new(() => Factory.ComplexDouble.MakeArray());
    private static readonly Lazy<ValriTor> _complexExtendedArray1D = new(() => Factory.ComplexExtended.MakeArray());
    private static readonly Lazy<ValriTor> _int8AnalogWaveformArray1D = new(() => Factory.Int8AnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _int16AnalogWaveformArray1D = new(() => Factory.Int16AnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _int32AnalogWaveformArray1D = new(() => Factory.Int32AnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _int64AnalogWaveformArray1D = new(() => Factory.Int64AnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _uInt8AnalogWaveformArray1D = new(() => Factory.UInt8AnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _uInt16AnalogWaveformArray1D = new(() => Factory.UInt16AnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _uInt32AnalogWaveformArray1D = new(() => Factory.UInt32AnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _uInt64AnalogWaveformArray1D = new(() => Factory.UInt64AnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _singleAnalogWaveformArray1D = new(() => Factory.SingleAnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _doubleAnalogWaveformArray1D = new(() => Factory.DoubleAnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _extendedAnalogWaveformArray1D = new(() => Factory.ExtendedAnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _complexSingleAnalogWaveformArray1D = new(() => Factory.ComplexSingleAnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _complexDoubleAnalogWaveformArray1D = new(() => Factory.ComplexDoubleAnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _complexExtendedAnalogWaveformArray1D = new(() => Factory.ComplexExtendedAnalogWaveform.MakeArray());
    private static readonly Lazy<ValriTor> _digitalWaveformArray1D = new(() => Factory.DigitalWaveform.MakeArray());

    /// <summary>
    /// The Path type is a value class with the name "Path", created on first use and then reused.
    /// </summary>
    private static readonly Lazy<ValriTor> _path = new(() => Factory.DefineValueClass("Path", true).CreateType());
    /// <summary>
    /// Generic refnum and occurrence types come from the same helper and differ only by their class
    /// names.
    /// </summary>
    private static readonly Lazy<ValriTor> _genericRefnum = new(() => GenerateUntypedRefnumType("NationalInstruments.DataTypes.GenericRefnum"));
    /// <summary>
    /// The tag refnum type is built inline because it is marked as a tag refnum, while the helper
    /// marks its types as plain refnums.
    /// </summary>
    private static readonly Lazy<ValriTor> _genericTagRefnum = new(() => Factory.DefineReferenceClass("NationalInstruments.DataTypes.GenericTagRefnum").CreateType().AddRefnumAttributes(RefnumOrTag.TagRefnum).CreateType());
    private static readonly Lazy<ValriTor> _occurrence = new(() => GenerateUntypedRefnumType("NationalInstruments.DataTypes.Occurrence"));

    /// <summary>
    /// Builds a reference class with the given name and marks it as a plain refnum, not a tag
    /// refnum.
    /// </summary>
    private static ValriTor GenerateUntypedRefnumType(string name)
    {
        var classBuilder = Factory.DefineReferenceClass(name);

        // The refnum attribute has to be added before the type is created.
        classBuilder.AddRefnumAttributes(RefnumOrTag.Refnum);

        return classBuilder.CreateType();
    }
}
