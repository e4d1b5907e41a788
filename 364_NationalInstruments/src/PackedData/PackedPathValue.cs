/*
 * Stores a file path as a FlatBuffers table, with a numeric path type in field 0 and a vector of
 * component strings in field 1, and converts it to an NIPath. Writers first create each component
 * string, gather the string offsets into a vector with CreateComponentsVector, and only then build
 * the table with CreatePackedPathValue. UnpackedValue reads the components in order and maps the
 * type code to absolute or relative.
 */
namespace NationalInstruments.PackedData {

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct PackedPathValue : IFlatbufferObject
{
  private Table __p;
  /// <summary>
  /// An absent type reads as 0, which UnpackedValue treats as absolute.
  /// </summary>
  public long PathType { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetLong(o + __p.bb_pos) : (long)0; } }
  /// <summary>
  /// Each vector entry is a 4-byte offset to a string, hence j * 4; j must be below
  /// ComponentsLength, and when the vector is absent the result is null rather than an empty
  /// string.
  /// </summary>
  public string Components(int j) { int o = __p.__offset(6); return o != 0 ? __p.__string(__p.__vector(o) + j * 4) : null; }
  public int ComponentsLength { get { int o = __p.__offset(6); return o != 0 ? __p.__vector_len(o) : 0; } }
  public NationalInstruments.DataValues.NIPath UnpackedValue
  {
      get
      {
          // An absent vector has length 0, so the result is an empty component array.
          var components = new string[this.ComponentsLength];
          for (int i = 0; i < this.ComponentsLength; i++)
          {
              components[i] = this.Components(i);
          }
          // Only 0 means Absolute; any other stored code, including unknown ones, becomes Relative.
          var type = this.PathType == 0 ? NationalInstruments.DataValues.NIPathType.Absolute : NationalInstruments.DataValues.NIPathType.Relative;
          return new NationalInstruments.DataValues.NIPath(type, components);
      }
  }
  public static Offset<PackedPathValue> CreatePackedPathValue(FlatBufferBuilder builder,
      long pathType = 0,
      VectorOffset componentsOffset = default(VectorOffset)) {
    // componentsOffset must come from a vector finished before this StartTable, since nothing can
    // be built while the table is open.
    builder.StartTable(2);
    AddPathType(builder, pathType);
    AddComponents(builder, componentsOffset);
    return EndPackedPathValue(builder);
  }
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static PackedPathValue GetRootAsPackedPathValue(ByteBuffer _bb) { return GetRootAsPackedPathValue(_bb, new PackedPathValue()); }
  public static PackedPathValue GetRootAsPackedPathValue(ByteBuffer _bb, PackedPathValue obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedPathValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public static void StartPackedPathValue(FlatBufferBuilder builder) { builder.StartTable(2); }
  public static void AddPathType(FlatBufferBuilder builder, long pathType) { builder.AddLong(0, pathType, 0); }
  public static void AddComponents(FlatBufferBuilder builder, VectorOffset componentsOffset) { builder.AddOffset(1, componentsOffset.Value, 0); }
  /// <summary>
  /// Offsets are added last to first because the builder writes from the end of the buffer
  /// backward, which keeps component order; every string must already be created before
  /// StartVector.
  /// </summary>
  public static VectorOffset CreateComponentsVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  /// <summary>
  /// Copies all string offsets in one step instead of one at a time.
  /// </summary>
  public static VectorOffset CreateComponentsVectorBlock(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); builder.Add(data); return builder.EndVector(); }
  public static void StartComponentsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<PackedPathValue> EndPackedPathValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedPathValue>(o);
  }
}


}
