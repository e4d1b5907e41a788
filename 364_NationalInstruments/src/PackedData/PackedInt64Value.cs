// Table of the packed-data schema (one long in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedInt64Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedInt64Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Reads 8 little-endian bytes; the fallback 0 covers both an absent field and a stored 0, which
  /// the builder never writes.
  /// </summary>
  public long Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetLong(o + __p.bb_pos) : (long)0; } }

  public static Offset<PackedInt64Value> CreatePackedInt64Value(FlatBufferBuilder builder,
      long value = 0) {
    // Start, add and end must run with no other table or vector begun in between; the returned
    // offset is what a parent table or union stores.
    builder.StartTable(1);
    PackedInt64Value.AddValue(builder, value);
    return PackedInt64Value.EndPackedInt64Value(builder);
  }

  public static void StartPackedInt64Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// AddLong skips the write when the value equals the default 0.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, long value) { builder.AddLong(0, value, 0); }
  public static Offset<PackedInt64Value> EndPackedInt64Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedInt64Value>(o);
  }
}


}
