using System;
using Google.FlatBuffers;

namespace NationalInstruments.Web.Interop
{

using global::System;
using global::System.Collections.Generic;
using global::System.Threading.Tasks;
using global::Google.FlatBuffers;

public struct BatchUpdateFromJson : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static BatchUpdateFromJson GetRootAsBatchUpdateFromJson(ByteBuffer _bb) { return GetRootAsBatchUpdateFromJson(_bb, new BatchUpdateFromJson()); }
  public static BatchUpdateFromJson GetRootAsBatchUpdateFromJson(ByteBuffer _bb, BatchUpdateFromJson obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public BatchUpdateFromJson __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public string PropertyJson { get { int o = __p.__offset(4); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPropertyJsonBytes() { return __p.__vector_as_span<byte>(4, 1); }
#else
  public ArraySegment<byte>? GetPropertyJsonBytes() { return __p.__vector_as_arraysegment(4); }
#endif
  public byte[] GetPropertyJsonArray() { return __p.__vector_as_array<byte>(4); }

  public static Offset<BatchUpdateFromJson> CreateBatchUpdateFromJson(FlatBufferBuilder builder,
      StringOffset propertyJsonOffset = default(StringOffset)) {
    builder.StartTable(1);
    BatchUpdateFromJson.AddPropertyJson(builder, propertyJsonOffset);
    return BatchUpdateFromJson.EndBatchUpdateFromJson(builder);
  }

  public static void StartBatchUpdateFromJson(FlatBufferBuilder builder) { builder.StartTable(1); }
  public static void AddPropertyJson(FlatBufferBuilder builder, StringOffset propertyJsonOffset) { builder.AddOffset(0, propertyJsonOffset.Value, 0); }
  public static Offset<BatchUpdateFromJson> EndBatchUpdateFromJson(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<BatchUpdateFromJson>(o);
  }
};


public struct BatchUpdateFromBuffer : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static BatchUpdateFromBuffer GetRootAsBatchUpdateFromBuffer(ByteBuffer _bb) { return GetRootAsBatchUpdateFromBuffer(_bb, new BatchUpdateFromBuffer()); }
  public static BatchUpdateFromBuffer GetRootAsBatchUpdateFromBuffer(ByteBuffer _bb, BatchUpdateFromBuffer obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public BatchUpdateFromBuffer __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public int Position { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
  public int Length { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
  public string MemoryId { get { int o = __p.__offset(8); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetMemoryIdBytes() { return __p.__vector_as_span<byte>(8, 1); }
#else
  public ArraySegment<byte>? GetMemoryIdBytes() { return __p.__vector_as_arraysegment(8); }
#endif
  public byte[] GetMemoryIdArray() { return __p.__vector_as_array<byte>(8); }

  public static Offset<BatchUpdateFromBuffer> CreateBatchUpdateFromBuffer(FlatBufferBuilder builder,
      int position = 0,
      int length = 0,
      StringOffset memoryIdOffset = default(StringOffset)) {
    builder.StartTable(3);
    BatchUpdateFromBuffer.AddMemoryId(builder, memoryIdOffset);
    BatchUpdateFromBuffer.AddLength(builder, length);
    BatchUpdateFromBuffer.AddPosition(builder, position);
    return BatchUpdateFromBuffer.EndBatchUpdateFromBuffer(builder);
  }

  public static void StartBatchUpdateFromBuffer(FlatBufferBuilder builder) { builder.StartTable(3); }
  public static void AddPosition(FlatBufferBuilder builder, int position) { builder.AddInt(0, position, 0); }
  public static void AddLength(FlatBufferBuilder builder, int length) { builder.AddInt(1, length, 0); }
  public static void AddMemoryId(FlatBufferBuilder builder, StringOffset memoryIdOffset) { builder.AddOffset(2, memoryIdOffset.Value, 0); }
  public static Offset<BatchUpdateFromBuffer> EndBatchUpdateFromBuffer(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<BatchUpdateFromBuffer>(o);
  }
};


public struct UnknownTable : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static UnknownTable GetRootAsUnknownTable(ByteBuffer _bb) { return GetRootAsUnknownTable(_bb, new UnknownTable()); }
  public static UnknownTable GetRootAsUnknownTable(ByteBuffer _bb, UnknownTable obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public UnknownTable __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public static void StartUnknownTable(FlatBufferBuilder builder) { builder.StartTable(0); }
  public static Offset<UnknownTable> EndUnknownTable(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<UnknownTable>(o);
  }
};


public struct BatchUpdateFromOffset : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static BatchUpdateFromOffset GetRootAsBatchUpdateFromOffset(ByteBuffer _bb) { return GetRootAsBatchUpdateFromOffset(_bb, new BatchUpdateFromOffset()); }
  public static BatchUpdateFromOffset GetRootAsBatchUpdateFromOffset(ByteBuffer _bb, BatchUpdateFromOffset obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public BatchUpdateFromOffset __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public AnyType DataType { get { int o = __p.__offset(4); return o != 0 ? (AnyType)__p.bb.Get(o + __p.bb_pos) : AnyType.NONE; } }
  public TTable? Data<TTable>() where TTable : struct, IFlatbufferObject { int o = __p.__offset(6); return o != 0 ? new Nullable<TTable>(__p.__union<TTable>(o)) : null; }

  public static Offset<BatchUpdateFromOffset> CreateBatchUpdateFromOffset(FlatBufferBuilder builder,
      AnyType data_type = AnyType.NONE,
      int dataOffset = 0) {
    builder.StartTable(2);
    BatchUpdateFromOffset.AddData(builder, dataOffset);
    BatchUpdateFromOffset.AddDataType(builder, data_type);
    return BatchUpdateFromOffset.EndBatchUpdateFromOffset(builder);
  }

  public static void StartBatchUpdateFromOffset(FlatBufferBuilder builder) { builder.StartTable(2); }
  public static void AddDataType(FlatBufferBuilder builder, AnyType dataType) { builder.AddByte(0, (byte)dataType, 0); }
  public static void AddData(FlatBufferBuilder builder, int dataOffset) { builder.AddOffset(1, dataOffset, 0); }
  public static Offset<BatchUpdateFromOffset> EndBatchUpdateFromOffset(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<BatchUpdateFromOffset>(o);
  }
};


public struct UpdateItem : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static UpdateItem GetRootAsUpdateItem(ByteBuffer _bb) { return GetRootAsUpdateItem(_bb, new UpdateItem()); }
  public static UpdateItem GetRootAsUpdateItem(ByteBuffer _bb, UpdateItem obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public UpdateItem __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public int RuntimeId { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
  public string PropertyName { get { int o = __p.__offset(6); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetPropertyNameBytes() { return __p.__vector_as_span<byte>(6, 1); }
#else
  public ArraySegment<byte>? GetPropertyNameBytes() { return __p.__vector_as_arraysegment(6); }
#endif
  public byte[] GetPropertyNameArray() { return __p.__vector_as_array<byte>(6); }
  public UpdateData DataType { get { int o = __p.__offset(8); return o != 0 ? (UpdateData)__p.bb.Get(o + __p.bb_pos) : UpdateData.NONE; } }
  public TTable? Data<TTable>() where TTable : struct, IFlatbufferObject { int o = __p.__offset(10); return o != 0 ? new Nullable<TTable>(__p.__union<TTable>(o)) : null; }

  public static Offset<UpdateItem> CreateUpdateItem(FlatBufferBuilder builder,
      int runtimeId = 0,
      StringOffset propertyNameOffset = default(StringOffset),
      UpdateData data_type = UpdateData.NONE,
      int dataOffset = 0) {
    builder.StartTable(4);
    UpdateItem.AddData(builder, dataOffset);
    UpdateItem.AddPropertyName(builder, propertyNameOffset);
    UpdateItem.AddRuntimeId(builder, runtimeId);
    UpdateItem.AddDataType(builder, data_type);
    return UpdateItem.EndUpdateItem(builder);
  }

  public static void StartUpdateItem(FlatBufferBuilder builder) { builder.StartTable(4); }
  public static void AddRuntimeId(FlatBufferBuilder builder, int runtimeId) { builder.AddInt(0, runtimeId, 0); }
  public static void AddPropertyName(FlatBufferBuilder builder, StringOffset propertyNameOffset) { builder.AddOffset(1, propertyNameOffset.Value, 0); }
  public static void AddDataType(FlatBufferBuilder builder, UpdateData dataType) { builder.AddByte(2, (byte)dataType, 0); }
  public static void AddData(FlatBufferBuilder builder, int dataOffset) { builder.AddOffset(3, dataOffset, 0); }
  public static Offset<UpdateItem> EndUpdateItem(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<UpdateItem>(o);
  }
};


public struct Batch : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static Batch GetRootAsBatch(ByteBuffer _bb) { return GetRootAsBatch(_bb, new Batch()); }
  public static Batch GetRootAsBatch(ByteBuffer _bb, Batch obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public Batch __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public string DocName { get { int o = __p.__offset(4); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
#if ENABLE_SPAN_T
  public Span<byte> GetDocNameBytes() { return __p.__vector_as_span<byte>(4, 1); }
#else
  public ArraySegment<byte>? GetDocNameBytes() { return __p.__vector_as_arraysegment(4); }
#endif
  public byte[] GetDocNameArray() { return __p.__vector_as_array<byte>(4); }
  public bool WaitForFrameUpdate { get { int o = __p.__offset(6); return o != 0 ? 0!=__p.bb.Get(o + __p.bb_pos) : (bool)false; } }
  public UpdateItem? Items(int j) { int o = __p.__offset(8); return o != 0 ? (UpdateItem?)(new UpdateItem()).__assign(__p.__indirect(__p.__vector(o) + j * 4), __p.bb) : null; }
  public int ItemsLength { get { int o = __p.__offset(8); return o != 0 ? __p.__vector_len(o) : 0; } }

  public static Offset<Batch> CreateBatch(FlatBufferBuilder builder,
      StringOffset docNameOffset = default(StringOffset),
      bool waitForFrameUpdate = false,
      VectorOffset itemsOffset = default(VectorOffset)) {
    builder.StartTable(3);
    Batch.AddItems(builder, itemsOffset);
    Batch.AddDocName(builder, docNameOffset);
    Batch.AddWaitForFrameUpdate(builder, waitForFrameUpdate);
    return Batch.EndBatch(builder);
  }

  public static void StartBatch(FlatBufferBuilder builder) { builder.StartTable(3); }
  public static void AddDocName(FlatBufferBuilder builder, StringOffset docNameOffset) { builder.AddOffset(0, docNameOffset.Value, 0); }
  public static void AddWaitForFrameUpdate(FlatBufferBuilder builder, bool waitForFrameUpdate) { builder.AddBool(1, waitForFrameUpdate, false); }
  public static void AddItems(FlatBufferBuilder builder, VectorOffset itemsOffset) { builder.AddOffset(2, itemsOffset.Value, 0); }
  public static VectorOffset CreateItemsVector(FlatBufferBuilder builder, Offset<UpdateItem>[] data) { builder.StartVector(4, data.Length, 4); for (int i = data.Length - 1; i >= 0; i--) builder.AddOffset(data[i].Value); return builder.EndVector(); }
  public static VectorOffset CreateItemsVectorBlock(FlatBufferBuilder builder, Offset<UpdateItem>[] data) { builder.StartVector(4, data.Length, 4); builder.Add(data); return builder.EndVector(); }
  public static void StartItemsVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(4, numElems, 4); }
  public static Offset<Batch> EndBatch(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<Batch>(o);
  }
  public static void FinishBatchBuffer(FlatBufferBuilder builder, Offset<Batch> offset) { builder.Finish(offset.Value); }
  public static void FinishSizePrefixedBatchBuffer(FlatBufferBuilder builder, Offset<Batch> offset) { builder.FinishSizePrefixed(offset.Value); }
};


}
