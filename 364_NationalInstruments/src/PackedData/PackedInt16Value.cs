// Table of the packed-data schema (one short in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedInt16Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedInt16Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Reads 2 little-endian bytes at the field's offset; bytes 0xFB 0xFF give -5, and an absent
  /// field gives 0.
  /// </summary>
  public short Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetShort(o + __p.bb_pos) : (short)0; } }

  public static Offset<PackedInt16Value> CreatePackedInt16Value(FlatBufferBuilder builder,
      short value = 0) {
    // The one field slot reserved here matches the single AddValue call.
    builder.StartTable(1);
    PackedInt16Value.AddValue(builder, value);
    return PackedInt16Value.EndPackedInt16Value(builder);
  }

  public static void StartPackedInt16Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// Zero equals the default and is not written, so a table built from 0 carries an empty slot and
  /// reads back 0 through the fallback above.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, short value) { builder.AddShort(0, value, 0); }
  public static Offset<PackedInt16Value> EndPackedInt16Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedInt16Value>(o);
  }
}


}
