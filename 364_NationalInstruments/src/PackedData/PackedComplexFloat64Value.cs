/*
 * Stores one double-precision complex number as a two-field FlatBuffers table, with the real part
 * in field 0 and the imaginary part in field 1, and reads it back. Both create overloads open the
 * table, add both parts and close it, returning the offset that a parent table then references, as
 * PackedClusterValue does for complex elements. UnpackedValue rebuilds a ComplexDouble from the
 * two parts read.
 */
namespace NationalInstruments.PackedData {

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct PackedComplexFloat64Value : IFlatbufferObject
{
  private Table __p;
  /// <summary>
  /// Reads the 8-byte double at the field's position inside the table; an absent field gives 0.0.
  /// </summary>
  public double Real { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetDouble(o + __p.bb_pos) : (double)0.0; } }
  public double Imaginary { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetDouble(o + __p.bb_pos) : (double)0.0; } }
  public ComplexDouble UnpackedValue { get { return new ComplexDouble(this.Real, this.Imaginary); } }
  public static Offset<PackedComplexFloat64Value> CreatePackedComplexFloat64Value(FlatBufferBuilder builder,
      double real = 0.0,
      double imaginary = 0.0) {
    builder.StartTable(2);
    // Both parts are 8-byte doubles, so adding the imaginary part first changes neither slots nor
    // alignment.
    AddImaginary(builder, imaginary);
    AddReal(builder, real);
    return EndPackedComplexFloat64Value(builder);
  }

  public static Offset<PackedComplexFloat64Value> CreatePackedComplexFloat64Value(FlatBufferBuilder builder, ComplexDouble value) {
    builder.StartTable(2);
    AddImaginary(builder, value.Imaginary);
    AddReal(builder, value.Real);
    return EndPackedComplexFloat64Value(builder);
  }
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static PackedComplexFloat64Value GetRootAsPackedComplexFloat64Value(ByteBuffer _bb) { return GetRootAsPackedComplexFloat64Value(_bb, new PackedComplexFloat64Value()); }
  public static PackedComplexFloat64Value GetRootAsPackedComplexFloat64Value(ByteBuffer _bb, PackedComplexFloat64Value obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedComplexFloat64Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public static void StartPackedComplexFloat64Value(FlatBufferBuilder builder) { builder.StartTable(2); }
  /// <summary>
  /// A part equal to 0.0 is left out of the buffer unless the builder forces defaults, and it reads
  /// back as 0.0 either way.
  /// </summary>
  public static void AddReal(FlatBufferBuilder builder, double real) { builder.AddDouble(0, real, 0.0); }
  public static void AddImaginary(FlatBufferBuilder builder, double imaginary) { builder.AddDouble(1, imaginary, 0.0); }
  public static Offset<PackedComplexFloat64Value> EndPackedComplexFloat64Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedComplexFloat64Value>(o);
  }
};


}
