namespace NationalInstruments.PackedData
{

using global::Google.FlatBuffers;

// The packed type descriptions: the FlatBuffers tables that describe the type of packed data (a scalar of an
// AnyValue kind, an array of an element type, a cluster of field types), joined by the AnyPackedType union.
// Written in the form of the other generated tables of this folder (the tree holds no schema for them).

/// <summary>
/// A packed type: the AnyPackedType union of a scalar, array or cluster type.
/// </summary>
public struct PackedDataType : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static PackedDataType GetRootAsPackedDataType(ByteBuffer _bb) { return (new PackedDataType()).__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedDataType __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public AnyPackedType TypeType { get { int o = __p.__offset(4); return o != 0 ? (AnyPackedType)__p.bb.Get(o + __p.bb_pos) : AnyPackedType.NONE; } }
  public TTable? Type<TTable>() where TTable : struct, IFlatbufferObject { int o = __p.__offset(6); return o != 0 ? (TTable?)__p.__union<TTable>(o + __p.bb_pos) : null; }

  public static Offset<PackedDataType> CreatePackedDataType(FlatBufferBuilder builder, AnyPackedType typeType = AnyPackedType.NONE, int typeOffset = 0) {
    builder.StartTable(2);
    builder.AddOffset(1, typeOffset, 0);
    builder.AddByte(0, (byte)typeType, 0);
    return new Offset<PackedDataType>(builder.EndTable());
  }
}

/// <summary>
/// A packed scalar type: the AnyValue kind of its values and its flags.
/// </summary>
public struct PackedScalarType : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedScalarType __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public AnyValue ValueType { get { int o = __p.__offset(4); return o != 0 ? (AnyValue)__p.bb.Get(o + __p.bb_pos) : AnyValue.NONE; } }
  public int Flags { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : 0; } }

  public static Offset<PackedScalarType> CreatePackedScalarType(FlatBufferBuilder builder, AnyValue valueType = AnyValue.NONE, int flags = 0) {
    builder.StartTable(2);
    builder.AddInt(1, flags, 0);
    builder.AddByte(0, (byte)valueType, 0);
    return new Offset<PackedScalarType>(builder.EndTable());
  }
}

/// <summary>
/// A packed array type: its rank, whether its elements copy as a blittable managed type, and its element type.
/// </summary>
public struct PackedArrayType : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedArrayType __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public int Rank { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : 0; } }
  public bool IsFastManagedType { get { int o = __p.__offset(6); return o != 0 && 0 != __p.bb.Get(o + __p.bb_pos); } }
  public PackedDataType? ElementType { get { int o = __p.__offset(8); return o != 0 ? (PackedDataType?)(new PackedDataType()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }

  public static Offset<PackedArrayType> CreatePackedArrayType(FlatBufferBuilder builder, int rank = 0, bool isFastManagedType = false, Offset<PackedDataType> elementTypeOffset = default(Offset<PackedDataType>)) {
    builder.StartTable(3);
    builder.AddOffset(2, elementTypeOffset.Value, 0);
    builder.AddInt(0, rank, 0);
    builder.AddBool(1, isFastManagedType, false);
    return new Offset<PackedArrayType>(builder.EndTable());
  }
}

/// <summary>
/// A packed cluster type: the types of its fields, in order, and optionally their names.
/// </summary>
public struct PackedClusterType : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedClusterType __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public PackedDataType? FieldTypes(int j) { int o = __p.__offset(4); return o != 0 ? (PackedDataType?)(new PackedDataType()).__assign(__p.__indirect(__p.__vector(o) + j * 4), __p.bb) : null; }
  public int FieldTypesLength { get { int o = __p.__offset(4); return o != 0 ? __p.__vector_len(o) : 0; } }
  public string FieldNames(int j) { int o = __p.__offset(6); return o != 0 ? __p.__string(__p.__vector(o) + j * 4) : null; }
  public int FieldNamesLength { get { int o = __p.__offset(6); return o != 0 ? __p.__vector_len(o) : 0; } }

  public static Offset<PackedClusterType> CreatePackedClusterType(FlatBufferBuilder builder, VectorOffset fieldTypesOffset = default(VectorOffset), VectorOffset fieldNamesOffset = default(VectorOffset)) {
    builder.StartTable(2);
    builder.AddOffset(1, fieldNamesOffset.Value, 0);
    builder.AddOffset(0, fieldTypesOffset.Value, 0);
    return new Offset<PackedClusterType>(builder.EndTable());
  }
  public static VectorOffset CreateFieldTypesVector(FlatBufferBuilder builder, Offset<PackedDataType>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static VectorOffset CreateFieldNamesVector(FlatBufferBuilder builder, StringOffset[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
}

}
