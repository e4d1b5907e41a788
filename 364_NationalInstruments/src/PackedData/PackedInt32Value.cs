// Table of the packed-data schema (one int in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedInt32Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  /// <summary>
  /// Re-points this copy at a table and returns it; because the type is a struct, callers must use
  /// the returned value, not the instance they called it on.
  /// </summary>
  public PackedInt32Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Reads 4 little-endian bytes at the table position plus the offset in vtable slot 4, or 0 when
  /// absent.
  /// </summary>
  public int Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }

  public static Offset<PackedInt32Value> CreatePackedInt32Value(FlatBufferBuilder builder,
      int value = 0) {
    builder.StartTable(1);
    PackedInt32Value.AddValue(builder, value);
    return PackedInt32Value.EndPackedInt32Value(builder);
  }

  public static void StartPackedInt32Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// Zero matches the default and is left out of the table.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, int value) { builder.AddInt(0, value, 0); }
  public static Offset<PackedInt32Value> EndPackedInt32Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedInt32Value>(o);
  }
}


}
