// Table of the packed-data schema (a packed value with its named attributes), written in the form
// of the generated tables beside it.

namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

public struct PackedVariantValue : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedVariantValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public PackedDataValue? Value { get { int o = __p.__offset(4); return o != 0 ? (PackedDataValue?)(new PackedDataValue()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }

  public static Offset<PackedVariantValue> CreatePackedVariantValue(FlatBufferBuilder builder,
      Offset<PackedDataValue> valueOffset = default(Offset<PackedDataValue>)) {
    builder.StartTable(1);
    PackedVariantValue.AddValue(builder, valueOffset);
    return PackedVariantValue.EndPackedVariantValue(builder);
  }

  public static void StartPackedVariantValue(FlatBufferBuilder builder) { builder.StartTable(1); }
  public static void AddValue(FlatBufferBuilder builder, Offset<PackedDataValue> valueOffset) { builder.AddOffset(0, valueOffset.Value, 0); }
  public static Offset<PackedVariantValue> EndPackedVariantValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedVariantValue>(o);
  }
}


}
