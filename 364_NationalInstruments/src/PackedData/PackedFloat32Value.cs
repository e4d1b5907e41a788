// Table of the packed-data schema (one float in field 0), written in the form of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedFloat32Value : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedFloat32Value __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Reads 4 bytes at the table position plus the offset found in vtable slot 4; an absent field
  /// gives 0.0f.
  /// </summary>
  public float Value { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : (float)0.0f; } }

  public static Offset<PackedFloat32Value> CreatePackedFloat32Value(FlatBufferBuilder builder,
      float value = 0.0f) {
    // StartTable, AddValue and EndTable must run in this order with no other table or vector begun
    // between them.
    builder.StartTable(1);
    PackedFloat32Value.AddValue(builder, value);
    return PackedFloat32Value.EndPackedFloat32Value(builder);
  }

  public static void StartPackedFloat32Value(FlatBufferBuilder builder) { builder.StartTable(1); }
  /// <summary>
  /// The float is compared with the default 0.0 and left out when equal, so -0.0f is not stored
  /// either and reads back as positive 0.0f.
  /// </summary>
  public static void AddValue(FlatBufferBuilder builder, float value) { builder.AddFloat(0, value, 0.0); }
  public static Offset<PackedFloat32Value> EndPackedFloat32Value(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedFloat32Value>(o);
  }
}


}
