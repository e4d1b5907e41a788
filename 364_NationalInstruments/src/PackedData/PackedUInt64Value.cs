// Table of the packed-data schema (one ulong in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedUInt64Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedUInt64Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Reads 8 little-endian bytes as unsigned, so all 64 bits give magnitude; an absent field reads
  /// 0.
  /// </summary>
  public ulong Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetUlong(o + __p.bb_pos) : (ulong)0; } }

  public static Offset<PackedUInt64Value> CreatePackedUInt64Value(FlatBufferBuilder builder,
      ulong value = 0) {
    // No other table or vector may be begun between StartTable and the end call, or the builder
    // rejects it.
    builder.StartTable(1);
    PackedUInt64Value.AddValue(builder, value);
    return PackedUInt64Value.EndPackedUInt64Value(builder);
  }

  public static void StartPackedUInt64Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// AddUlong writes nothing for 0, the default.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, ulong value) { builder.AddUlong(0, value, 0); }
  public static Offset<PackedUInt64Value> EndPackedUInt64Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedUInt64Value>(o);
  }
}


}
