// Table of the packed-data schema (one double in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedFloat64Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedFloat64Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Reads 8 bytes at the table position plus the offset in vtable slot 4; a missing field gives
  /// 0.0.
  /// </summary>
  public double Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetDouble(o + __p.bb_pos) : (double)0.0; } }

  public static Offset<PackedFloat64Value> CreatePackedFloat64Value(FlatBufferBuilder builder,
      double value = 0.0) {
    // The returned offset is what a parent table, vector or union field stores to reach this
    // table.
    builder.StartTable(1);
    PackedFloat64Value.AddValue(builder, value);
    return PackedFloat64Value.EndPackedFloat64Value(builder);
  }

  public static void StartPackedFloat64Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// A value equal to the default 0.0 is not written, and since -0.0 equals 0.0 it is dropped too
  /// and reads back as +0.0.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, double value) { builder.AddDouble(0, value, 0.0); }
  public static Offset<PackedFloat64Value> EndPackedFloat64Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedFloat64Value>(o);
  }
}


}
