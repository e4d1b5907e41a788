/*
 * Reads and writes a FlatBuffers table holding a signed seconds count and an unsigned fractions
 * count. Readers bind to a table position inside a ByteBuffer and look fields up through its
 * vtable, while writers call Start, the Add methods, then End on one builder.
 */
using Google.FlatBuffers;

namespace NationalInstruments.PackedData
{
public struct PackedTimeStampValue : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static PackedTimeStampValue GetRootAsPackedTimeStampValue(ByteBuffer _bb) { return GetRootAsPackedTimeStampValue(_bb, new PackedTimeStampValue()); }
  /// <summary>
  /// The root table's position is the int offset stored at the buffer's current position plus that
  /// position; the supplied struct is rebound and returned.
  /// </summary>
  public static PackedTimeStampValue GetRootAsPackedTimeStampValue(ByteBuffer _bb, PackedTimeStampValue obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedTimeStampValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Vtable slot 4 holds field index 0; a zero offset means the field is absent, so 0 is returned.
  /// </summary>
  public long Seconds { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetLong(o + __p.bb_pos) : (long)0; } }
  /// <summary>
  /// Vtable slot 6 holds field index 1.
  /// </summary>
  public ulong Fractions { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetUlong(o + __p.bb_pos) : (ulong)0; } }

  public static Offset<PackedTimeStampValue> CreatePackedTimeStampValue(FlatBufferBuilder builder,
      long seconds = 0,
      ulong fractions = 0) {
    builder.StartTable(2);
    // The two 8-byte fields are added before EndTable; passing the default value makes the
    // builder omit the field, which readers then report as 0.
    PackedTimeStampValue.AddFractions(builder, fractions);
    PackedTimeStampValue.AddSeconds(builder, seconds);
    return PackedTimeStampValue.EndPackedTimeStampValue(builder);
  }

  /// <summary>
  /// StartTable(2) reserves two field slots, which must match the highest field index used plus
  /// one.
  /// </summary>
  public static void StartPackedTimeStampValue(FlatBufferBuilder builder) { builder.StartTable(2); }
  public static void AddSeconds(FlatBufferBuilder builder, long seconds) { builder.AddLong(0, seconds, 0); }
  public static void AddFractions(FlatBufferBuilder builder, ulong fractions) { builder.AddUlong(1, fractions, 0); }
  public static Offset<PackedTimeStampValue> EndPackedTimeStampValue(FlatBufferBuilder builder) {
    // EndTable writes the vtable and yields the table's offset for a parent table or for finishing
    // the buffer.
    int o = builder.EndTable();
    return new Offset<PackedTimeStampValue>(o);
  }
};


}
