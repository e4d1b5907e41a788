/*
 * Packs a one-dimensional array of fixed-size values into a FlatBuffers table, and reads it back.
 * The table holds an element count in field 0 and the elements' raw bytes as a byte vector in
 * field 1. Writers either copy a struct array through the generic overload, or pin a
 * complex-number array and copy its memory through AddComplexArrayDataToFlatBuffer; both paths end
 * in the two-field create method. Readers bind the struct to a buffer with GetRootAs or __init,
 * and GetTypedArrayForPrimitiveTypes checks the count against the byte length before copying the
 * bytes into a typed array.
 */
namespace NationalInstruments.PackedData {

using global::System;
using global::System.Collections.Generic;
using global::Google.FlatBuffers;

public struct PackedBlittable1DArrayValue : IFlatbufferObject
{
  /// <summary>
  /// Table view over the buffer; every accessor resolves its field through it, so __init or
  /// GetRootAs must set it before any read.
  /// </summary>
  private Table __p;
  /// <summary>
  /// This is the element count, not the byte count; field 0 sits at vtable offset 4, and an absent
  /// field (offset 0) reads as 0.
  /// </summary>
  public int Length { get { int o = __p.__offset(4); return o != 0 ? __p.bb.GetInt(o + __p.bb_pos) : (int)0; } }
  public sbyte Value(int j) { int o = __p.__offset(6); return o != 0 ? __p.bb.GetSbyte(__p.__vector(o) + j * 1) : (sbyte)0; }
  public int ValueLength { get { int o = __p.__offset(6); return o != 0 ? __p.__vector_len(o) : 0; } }
  public Span<sbyte> GetValueBytes() { return __p.__vector_as_span<sbyte>(6, 1); }
  public sbyte[] GetValueArray() { return __p.__vector_as_array<sbyte>(6); }
  public static Offset<PackedBlittable1DArrayValue> CreatePackedBlittable1DArrayValue(FlatBufferBuilder builder,
      int length = 0,
      VectorOffset valueOffset = default(VectorOffset)) {
    // The byte vector must be finished before StartTable, since FlatBuffers cannot build a vector
    // inside an open table; the order of the Add calls does not change which slot each field lands
    // in.
    builder.StartTable(2);
    AddValue(builder, valueOffset);
    AddLength(builder, length);
    return EndPackedBlittable1DArrayValue(builder);
  }
  public static Offset<PackedBlittable1DArrayValue> CreatePackedBlittable1DArrayValue<T>(FlatBufferBuilder builder, T[] data) where T : struct
  {
      // The vector is declared with element size 1, so it holds bytes; its length comes from
      // PackedArrayValue.GetByteLength, and builder.Add copies the whole array as raw bytes.
      int valueLength = PackedArrayValue.GetByteLength(data);
      builder.StartVector(1, valueLength, 1);
      builder.Add(data);
      VectorOffset valueOffset = builder.EndVector();

      // The table records data.Length as the element count while the vector holds bytes; a reader
      // later checks that count times the element size against the vector length.
      return CreatePackedBlittable1DArrayValue(builder, data.Length, valueOffset);
  }

  public static unsafe Offset<PackedBlittable1DArrayValue> CreatePackedArrayOfComplexSingle(FlatBufferBuilder builder, ComplexSingle[] data)
  {
      int elementSize = System.Runtime.InteropServices.Marshal.SizeOf<ComplexSingle>();
      // Pinning stops the garbage collector from moving the array while its memory is copied
      // through the raw pointer.
      fixed (void* arr = data)
      {
          return AddComplexArrayDataToFlatBuffer(builder, arr, elementSize, data.Length);
      }
  }

  public static unsafe Offset<PackedBlittable1DArrayValue> CreatePackedArrayOfComplexDouble(FlatBufferBuilder builder, ComplexDouble[] data)
  {
      int elementSize = System.Runtime.InteropServices.Marshal.SizeOf<ComplexDouble>();
      fixed (void* arr = data)
      {
          return AddComplexArrayDataToFlatBuffer(builder, arr, elementSize, data.Length);
      }
  }

