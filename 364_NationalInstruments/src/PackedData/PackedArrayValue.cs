// Table of the packed-data schema (an array of packed values of any type with its dimensions),
// written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::System;
using global::System.Runtime.InteropServices;
using global::Google.FlatBuffers;

public struct PackedArrayValue : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedArrayValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public int Dimensions(int j) { int o = __p.__offset(4); return o != 0 ? __p.bb.GetInt(__p.__vector(o) + j * 4) : (int)0; }
  public int DimensionsLength { get { int o = __p.__offset(4); return o != 0 ? __p.__vector_len(o) : 0; } }
  public int[] GetDimensionsArray() { return __p.__vector_as_array<int>(4); }
  public PackedDataValue? Value(int j) { int o = __p.__offset(6); return o != 0 ? (PackedDataValue?)(new PackedDataValue()).__assign(__p.__indirect(__p.__vector(o) + j * 4), __p.bb) : null; }
  public int ValueLength { get { int o = __p.__offset(6); return o != 0 ? __p.__vector_len(o) : 0; } }

  /// <summary>
  /// The table of element <paramref name="index"/> (the packer stores each element's own table in the vector), or null
  /// when the array holds no values.
  /// </summary>
  public T? GetArrayElement<T>(int index) where T : struct, IFlatbufferObject
  {
      int o = __p.__offset(6);
      if (o == 0)
      {
          return null;
      }
      var element = new T();
      element.__init(__p.__indirect(__p.__vector(o) + index * 4), __p.bb);
      return element;
  }

  /// <summary>
  /// The number of bytes the items of a blittable array take.
  /// </summary>
  public static int GetByteLength<T>(T[] data) where T : struct
  {
      return data.Length * Marshal.SizeOf(typeof(T));
  }

  public static Offset<PackedArrayValue> CreatePackedArrayValue(FlatBufferBuilder builder,
      VectorOffset dimensionsOffset = default(VectorOffset),
      VectorOffset valueOffset = default(VectorOffset)) {
    builder.StartTable(2);
    PackedArrayValue.AddValue(builder, valueOffset);
    PackedArrayValue.AddDimensions(builder, dimensionsOffset);
    return PackedArrayValue.EndPackedArrayValue(builder);
  }

  public static void StartPackedArrayValue(FlatBufferBuilder builder) { builder.StartTable(2); }
  public static void AddDimensions(FlatBufferBuilder builder, VectorOffset dimensionsOffset) { builder.AddOffset(0, dimensionsOffset.Value, 0); }
  public static VectorOffset CreateDimensionsVector(FlatBufferBuilder builder, int[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddInt(data[i]); return builder.EndVector(); }
  public static void AddValue(FlatBufferBuilder builder, VectorOffset valueOffset) { builder.AddOffset(1, valueOffset.Value, 0); }
  public static VectorOffset CreateValueVector(FlatBufferBuilder builder, Offset<PackedDataValue>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static Offset<PackedArrayValue> EndPackedArrayValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedArrayValue>(o);
  }
}


}
