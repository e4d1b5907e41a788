// Table of the packed-data schema (one sbyte in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedInt8Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedInt8Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// GetSbyte takes one byte as signed, so 0xFF reads as -1 and 0x7F as 127; an absent field gives
  /// 0.
  /// </summary>
  public sbyte Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetSbyte(o + __p.bb_pos) : (sbyte)0; } }

  public static Offset<PackedInt8Value> CreatePackedInt8Value(FlatBufferBuilder builder,
      sbyte value = 0) {
    // The table must be ended before a parent table that refers to this offset is begun.
    builder.StartTable(1);
    PackedInt8Value.AddValue(builder, value);
    return PackedInt8Value.EndPackedInt8Value(builder);
  }

  public static void StartPackedInt8Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// Writes one byte only when the value is not 0.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, sbyte value) { builder.AddSbyte(0, value, 0); }
  public static Offset<PackedInt8Value> EndPackedInt8Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedInt8Value>(o);
  }
}


}
