// Table of the packed-data schema (one ushort in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedUInt16Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedUInt16Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Reads 2 little-endian bytes as unsigned, so bytes 0xFF 0xFF give 65535 rather than -1; an
  /// absent field gives 0.
  /// </summary>
  public ushort Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetUshort(o + __p.bb_pos) : (ushort)0; } }

  public static Offset<PackedUInt16Value> CreatePackedUInt16Value(FlatBufferBuilder builder,
      ushort value = 0) {
    // Start, add and end run in that order with no other table or vector begun between them.
    builder.StartTable(1);
    PackedUInt16Value.AddValue(builder, value);
    return PackedUInt16Value.EndPackedUInt16Value(builder);
  }

  public static void StartPackedUInt16Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// Zero equals the default and is not stored.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, ushort value) { builder.AddUshort(0, value, 0); }
  public static Offset<PackedUInt16Value> EndPackedUInt16Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedUInt16Value>(o);
  }
}


}
