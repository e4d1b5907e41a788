// Table of the packed-data schema (one uint in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedUInt32Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedUInt32Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Reads 4 bytes as unsigned, so a stored 4,000,000,000 comes back as that value rather than
  /// negative; an absent field gives 0.
  /// </summary>
  public uint Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetUint(o + __p.bb_pos) : (uint)0; } }

  public static Offset<PackedUInt32Value> CreatePackedUInt32Value(FlatBufferBuilder builder,
      uint value = 0) {
    // The returned offset is what a parent table or union field stores.
    builder.StartTable(1);
    PackedUInt32Value.AddValue(builder, value);
    return PackedUInt32Value.EndPackedUInt32Value(builder);
  }

  public static void StartPackedUInt32Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// The value is left out when it equals the default 0.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, uint value) { builder.AddUint(0, value, 0); }
  public static Offset<PackedUInt32Value> EndPackedUInt32Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedUInt32Value>(o);
  }
}


}
