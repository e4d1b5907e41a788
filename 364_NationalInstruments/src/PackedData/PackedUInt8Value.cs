// Table of the packed-data schema (one byte in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedUInt8Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedUInt8Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// ByteBuffer.Get returns the raw byte, so 0xFF reads as 255; a missing field gives 0.
  /// </summary>
  public byte Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.Get(o + __p.bb_pos) : (byte)0; } }

  public static Offset<PackedUInt8Value> CreatePackedUInt8Value(FlatBufferBuilder builder,
      byte value = 0) {
    // The offset returned is what a parent table or union field later stores.
    builder.StartTable(1);
    PackedUInt8Value.AddValue(builder, value);
    return PackedUInt8Value.EndPackedUInt8Value(builder);
  }

  public static void StartPackedUInt8Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// AddByte leaves the field out when the value is 0.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, byte value) { builder.AddByte(0, value, 0); }
  public static Offset<PackedUInt8Value> EndPackedUInt8Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedUInt8Value>(o);
  }
}


}
