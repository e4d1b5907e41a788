/*
 * Stores a cluster, a record whose elements are addressed by index, as a FlatBuffers table in
 * which element n occupies field n. Writers open the table with the field count, call the Add
 * method for each element's type with its index, and close it with EndPackedClusterValue. Strings
 * and nested tables must be created beforehand and added by offset. Readers call the typed Get
 * method matching each element's stored type, and complex numbers and timestamps are nested tables
 * reached through GetClusterElement. An element that was never written, or was omitted because it
 * held its default, reads back as the type's default.
 */
namespace NationalInstruments.PackedData {

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct PackedClusterValue : IFlatbufferObject
{
  private Table __p;
  /// <summary>
  /// Field n's slot is vtable offset 4 + 2n, so index 3 reads offset 10; the table stores no type
  /// information, so the reader must use the same type the writer used for that index.
  /// </summary>
  public bool GetBoolean(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? 0!=__p.bb.Get(o + __p.bb_pos) : (bool)false; }
  public byte GetByte(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.Get(o + __p.bb_pos) : (byte)0; }
  public sbyte GetSbyte(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetSbyte(o + __p.bb_pos) : (sbyte)0; }
  public ushort GetUshort(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetUshort(o + __p.bb_pos) : (ushort)0; }
  public short GetShort(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetShort(o + __p.bb_pos) : (short)0; }
  public uint GetUint(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetUint(o + __p.bb_pos) : (uint)0; }
  public int GetInt(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; }
  public ulong GetUlong(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetUlong(o + __p.bb_pos) : (ulong)0; }
  public long GetLong(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetLong(o + __p.bb_pos) : (long)0; }
  public float GetFloat(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetFloat(o + __p.bb_pos) : (float)0.0f; }
  public double GetDouble(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.bb.GetDouble(o + __p.bb_pos) : (double)0.0; }
  /// <summary>
  /// An absent string reads as string.Empty, not null.
  /// </summary>
  public string GetString(int clusterOffset) { int o = __p.__offset(4 + clusterOffset * 2); return o != 0 ? __p.__string(o + __p.bb_pos) : string.Empty ; }
  public Span<byte> GetUtf8String(int clusterOffset)
  {
      int o = __p.__offset(4 + clusterOffset * 2);
      // An absent string yields an empty span.
      if (o == 0) return new Span<byte>(new byte[0]);
      int stringPosition = o + __p.bb_pos;
      // The field holds a relative offset; adding it moves the position to the string's 4-byte
      // length prefix.
      stringPosition += ByteBuffer.GetInt(stringPosition);
      int length = ByteBuffer.GetInt(stringPosition);
      // The span starts after the prefix, covers exactly length bytes without the terminating zero
      // FlatBuffers stores after strings, and views the buffer directly.
      return ByteBuffer.ToSpan(stringPosition + 4, length);
  }
  /// <summary>
  /// Complex values are nested tables; a missing element yields a default-constructed
  /// ComplexSingle.
  /// </summary>
  public ComplexSingle GetComplexSingle(int clusterOffset) { PackedComplexFloat32Value? value = GetClusterElement<PackedComplexFloat32Value>(clusterOffset); return value.HasValue ? new ComplexSingle(value.Value.Real, value.Value.Imaginary) : new ComplexSingle(); }
  public ComplexDouble GetComplexDouble(int clusterOffset) { PackedComplexFloat64Value? value = GetClusterElement<PackedComplexFloat64Value>(clusterOffset); return value.HasValue ? new ComplexDouble(value.Value.Real, value.Value.Imaginary) : new ComplexDouble(); }
  /// <summary>
  /// Timestamps are nested tables holding Seconds and Fractions; a missing element yields a
  /// default-constructed PrecisionDateTime.
  /// </summary>
  public PrecisionDateTime GetTimestamp(int clusterOffset) { PackedTimeStampValue? value = GetClusterElement<PackedTimeStampValue>(clusterOffset); return value.HasValue ? new PrecisionDateTime(value.Value.Seconds, value.Value.Fractions) : new PrecisionDateTime(); }
  /// <summary>
  /// numberOfFields must exceed the highest cluster index added, because StartTable sizes the
  /// vtable for that many fields.
  /// </summary>
  public static void StartPackedClusterValue(FlatBufferBuilder builder, int numberOfFields) { builder.StartTable(numberOfFields); }
  public static void AddString(FlatBufferBuilder builder, StringOffset stringOffset, int clusterIndex)
  {
      // The default offset acts as the default value, so a zero offset is skipped like any other
      // default.
      builder.AddOffset(clusterIndex, stringOffset.Value, default(StringOffset).Value);
  }
  public static void AddBoolean(FlatBufferBuilder builder, bool value, int clusterIndex)
  {
      // A value equal to its type's default is not written unless the builder forces defaults; the
      // reader's fallback returns that same default, so round trips still match.
      builder.AddBool(clusterIndex, value, default(bool));
  }
  public void AddByte(FlatBufferBuilder builder, byte value, int clusterIndex)
  {
      builder.AddByte(clusterIndex, value, default(byte));
  }
  public void AddSbyte(FlatBufferBuilder builder, sbyte value, int clusterIndex)
  {
      builder.AddSbyte(clusterIndex, value, default(sbyte));
  }
  public void AddUshort(FlatBufferBuilder builder, ushort value, int clusterIndex)
  {
      builder.AddUshort(clusterIndex, value, default(ushort));
  }
  public void AddShort(FlatBufferBuilder builder, short value, int clusterIndex)
  {
      builder.AddShort(clusterIndex, value, default(short));
  }
  public void AddUint(FlatBufferBuilder builder, uint value, int clusterIndex)
  {
      builder.AddUint(clusterIndex, value, default(uint));
  }
  public void AddInt(FlatBufferBuilder builder, int value, int clusterIndex)
  {
      builder.AddInt(clusterIndex, value, default(int));
  }
  public void AddUlong(FlatBufferBuilder builder, ulong value, int clusterIndex)
  {
      builder.AddUlong(clusterIndex, value, default(ulong));
  }
  public void AddLong(FlatBufferBuilder builder, long value, int clusterIndex)
  {
      builder.AddLong(clusterIndex, value, default(long));
  }
  public void AddFloat(FlatBufferBuilder builder, float value, int clusterIndex)
  {
      builder.AddFloat(clusterIndex, value, default(float));
  }
  public static void AddDouble(FlatBufferBuilder builder, double value, int clusterIndex)
  {
      builder.AddDouble(clusterIndex, value, default(double));
  }
  public T? GetClusterElement<T>(int clusterOffset) where T : struct, IFlatbufferObject
  {
      // Uses the same 4 + 2n slot rule as the scalar getters.
      int offset = __p.__offset(4 + clusterOffset * 2);
      // Null tells callers the element is absent, so they can choose their own fallback.
      if (offset == 0) return null; 
      var value = new T(); 
      // __indirect follows the stored relative offset to the nested table, and the new T is bound
      // to that position in the same buffer.
      value.__init(__p.__indirect(offset + __p.bb_pos), __p.bb); 
      return value;
  }
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static PackedClusterValue GetRootAsPackedClusterValue(ByteBuffer _bb) { return GetRootAsPackedClusterValue(_bb, new PackedClusterValue()); }
  public static PackedClusterValue GetRootAsPackedClusterValue(ByteBuffer _bb, PackedClusterValue obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedClusterValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// This overload opens a table with room for no fields; building elements uses the overload that
  /// takes numberOfFields.
  /// </summary>
  public static void StartPackedClusterValue(FlatBufferBuilder builder) { builder.StartTable(0); }
  public static Offset<PackedClusterValue> EndPackedClusterValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedClusterValue>(o);
  }
}


}