  private static unsafe Offset<PackedBlittable1DArrayValue> AddComplexArrayDataToFlatBuffer(
      FlatBufferBuilder builder, void* complexArray, int elementSize, int numberOfElements)
  {
      // Total bytes copied; for elementSize 8 and 4 elements this is 32.
      int valueLength = elementSize * numberOfElements;
      builder.StartVector(1, valueLength, 1);

      // Prep pads and grows the buffer so the block ends aligned to elementSize once the bytes of
      // all but the last element are counted; with elementSize 8 and 4 elements that count is 24.
      int previouslyAllocatedBytes = elementSize * (numberOfElements - 1);
      builder.Prep(elementSize, previouslyAllocatedBytes);

      var byteSpan = new Span<byte>(complexArray, valueLength);
      // Copies the elements' memory as one byte block into the space reserved by StartVector.
      builder.Put(byteSpan);

      VectorOffset valueOffset = builder.EndVector();

      return CreatePackedBlittable1DArrayValue(builder, numberOfElements, valueOffset);
  }

  /// <summary>
  ///  Returns an array of the typed values stored in this instance.
  /// </summary>
  public T[] GetTypedArrayForPrimitiveTypes<T>()
  {
      int length = Length;
      int valueLength = ValueLength;
      // Computed as a long so that count times element size cannot overflow int before the
      // comparison; for example, 3 doubles need 24 bytes.
      long expectedByteLength = (long)length * System.Runtime.CompilerServices.Unsafe.SizeOf<T>();
      // Rejects negative counts and any mismatch, such as Length 3 for 4-byte ints with a 10-byte
      // vector.
      if (length < 0 || expectedByteLength != valueLength)
      {
          throw new System.IO.InvalidDataException("The array length does not match the size of the packed array data.");
      }

      T[] typedArray = new T[length];

      // Buffer.BlockCopy counts in bytes and accepts only arrays of primitive types, so T must be
      // primitive.
      Buffer.BlockCopy(GetValueArray(), 0, typedArray, 0, valueLength);
      return typedArray;
  }

  public ByteBuffer ByteBuffer { get { return __p.bb; } }
  /// <summary>
  /// Calls a constant that only the matching FlatBuffers library defines, so a mismatched library
  /// fails to compile.
  /// </summary>
  public static void ValidateVersion() { FlatBufferConstants.FLATBUFFERS_25_2_10(); }
  public static PackedBlittable1DArrayValue GetRootAsPackedBlittable1DArrayValue(ByteBuffer _bb) { return GetRootAsPackedBlittable1DArrayValue(_bb, new PackedBlittable1DArrayValue()); }
  /// <summary>
  /// The first int at Position is the unsigned offset from there to the root table.
  /// </summary>
  public static PackedBlittable1DArrayValue GetRootAsPackedBlittable1DArrayValue(ByteBuffer _bb, PackedBlittable1DArrayValue obj) { return (obj.__assign(_bb.GetInt(_bb.Position) + _bb.Position, _bb)); }
  public void __init(int _i, ByteBuffer _bb) { __p = new Table(_i, _bb); }
  public PackedBlittable1DArrayValue __assign(int _i, ByteBuffer _bb) { __init(_i, _bb); return this; }

  public static void StartPackedBlittable1DArrayValue(FlatBufferBuilder builder) { builder.StartTable(2); }
  public static void AddLength(FlatBufferBuilder builder, int length) { builder.AddInt(0, length, 0); }
  public static void AddValue(FlatBufferBuilder builder, VectorOffset valueOffset) { builder.AddOffset(1, valueOffset.Value, 0); }
  /// <summary>
  /// Elements are added last to first because the builder writes from the buffer's end toward its
  /// start, so the finished vector keeps the original order.
  /// </summary>
  public static VectorOffset CreateValueVector(FlatBufferBuilder builder, sbyte[] data) { builder.StartVector(1, data.Length, 1); for (int i = data.Length - 1; i >= 0; i--) builder.AddSbyte(data[i]); return builder.EndVector(); }
  /// <summary>
  /// Copies the whole array in one step instead of element by element.
  /// </summary>
  public static VectorOffset CreateValueVectorBlock(FlatBufferBuilder builder, sbyte[] data) { builder.StartVector(1, data.Length, 1); builder.Add(data); return builder.EndVector(); }
  public static void StartValueVector(FlatBufferBuilder builder, int numElems) { builder.StartVector(1, numElems, 1); }
  public static Offset<PackedBlittable1DArrayValue> EndPackedBlittable1DArrayValue(FlatBufferBuilder builder) {
    int o = builder.EndTable();
    return new Offset<PackedBlittable1DArrayValue>(o);
  }
}


}
