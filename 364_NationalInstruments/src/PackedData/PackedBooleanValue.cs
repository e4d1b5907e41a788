// Table of the packed-data schema (one bool in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

/// <summary>
/// A view over one table in a FlatBuffers buffer: it keeps only the buffer and the table's
/// position, so each read goes straight to the bytes and nothing is copied out.
/// </summary>
public struct PackedBooleanValue : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedBooleanValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Field 0 lives in vtable slot 4; the builder leaves a false value out, so the slot holds 0 and
  /// false is returned, and a stored false reads the same as an absent field.
  /// </summary>
  public bool Value { get { int o = __p.__offset(4); return o != 0 ? 0!=__p.bb.Get(o + __p.bb_pos) : (bool)false; } }

  public static Offset<PackedBooleanValue> CreatePackedBooleanValue(FlatBufferBuilder builder,
      bool value = false) {
    builder.StartTable(1);
    PackedBooleanValue.AddValue(builder, value);
    return PackedBooleanValue.EndPackedBooleanValue(builder);
  }

  public static void StartPackedBooleanValue(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// AddBool compares the value with the default false and writes a byte only for true.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, bool value) { builder.AddBool(0, value, false); }
  public static Offset<PackedBooleanValue> EndPackedBooleanValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedBooleanValue>(o);
  }
}


}
