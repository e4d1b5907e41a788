/*
 * Reads and writes a FlatBuffers table that describes a waveform as an optional start timestamp, a
 * sample interval, a sample array and attribute data. Readers wrap a ByteBuffer through
 * GetRootAsPackedWaveformValue or __assign, and each property looks up its field through the
 * table's vtable, returning null or 0.0 when the field is absent. Writers first finish the nested
 * timestamp, array and attribute objects, then pass their offsets to CreatePackedWaveformValue or
 * to the Start, Add and End calls.
 */
namespace NationalInstruments.PackedData
{

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct PackedWaveformValue : IFlatbufferObject
{
  private Table __p;
  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static PackedWaveformValue GetRootAsPackedWaveformValue(ByteBuffer _bb) { return GetRootAsPackedWaveformValue(_bb, new PackedWaveformValue()); }
  /// <summary>
  /// The root table is found by reading the 32-bit offset stored at the buffer's current position
  /// and adding that position to it.
  /// </summary>
  public static PackedWaveformValue GetRootAsPackedWaveformValue(ByteBuffer _bb, PackedWaveformValue obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedWaveformValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  /// <summary>
  /// Vtable slot i sits at byte 4 + 2*i, so slots 0 to 3 map to 4, 6, 8 and 10, and a zero from
  /// __offset means the field was never written.
  /// </summary>
  public PackedTimeStampValue? T0 { get { int o = __p.__offset(4); return o != 0 ? (PackedTimeStampValue?)(new PackedTimeStampValue()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }
  public double Dt { get { int o = __p.__offset(6); return o != 0 ? __p.bb.GetDouble(o + __p.bb_pos) : (double)0.0; } }
  public PackedBlittable1DArrayValue? Y { get { int o = __p.__offset(8); return o != 0 ? (PackedBlittable1DArrayValue?)(new PackedBlittable1DArrayValue()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }
  public PackedVariantValue? Attributes { get { int o = __p.__offset(10); return o != 0 ? (PackedVariantValue?)(new PackedVariantValue()).__assign(__p.__indirect(o + __p.bb_pos), __p.bb) : null; } }

  public static Offset<PackedWaveformValue> CreatePackedWaveformValue(FlatBufferBuilder builder,
      Offset<PackedTimeStampValue> t0Offset = default(Offset<PackedTimeStampValue>),
      double dt = 0.0,
      Offset<PackedBlittable1DArrayValue> yOffset = default(Offset<PackedBlittable1DArrayValue>),
      Offset<PackedVariantValue> attributesOffset = default(Offset<PackedVariantValue>)) {
    // The table has four field slots, and dt is added before the three offsets so that the
    // eight-byte value is placed first.
    builder.StartTable(4);
    PackedWaveformValue.AddDt(builder, dt);
    PackedWaveformValue.AddAttributes(builder, attributesOffset);
    PackedWaveformValue.AddY(builder, yOffset);
    PackedWaveformValue.AddT0(builder, t0Offset);
    return PackedWaveformValue.EndPackedWaveformValue(builder);
  }

  public static void StartPackedWaveformValue(FlatBufferBuilder builder) { builder.StartTable(4); }
  public static void AddT0(FlatBufferBuilder builder, Offset<PackedTimeStampValue> t0Offset) { builder.AddOffset(0, t0Offset.Value, 0); }
  /// <summary>
  /// A dt equal to the default 0.0 is normally not stored, and the Dt property reads it back as 0.0
  /// anyway.
  /// </summary>
  public static void AddDt(FlatBufferBuilder builder, double dt) { builder.AddDouble(1, dt, 0.0); }
  public static void AddY(FlatBufferBuilder builder, Offset<PackedBlittable1DArrayValue> yOffset) { builder.AddOffset(2, yOffset.Value, 0); }
  public static void AddAttributes(FlatBufferBuilder builder, Offset<PackedVariantValue> attributesOffset) { builder.AddOffset(3, attributesOffset.Value, 0); }
  public static Offset<PackedWaveformValue> EndPackedWaveformValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedWaveformValue>(o);
  }
}


}
