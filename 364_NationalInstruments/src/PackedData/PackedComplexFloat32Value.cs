/*
 * Stores one single-precision complex number as a two-field FlatBuffers table, with the real part
 * in field 0 and the imaginary part in field 1, and reads it back. Both create overloads open the
 * table, add both parts and close it, returning the offset that a parent table then references, as
 * PackedClusterValue does for complex elements. UnpackedValue rebuilds a ComplexSingle from the
 * two parts read.
 */
namespace NationalInstruments.PackedData {

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct PackedComplexFloat32Value : IFlatbufferObject
{
  private Table __p;
  /// <summary>
  /// An absent field reads as 0, which is also how a zero part omitted as a default reads.
  /// </summary>
  public float Real { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : (float)0.0f; } }
  public float Imaginary { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : (float)0.0f; } }
  public ComplexSingle UnpackedValue { get { return new ComplexSingle(this.Real, this.Imaginary); } }
  public static Offset<PackedComplexFloat32Value> CreatePackedComplexFloat32Value(FlatBufferBuilder builder,
      float real = 0.0f,
      float imaginary = 0.0f) {
    builder.StartTable(2);
    // Both parts are 4-byte floats, so adding the imaginary part first changes neither slots nor
    // alignment.
    AddImaginary(builder, imaginary);
    AddReal(builder, real);
    return EndPackedComplexFloat32Value(builder);
  }

  public static Offset<PackedComplexFloat32Value> CreatePackedComplexFloat32Value(FlatBufferBuilder builder, ComplexSingle value) {
    builder.StartTable(2);
    AddImaginary(builder, value.Imaginary);
    AddReal(builder, value.Real);
    return EndPackedComplexFloat32Value(builder);
  }
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static PackedComplexFloat32Value GetRootAsPackedComplexFloat32Value(ByteBuffer _bb) { return GetRootAsPackedComplexFloat32Value(_bb, new PackedComplexFloat32Value()); }
  public static PackedComplexFloat32Value GetRootAsPackedComplexFloat32Value(ByteBuffer _bb, PackedComplexFloat32Value obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedComplexFloat32Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public static void StartPackedComplexFloat32Value(FlatBufferBuilder builder) { builder.StartTable(2); }
  /// <summary>
  /// A part equal to 0.0 is left out of the buffer unless the builder forces defaults, and it reads
  /// back as 0 either way.
  /// </summary>
  public static void AddReal(FlatBufferBuilder builder, float real) { builder.AddFloat(0, real, 0.0); }
  public static void AddImaginary(FlatBufferBuilder builder, float imaginary) { builder.AddFloat(1, imaginary, 0.0); }
  public static Offset<PackedComplexFloat32Value> EndPackedComplexFloat32Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedComplexFloat32Value>(o);
  }
};


}
