// Written new: the remote-panel messages that the tree's generated files (RemoteDAQmxPanel.V3.cs,
// RemotePanelGeneratedTypes.cs) name but don't hold, in the same FlatBuffers table form; their fields are
// the ones the panel runtime writes and reads (ControlReferenceProxy, RemotePanelWebSocketService).
#pragma warning disable 1591

namespace NationalInstruments.Web.RemotePanel
{

using global::System;
using global::Google.FlatBuffers;

/// <summary>
/// Reads and writes the remote panel's messages as FlatBuffers tables: a property set or get on an
/// HTML element by document name and id, an update envelope whose union carries one message table,
/// a request and a ready reply keyed by a memory id, a response with JSON and raw bytes, and a
/// batch of bytes. Each struct is a view over a Table placed in a ByteBuffer. Its getters look each
/// field up through the table's vtable and fall back to null, zero or an empty vector when the
/// field was never written. Writing goes Start, one Add per field, then End, or goes through the
/// Create helper. Every string and vector offset must be built before its table is started.
/// </summary>
public struct RemotePanelUpdate : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static RemotePanelUpdate GetRootAsRemotePanelUpdate(ByteBuffer _bb) { return GetRootAsRemotePanelUpdate(_bb, new RemotePanelUpdate()); }
  /// <summary>
  /// The four bytes at the buffer's Position hold the root table's offset relative to Position, so
  /// the table starts at that value plus Position: Position 0 and a stored 12 put the table at byte
  /// 12. Because obj is passed by value, only the returned struct points at the table, not the
  /// caller's argument.
  /// </summary>
  public static RemotePanelUpdate GetRootAsRemotePanelUpdate(ByteBuffer _bb, RemotePanelUpdate obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  /// <summary>
  /// Every later field read is relative to _i, the table's own start within _bb.
  /// </summary>
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public RemotePanelUpdate __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Vtable entry 4 belongs to field slot 0. __offset gives 0 when the table has no entry there, so
  /// an unwritten transaction id reads as null.
  /// </summary>
  public string TransactionId { get { int o = __p.__offset(4); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  /// <summary>
  /// UpdateType tells which table type the Update union holds and is stored as one byte. It reads 0
  /// when left out, and also when 0 was written, because the builder drops a field equal to its
  /// default unless it is forcing defaults.
  /// </summary>
  public RemotePanelUpdateType UpdateType { get { int o = __p.__offset(6); return o != 0 ? (RemotePanelUpdateType)__p.bb.Get(o + __p.bb_pos) : (RemotePanelUpdateType)0; } }
  /// <summary>
  /// The union stores only an offset, so the caller must choose TTable from UpdateType. When no
  /// union value was written, this gives null rather than an empty table.
  /// </summary>
  public TTable? Update<TTable>() where TTable : struct, IFlatbufferObject { int o = __p.__offset(8); return o != 0 ? (TTable?)__p.__union<TTable>(o + __p.bb_pos) : null; }

  public static Offset<RemotePanelUpdate> CreateRemotePanelUpdate(FlatBufferBuilder builder,
      StringOffset transactionIdOffset = default(StringOffset),
      RemotePanelUpdateType updateType = (RemotePanelUpdateType)0,
      int updateOffset = 0) {
    // Three slots: transaction id, type and union value. The two four-byte offsets are added
    // before the one-byte type, largest first, which keeps alignment padding down.
    builder.StartTable(3);
    RemotePanelUpdate.AddTransactionId(builder, transactionIdOffset);
    RemotePanelUpdate.AddUpdate(builder, updateOffset);
    RemotePanelUpdate.AddUpdateType(builder, updateType);
    return RemotePanelUpdate.EndRemotePanelUpdate(builder);
  }

  /// <summary>
  /// Start, the Add calls and End must run in that order, with no string or vector built between
  /// Start and End; the Create helper does the same in one call.
  /// </summary>
  public static void StartRemotePanelUpdate(FlatBufferBuilder builder) { builder.StartTable(3); }
  /// <summary>
  /// Slot 0 fills vtable entry 4, which TransactionId reads. A default StringOffset has value 0,
  /// equals the default and is not written, so it reads back as null.
  /// </summary>
  public static void AddTransactionId(FlatBufferBuilder builder, StringOffset transactionIdOffset) { builder.AddOffset(0, transactionIdOffset.Value, 0); }
  /// <summary>
  /// Written with AddByte and read back with bb.Get, so every RemotePanelUpdateType value has to
  /// fit in one unsigned byte.
  /// </summary>
  public static void AddUpdateType(FlatBufferBuilder builder, RemotePanelUpdateType updateType) { builder.AddByte(1, (byte)updateType, 0); }
  public static void AddUpdate(FlatBufferBuilder builder, int updateOffset) { builder.AddOffset(2, updateOffset, 0); }
  public static Offset<RemotePanelUpdate> EndRemotePanelUpdate(FlatBufferBuilder builder) {
    // EndTable writes the table's vtable, or reuses an identical one already in the buffer, and
    // returns the table's offset. The typed Offset lets it be passed where a RemotePanelUpdate is
    // expected; its Value can be handed to a union slot as a plain int.
    int o = builder.EndTable();
    return new Offset<RemotePanelUpdate>(o);
  }
};

public struct SetPropertyValue : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static SetPropertyValue GetRootAsSetPropertyValue(ByteBuffer _bb) { return GetRootAsSetPropertyValue(_bb, new SetPropertyValue()); }
  public static SetPropertyValue GetRootAsSetPropertyValue(ByteBuffer _bb, SetPropertyValue obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public SetPropertyValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public string HtmlDocumentName { get { int o = __p.__offset(4); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  /// <summary>
  /// An element id of 0 is never stored because it equals the default, and an absent id also reads
  /// as 0, so the two cases look the same to a reader.
  /// </summary>
  public int HtmlElementId { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
  public string PropertyName { get { int o = __p.__offset(8); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  /// <summary>
  /// ValueJson carries the value to set as JSON text; the caller creates that string in the builder
  /// before StartTable.
  /// </summary>
  public string ValueJson { get { int o = __p.__offset(10); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }

  public static Offset<SetPropertyValue> CreateSetPropertyValue(FlatBufferBuilder builder,
      StringOffset htmlDocumentNameOffset = default(StringOffset),
      int htmlElementId = 0,
      StringOffset propertyNameOffset = default(StringOffset),
      StringOffset valueJsonOffset = default(StringOffset)) {
    // Four slots in field order. The element id is an int and the rest are string offsets, all
    // four bytes wide, so the order of the Add calls does not change the padding.
    builder.StartTable(4);
    SetPropertyValue.AddHtmlDocumentName(builder, htmlDocumentNameOffset);
    SetPropertyValue.AddHtmlElementId(builder, htmlElementId);
    SetPropertyValue.AddPropertyName(builder, propertyNameOffset);
    SetPropertyValue.AddValueJson(builder, valueJsonOffset);
    return SetPropertyValue.EndSetPropertyValue(builder);
  }

  public static void StartSetPropertyValue(FlatBufferBuilder builder) { builder.StartTable(4); }
  public static void AddHtmlDocumentName(FlatBufferBuilder builder, StringOffset htmlDocumentNameOffset) { builder.AddOffset(0, htmlDocumentNameOffset.Value, 0); }
  public static void AddHtmlElementId(FlatBufferBuilder builder, int htmlElementId) { builder.AddInt(1, htmlElementId, 0); }
  public static void AddPropertyName(FlatBufferBuilder builder, StringOffset propertyNameOffset) { builder.AddOffset(2, propertyNameOffset.Value, 0); }
  public static void AddValueJson(FlatBufferBuilder builder, StringOffset valueJsonOffset) { builder.AddOffset(3, valueJsonOffset.Value, 0); }
  public static Offset<SetPropertyValue> EndSetPropertyValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<SetPropertyValue>(o);
  }
};

public struct GetPropertyValue : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static GetPropertyValue GetRootAsGetPropertyValue(ByteBuffer _bb) { return GetRootAsGetPropertyValue(_bb, new GetPropertyValue()); }
  public static GetPropertyValue GetRootAsGetPropertyValue(ByteBuffer _bb, GetPropertyValue obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public GetPropertyValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public string HtmlDocumentName { get { int o = __p.__offset(4); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  public int HtmlElementId { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
  public string PropertyName { get { int o = __p.__offset(8); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  /// <summary>
  /// Read with GetSbyte to match AddSbyte in AddValueType. GetPropertyValueType is stored signed,
  /// unlike RemotePanelUpdateType, so the read and write calls must not be mixed between the two.
  /// </summary>
  public GetPropertyValueType ValueType { get { int o = __p.__offset(10); return o != 0 ? (GetPropertyValueType)__p.bb.GetSbyte(o + __p.bb_pos) : (GetPropertyValueType)0; } }

  public static Offset<GetPropertyValue> CreateGetPropertyValue(FlatBufferBuilder builder,
      StringOffset htmlDocumentNameOffset = default(StringOffset),
      int htmlElementId = 0,
      StringOffset propertyNameOffset = default(StringOffset),
      GetPropertyValueType valueType = (GetPropertyValueType)0) {
    builder.StartTable(4);
    GetPropertyValue.AddHtmlDocumentName(builder, htmlDocumentNameOffset);
    GetPropertyValue.AddHtmlElementId(builder, htmlElementId);
    GetPropertyValue.AddPropertyName(builder, propertyNameOffset);
    GetPropertyValue.AddValueType(builder, valueType);
    return GetPropertyValue.EndGetPropertyValue(builder);
  }

  public static void StartGetPropertyValue(FlatBufferBuilder builder) { builder.StartTable(4); }
  public static void AddHtmlDocumentName(FlatBufferBuilder builder, StringOffset htmlDocumentNameOffset) { builder.AddOffset(0, htmlDocumentNameOffset.Value, 0); }
  public static void AddHtmlElementId(FlatBufferBuilder builder, int htmlElementId) { builder.AddInt(1, htmlElementId, 0); }
  public static void AddPropertyName(FlatBufferBuilder builder, StringOffset propertyNameOffset) { builder.AddOffset(2, propertyNameOffset.Value, 0); }
  /// <summary>
  /// The cast to sbyte keeps the enum's low eight bits; a value of 0 equals the default and is left
  /// out.
  /// </summary>
  public static void AddValueType(FlatBufferBuilder builder, GetPropertyValueType valueType) { builder.AddSbyte(3, (sbyte)valueType, 0); }
  public static Offset<GetPropertyValue> EndGetPropertyValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<GetPropertyValue>(o);
  }
};

public struct DataRequestReady : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static DataRequestReady GetRootAsDataRequestReady(ByteBuffer _bb) { return GetRootAsDataRequestReady(_bb, new DataRequestReady()); }
  public static DataRequestReady GetRootAsDataRequestReady(ByteBuffer _bb, DataRequestReady obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public DataRequestReady __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public string MemoryId { get { int o = __p.__offset(4); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  /// <summary>
  /// Reads byte j of the data vector, counting from the vector's first element. j should stay below
  /// DataLength; when the vector is absent, every j gives 0.
  /// </summary>
  public byte Data(int j) { int o = __p.__offset(6); return o != 0 ? __p.bb.Get(__p.__vector(o) + j * 1) : (byte)0; }
  /// <summary>
  /// __vector_len reads the element count stored just before the vector's bytes, and this property
  /// gives 0 when the vector was left out.
  /// </summary>
  public int DataLength { get { int o = __p.__offset(6); return o != 0 ? __p.__vector_len(o) : 0; } }
  /// <summary>
  /// __vector_as_array takes vtable entry 6 directly, not a slot index, and gives null when the
  /// vector is absent.
  /// </summary>
  public byte[] GetDataArray() { return __p.__vector_as_array<byte>(6); }

  public static Offset<DataRequestReady> CreateDataRequestReady(FlatBufferBuilder builder,
      StringOffset memoryIdOffset = default(StringOffset),
      VectorOffset dataOffset = default(VectorOffset)) {
    // Both fields are offsets, so the memory id string and the data vector must be made first.
    // FlatBufferBuilderExtensions.CreateByteVector is one way to make the vector, and it has to
    // run before this StartTable.
    builder.StartTable(2);
    DataRequestReady.AddMemoryId(builder, memoryIdOffset);
    DataRequestReady.AddData(builder, dataOffset);
    return DataRequestReady.EndDataRequestReady(builder);
  }

  public static void StartDataRequestReady(FlatBufferBuilder builder) { builder.StartTable(2); }
  public static void AddMemoryId(FlatBufferBuilder builder, StringOffset memoryIdOffset) { builder.AddOffset(0, memoryIdOffset.Value, 0); }
  public static void AddData(FlatBufferBuilder builder, VectorOffset dataOffset) { builder.AddOffset(1, dataOffset.Value, 0); }
  public static Offset<DataRequestReady> EndDataRequestReady(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<DataRequestReady>(o);
  }
};

public struct RemotePanelUpdateResponse : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static RemotePanelUpdateResponse GetRootAsRemotePanelUpdateResponse(ByteBuffer _bb) { return GetRootAsRemotePanelUpdateResponse(_bb, new RemotePanelUpdateResponse()); }
  public static RemotePanelUpdateResponse GetRootAsRemotePanelUpdateResponse(ByteBuffer _bb, RemotePanelUpdateResponse obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public RemotePanelUpdateResponse __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public string ResponseId { get { int o = __p.__offset(4); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  public string ResponseJson { get { int o = __p.__offset(6); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }
  public byte ResponseData(int j) { int o = __p.__offset(8); return o != 0 ? __p.bb.Get(__p.__vector(o) + j * 1) : (byte)0; }
  public int ResponseDataLength { get { int o = __p.__offset(8); return o != 0 ? __p.__vector_len(o) : 0; } }
  /// <summary>
  /// An absent vector gives a null array, and a Span over a null array is empty, so callers see
  /// zero bytes rather than null.
  /// </summary>
  public Span<byte> GetResponseDataBytes() { return new Span<byte>(__p.__vector_as_array<byte>(8)); }

  public static Offset<RemotePanelUpdateResponse> CreateRemotePanelUpdateResponse(FlatBufferBuilder builder,
      StringOffset responseIdOffset = default(StringOffset),
      StringOffset responseJsonOffset = default(StringOffset),
      VectorOffset responseDataOffset = default(VectorOffset)) {
    // ResponseData is added first although it is slot 2. Slot indexes decide which vtable entry
    // each field fills, not the order of the calls, and all three fields are four-byte offsets.
    builder.StartTable(3);
    RemotePanelUpdateResponse.AddResponseData(builder, responseDataOffset);
    RemotePanelUpdateResponse.AddResponseId(builder, responseIdOffset);
    RemotePanelUpdateResponse.AddResponseJson(builder, responseJsonOffset);
    return RemotePanelUpdateResponse.EndRemotePanelUpdateResponse(builder);
  }

  public static void StartRemotePanelUpdateResponse(FlatBufferBuilder builder) { builder.StartTable(3); }
  public static void AddResponseId(FlatBufferBuilder builder, StringOffset responseIdOffset) { builder.AddOffset(0, responseIdOffset.Value, 0); }
  public static void AddResponseJson(FlatBufferBuilder builder, StringOffset responseJsonOffset) { builder.AddOffset(1, responseJsonOffset.Value, 0); }
  public static void AddResponseData(FlatBufferBuilder builder, VectorOffset responseDataOffset) { builder.AddOffset(2, responseDataOffset.Value, 0); }
  public static Offset<RemotePanelUpdateResponse> EndRemotePanelUpdateResponse(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<RemotePanelUpdateResponse>(o);
  }
};

public struct RemotePanelRequestData : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static RemotePanelRequestData GetRootAsRemotePanelRequestData(ByteBuffer _bb) { return GetRootAsRemotePanelRequestData(_bb, new RemotePanelRequestData()); }
  public static RemotePanelRequestData GetRootAsRemotePanelRequestData(ByteBuffer _bb, RemotePanelRequestData obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public RemotePanelRequestData __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public string MemoryId { get { int o = __p.__offset(4); return o != 0 ? __p.__string(o + __p.bb_pos) : null; } }

  public static Offset<RemotePanelRequestData> CreateRemotePanelRequestData(FlatBufferBuilder builder,
      StringOffset memoryIdOffset = default(StringOffset)) {
    // A table with a single slot: when no memory id is written, MemoryId reads null.
    builder.StartTable(1);
    RemotePanelRequestData.AddMemoryId(builder, memoryIdOffset);
    return RemotePanelRequestData.EndRemotePanelRequestData(builder);
  }

  public static void StartRemotePanelRequestData(FlatBufferBuilder builder) { builder.StartTable(1); }
  public static void AddMemoryId(FlatBufferBuilder builder, StringOffset memoryIdOffset) { builder.AddOffset(0, memoryIdOffset.Value, 0); }
  public static Offset<RemotePanelRequestData> EndRemotePanelRequestData(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<RemotePanelRequestData>(o);
  }
};


public struct RootedBatchUpdate : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static RootedBatchUpdate GetRootAsRootedBatchUpdate(ByteBuffer _bb) { return GetRootAsRootedBatchUpdate(_bb, new RootedBatchUpdate()); }
  public static RootedBatchUpdate GetRootAsRootedBatchUpdate(ByteBuffer _bb, RootedBatchUpdate obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public RootedBatchUpdate __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Batch is the only field, so it sits at vtable entry 4. Byte j is read from the vector's start
  /// with no bound check here, so callers keep j below BatchLength.
  /// </summary>
  public byte Batch(int j) { int o = __p.__offset(4); return o != 0 ? __p.bb.Get(__p.__vector(o) + j * 1) : (byte)0; }
  public int BatchLength { get { int o = __p.__offset(4); return o != 0 ? __p.__vector_len(o) : 0; } }
  public byte[] GetBatchArray() { return __p.__vector_as_array<byte>(4); }

  public static Offset<RootedBatchUpdate> CreateRootedBatchUpdate(FlatBufferBuilder builder,
      VectorOffset batchOffset = default(VectorOffset)) {
    // One slot, holding the batch vector's offset. That vector must be finished before the table
    // is started, as with every other vector here.
    builder.StartTable(1);
    RootedBatchUpdate.AddBatch(builder, batchOffset);
    return RootedBatchUpdate.EndRootedBatchUpdate(builder);
  }

  public static void StartRootedBatchUpdate(FlatBufferBuilder builder) { builder.StartTable(1); }
  public static void AddBatch(FlatBufferBuilder builder, VectorOffset batchOffset) { builder.AddOffset(0, batchOffset.Value, 0); }
  public static Offset<RootedBatchUpdate> EndRootedBatchUpdate(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<RootedBatchUpdate>(o);
  }
};

}

#pragma warning restore 1591
