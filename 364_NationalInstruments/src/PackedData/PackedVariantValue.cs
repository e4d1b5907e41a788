// Table of the packed-data schema (a packed value with its type and named attributes), written in the form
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

  /// <summary>
  /// The field holds a relative offset to a child table; __indirect adds it to the field's position
  /// to find that table, and an absent field gives null.
  /// </summary>
  public PackedDataValue? Data { get { int o = __p.__offset(4); return o != 0 ? (PackedDataValue?)(new PackedDataValue()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }
  /// <summary>
  /// Found the same way as Data, through an indirect offset in vtable slot 6.
  /// </summary>
  public PackedDataType? DataType { get { int o = __p.__offset(6); return o != 0 ? (PackedDataType?)(new PackedDataType()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }
  public int DataSize { get { int o = __p.__offset(8); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : 0; } }
  /// <summary>
  /// Each vector entry is a 4-byte offset to a string, so entry j sits at the vector start plus j *
  /// 4; j must lie below AttributeNamesLength.
  /// </summary>
  public string AttributeNames(int j) { int o = __p.__offset(10); return o != 0 ? __p.__string(__p.__vector(o) + j * 4) : null; }
  public int AttributeNamesLength { get { int o = __p.__offset(10); return o != 0 ? __p.__vector_len(o) : 0; } }
  /// <summary>
  /// Each entry leads to another variant table, so attributes can nest to any depth.
  /// </summary>
  public PackedVariantValue? AttributeValues(int j) { int o = __p.__offset(12); return o != 0 ? (PackedVariantValue?)(new PackedVariantValue()).__assign(__p.__indirect(__p.__vector(o) + j * 4), __p.bb) : null; }
  public int AttributeValuesLength { get { int o = __p.__offset(12); return o != 0 ? __p.__vector_len(o) : 0; } }

  /// <summary>
  /// An absent names field gives length 0 and so an empty array.
  /// </summary>
  public string[] GetAttributeNames() { var names = new string[AttributeNamesLength]; for (int j = 0; j < names.Length; j++) names[j] = AttributeNames(j); return names; }

  /// <summary>
  /// Vectors and child tables must be built before this call, since the builder cannot nest them
  /// inside an open table; default offsets of 0 are left out and read back as null.
  /// </summary>
  public static Offset<PackedVariantValue> CreatePackedVariantValue(FlatBufferBuilder builder,
      Offset<PackedDataValue> dataOffset = default(Offset<PackedDataValue>),
      Offset<PackedDataType> dataTypeOffset = default(Offset<PackedDataType>),
      int dataSize = 0,
      VectorOffset attributeNamesOffset = default(VectorOffset),
      VectorOffset attributeValuesOffset = default(VectorOffset)) {
    builder.StartTable(5);
    builder.AddOffset(4, attributeValuesOffset.Value, 0);
    builder.AddOffset(3, attributeNamesOffset.Value, 0);
    builder.AddInt(2, dataSize, 0);
    builder.AddOffset(1, dataTypeOffset.Value, 0);
    builder.AddOffset(0, dataOffset.Value, 0);
    return new Offset<PackedVariantValue>(builder.EndTable());
  }
  /// <summary>
  /// The loop runs from the last item down because the builder grows the buffer backward, which
  /// leaves item 0 first in the finished vector.
  /// </summary>
  public static VectorOffset CreateAttributeNamesVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static VectorOffset CreateAttributeValuesVector(FlatBufferBuilder builder, Offset<PackedVariantValue>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
}


}
