/*
 * Marshals history buffers (fixed-capacity managed buffers of scalars, rows or clusters) to and
 * from a native record whose byte layout GetHistoryBufferOffsets resolves once per native type.
 * The read and write entry points use reflection to close a generic helper over the managed
 * element type. That helper picks a strategy: 2D buffer, cluster buffer or plain 1D. It then
 * returns a closure over the offsets and the delegate for a single element. Reading takes the
 * new-element count and insert index from the native record and copies that many elements from the
 * native circular array, wrapping to the array start at capacity, then appends them to the managed
 * buffer. Writing checks capacity against the native dimension size, stores the count with insert
 * index 0 and writes the elements contiguously. Packing serializes the new elements into a
 * FlatBuffers array value.
 */
using System;
using System.Linq;
using NationalInstruments.DataValues;
using NationalInstruments.PackedData;
using System.Runtime.CompilerServices;
using Google.FlatBuffers;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
  internal static class HistoryBufferDataCopiers
  {

    /// <summary>
    /// One signature covers the numeric, 1D, cluster and 2D readers so the read closure can call
    /// whichever was chosen. Each implementation ignores the parameters it does not need, such as
    /// newDataWidth in the 1D cases.
    /// </summary>
    private delegate void HistoryBufferReader
    (
      object currentData,
      IntPtr arrayData,
      IntPtr elementPointer,
      int elementSize,
      int numberNewElements,
      int startIndex,
      int newDataWidth,
      BufferToDataCopier elementReader
    );

    /// <summary>
    /// Shared signature for the 1D, cluster and 2D writers. arrayData points at the first native
    /// element and elementSize is the stride between elements.
    /// </summary>
    private unsafe delegate void HistoryBufferWriter
    (
      DataToBufferCopier elementWriter,
      byte* arrayData,
      object data,
      int elementSize
    );

    /// <summary>
    /// Given an existing buffer, returns a new empty buffer of the same kind and capacity.
    /// </summary>
    private delegate object HistoryBufferCreator
    (
      object historyBuffer
    );

    private delegate object HistoryBufferCloner
    (
      object historyBuffer
    );

    /// <summary>
    /// Byte offsets inside the native record, filled in by GetHistoryBufferOffsets. ElementSize
    /// serves both as the stride between array elements and as the base from which the
    /// dimension-count offset is aligned.
    /// </summary>
    private struct HistoryBufferOffsets
    {
      public int NumberOfNewElements { get; set; }
      public int InsertIndex { get; set; }
      public int ArrayHandle { get; set; }
      public int ElementSize { get; set; }
      public int NumberOfDimensions { get; set; }
      public int FirstElementOffset { get; set; }
      public int ProtectedHistoryRecordRightsOffset { get; set; }
      public int ProtectedHistoryRecordOffset { get; set; }
    }

    private const int OffsetToNumberOfNewElements = 4;
    private const int OffsetToInsertIndex = 8;
    /// <summary>
    /// Distance from the protected history record to where the array handle begins. Alignment can
    /// still move it further.
    /// </summary>
    private const int OffsetToArrayHandle = 12;

    /// <summary>
    /// Reflection closes GetHistoryBufferReaderGeneric over the element type so the readers can use
    /// typed arrays. managedType must be generic, with the element type as its first argument.
    /// Exceptions thrown inside the invoked method reach the caller wrapped in a
    /// TargetInvocationException.
    /// </summary>
    internal static BufferToDataCopier CreateHistoryBufferReader(NativeMarshal marshaler, Type managedType, NativeDataType nativeType)
    {
      Type elementType = managedType.GetGenericArguments()[0];
      return (BufferToDataCopier)typeof(HistoryBufferDataCopiers)
        .GetMethod("GetHistoryBufferReaderGeneric", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
        .MakeGenericMethod(new[] { elementType })
        .Invoke(null, new object[] { marshaler, managedType, nativeType});
    }

    private unsafe static BufferToDataCopier GetHistoryBufferReaderGeneric<T>(NativeMarshal marshaler, Type managedType, NativeDataType nativeType)
    {
      var offsets = GetHistoryBufferOffsets(marshaler, nativeType);
      var managedElementType = typeof(T);

      BufferToDataCopier elementReader;
      // The element type sits three levels down: element 0 of the native type, that type's element
      // 3, then its element 0. Each handle is disposed once the element reader is obtained.
      using (var historyBufferNativeElementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, 0))
      using (var newHistoryRecordListType = marshaler.InteropLibrary.GetNativeDataTypeElementType(historyBufferNativeElementType, 3))
      using (var nativeElementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(newHistoryRecordListType, 0))
      {
        elementReader = marshaler.GetReader(nativeElementType);
      }

      // The 2D test comes first, so a 2D buffer whose element type is ICluster still uses the 2D
      // reader rather than the cluster reader.
      var is2DHistoryBuffer = Is2DHistoryBuffer(managedType);
      HistoryBufferCreator newBuffer;
      HistoryBufferReader readBuffer;
      if (is2DHistoryBuffer)
      {
        readBuffer = Read2DHistoryBuffer<T>;
        newBuffer = New2DHistoryBuffer<T>;
      }
      else if (typeof(T) == typeof(ICluster))
      {
        readBuffer = ReadClusterHistoryBuffer;
        // Cluster history buffers are held as HistoryBuffer2D<object>, so the creator is closed
        // over object rather than ICluster.
        newBuffer = New2DHistoryBuffer<object>;
      }
      else
      {
        readBuffer = Get1DHistoryBufferReader<T>(managedElementType);
        newBuffer = New1DHistoryBuffer<T>;
      }

      unsafe object ReadHistoryBufferProcedure(void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
      {
        var historyBuffer = currentData is null
            ? newBuffer(currentData)
            : currentData;

        // The count and insert index are 32-bit values and the dimension count is 16-bit, all read
        // at offsets resolved when the reader was built.
        var numberNewElements = *(int*)((byte*)buffer + offsets.NumberOfNewElements);
        var insertIndex = *(int*)((byte*)buffer + offsets.InsertIndex);
        var numberOfDimensions = *(Int16*)((byte*)buffer + offsets.NumberOfDimensions);
        // For native data with more than one dimension and a managed type that is not 2D, nothing
        // is appended and the buffer comes back unchanged.
        if (numberOfDimensions == 1 || is2DHistoryBuffer)
        {
          var newDataWidth = 0;
          if (is2DHistoryBuffer)
          {
            newDataWidth = *(Int16*)((byte*)buffer + offsets.FirstElementOffset + 2);
            // For 2D data the native count is a total of scalars, so dividing by the row width
            // gives rows. For example, 12 values with width 3 become 4 rows, and any remainder is
            // dropped by integer division.
            numberNewElements /= newDataWidth;
          }

          var arrayData = *(IntPtr*)((byte*)buffer + offsets.ArrayHandle);
          // Reading starts insertIndex elements into the native array. For example, insert index 5
          // with an element size of 8 starts 40 bytes past arrayData.
          var elementPointer = arrayData + (insertIndex * offsets.ElementSize);
          readBuffer(
            historyBuffer,
            arrayData,
            elementPointer,
            offsets.ElementSize,
            numberNewElements,
            insertIndex,
            newDataWidth,
            elementReader
          );
        }
        // When currentData was supplied, that same instance is returned after Append has mutated
        // it.
        return historyBuffer;
      }
      return ReadHistoryBufferProcedure;
    }

    private static bool Is2DHistoryBuffer(Type managedType)
    {
      return typeof(I2DHistoryBuffer).IsAssignableFrom(managedType);
    }

    /// <summary>
    /// GetNumeric1DArrayReader yields a bulk copier for element types it handles and null
    /// otherwise. Null falls back to the element-by-element reader.
    /// </summary>
    private static HistoryBufferReader Get1DHistoryBufferReader<T>(Type elementType)
    {
      var numericCopier = ArrayDataCopiersDeprecated.GetNumeric1DArrayReader(elementType);
      if (numericCopier != null)
      {
        void Read1DNumericHistoryBuffer
        (
          object currentData,
          IntPtr arrayData,
          IntPtr elementPtr,
          int elementSize,
          int numberNewElements,
          int startIndex,
          int newDataWidth,
          BufferToDataCopier elementReaderDeprecated
        )
        {
          var historyBuffer = (HistoryBuffer<T>)currentData;
          // At most Capacity elements are copied. For example, 25 new elements into a capacity of
          // 10 copies 10.
          var newDataSize = Math.Min(numberNewElements, historyBuffer.Capacity);
          T[] newData;
          // A run that would cross the end of the circular array is copied in two pieces. With
          // capacity 10, start 7 and 5 elements, 3 come from index 7 onward and 2 from the array
          // start, landing at newData[3] and newData[4].
          if (startIndex + newDataSize > historyBuffer.Capacity)
          {
            newData = new T[newDataSize];

            var sizeToEnd = historyBuffer.Capacity - startIndex;
            Array.Copy((T[])numericCopier(sizeToEnd, elementPtr), newData, sizeToEnd);

            elementPtr = arrayData;
            newDataSize -= sizeToEnd;
            Array.Copy((T[])numericCopier(newDataSize, elementPtr), 0, newData, sizeToEnd, newDataSize);
          }
          else
          {
            newData = (T[])numericCopier(newDataSize, elementPtr);
          }
          // Append gets the full native count alongside the possibly clipped data.
          historyBuffer.Append(newData, numberNewElements);
        };

        return Read1DNumericHistoryBuffer;
      }
      return Read1DHistoryBuffer<T>;
    }

    private static void Read1DHistoryBuffer<T>
    (
      object currentData,
      IntPtr arrayData,
      IntPtr elementPointer,
      int elementSize,
      int numberNewElements,
      int startIndex,
      int newDataWidth,
      BufferToDataCopier elementReader
    )
    {
      var historyBuffer = (HistoryBuffer<T>)currentData;
      var newData = Read1DArray<T>(arrayData, elementPointer, elementSize, numberNewElements, startIndex, elementReader, historyBuffer);
      historyBuffer.Append(newData);
    }

    /// <summary>
    /// Reads up to Capacity elements one at a time. Because newDataSize never exceeds Capacity, the
    /// pointer resets to the array start at most once, exactly when the logical index reaches
    /// Capacity.
    /// </summary>
    private static unsafe T[] Read1DArray<T>
    (
      IntPtr arrayData,
      IntPtr elementPointer,
      int elementSize,
      int numberNewElements,
      int startIndex,
      BufferToDataCopier elementReader,
      IHistoryBuffer historyBuffer
    )
    {
      var newDataSize = Math.Min(numberNewElements, historyBuffer.Capacity);
      var newData = new T[newDataSize];
      for (var i = 0; i < newDataSize; i++)
      {
        if (startIndex + i == historyBuffer.Capacity)
        {
          elementPointer = arrayData;
        }
        // Elements get null current data and update state, so every element value is newly
        // produced by the reader.
        var element = elementReader((void*)elementPointer, null, null);
        newData[i] = (T)element;
        elementPointer = IntPtr.Add(elementPointer, elementSize);
      }
      return newData;
    }

    private static void ReadClusterHistoryBuffer
    (
      object currentData,
      IntPtr arrayData,
      IntPtr elementPointer,
      int elementSize,
      int numberNewElements,
      int startIndex,
      int newDataWidth,
      BufferToDataCopier elementReader
    )
    {
      var historyBuffer = (HistoryBuffer2D<object>)currentData;
      // Cluster elements are read as an ICluster array and appended together with the full native
      // count.
      var newData = Read1DArray<ICluster>(arrayData, elementPointer, elementSize, numberNewElements, startIndex, elementReader, historyBuffer);
      historyBuffer.Append(numberNewElements, newData);
    }

    private static unsafe void Read2DHistoryBuffer<T>
    (
      object currentData,
      IntPtr arrayData,
      IntPtr elementPointer,
      int elementSize,
      int numberNewElements,
      int startIndex,
      int newDataWidth,
      BufferToDataCopier elementReader
    )
    {
      var historyBuffer = (HistoryBuffer2D<T>)currentData;

      var newDataSize = Math.Min(numberNewElements, historyBuffer.Capacity);
      var newData = new T[newDataSize, newDataWidth];
      // The wrap check runs once per row, so each row's newDataWidth elements are read
      // contiguously and a wrap can only fall between rows.
      for (var i = 0; i < newDataSize; i++)
      {
        if (startIndex + i == historyBuffer.Capacity)
        {
          elementPointer = arrayData;
        }
        for (var j = 0; j < newDataWidth; j++)
        {
          var element = elementReader((void*)elementPointer, null, null);
          newData[i, j] = (T)element;
          elementPointer = IntPtr.Add(elementPointer, elementSize);
        }
      }
      historyBuffer.Append(newData, numberNewElements);
    }

    /// <summary>
    /// Same reflection dispatch as the reader. First throws if managedType has no generic
    /// arguments.
    /// </summary>
    internal static DataToBufferCopier GetHistoryBufferWriter(NativeMarshal marshaler, Type managedType, NativeDataType nativeType)
    {
      var elementType = managedType.GetGenericArguments().First();
      return (DataToBufferCopier)typeof(HistoryBufferDataCopiers)
        .GetMethod("GetHistoryBufferWriterGeneric", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)
        .MakeGenericMethod(new[] { elementType })
        .Invoke(null, new object[] { marshaler, managedType, nativeType });
    }

    private unsafe static DataToBufferCopier GetHistoryBufferWriterGeneric<T>(NativeMarshal marshaler, Type managedType, NativeDataType nativeType)
    {
      var offsets = GetHistoryBufferOffsets(marshaler, nativeType);

      DataToBufferCopier elementWriter;
      using (var historyBufferNativeElementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, 0))
      using (var newHistoryRecordListType = marshaler.InteropLibrary.GetNativeDataTypeElementType(historyBufferNativeElementType, 3))
      using (var nativeElementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(newHistoryRecordListType, 0))
      {
        elementWriter = marshaler.GetWriter(nativeElementType);
      }

      var is2DHistoryBuffer = Is2DHistoryBuffer(managedType);
      HistoryBufferWriter writeBuffer;

      // The 2D check again takes priority over the cluster check, mirroring the reader's choice.
      if (is2DHistoryBuffer)
      {
        writeBuffer = Write2DHistoryBuffer<T>;
      }
      else if (typeof(T) == typeof(ICluster))
      {
        writeBuffer = WriteClusterHistoryBuffer;
      }
      else
      {
        writeBuffer = Write1DHistoryBuffer<T>;
      }

      unsafe void WriteHistoryBufferProcedure(void* nativeData, object data)
      {
        var historyBufferContent = (IHistoryBuffer)data;

        Int32* numberOfNewElementsPtr = (Int32*)((byte*)nativeData + offsets.NumberOfNewElements);
        Int32* insertIndexPtr = (Int32*)((byte*)nativeData + offsets.InsertIndex);
        byte** numericArray = (byte**)((byte*)nativeData + offsets.ArrayHandle);
        // The dimension-size pointer sits 6 bytes past the dimension count. Its first entry is the
        // native capacity, which must equal the managed Capacity before anything is written.
        var dimensionSizes1D = *(Int32**)((byte*)nativeData + offsets.NumberOfDimensions + 6);
        if (historyBufferContent.Capacity != *dimensionSizes1D)
        {
          throw NativeMarshalException.Create(NativeMarshalException.Code.Dimension_Size_Mismatch, 1, "History Buffer", historyBufferContent.Capacity, *dimensionSizes1D);
        }
        // The native side is told Count new elements starting at index 0, which matches the
        // writers filling the array contiguously from its first element.
        var length = historyBufferContent.Count;
        *numberOfNewElementsPtr = length;
        *insertIndexPtr = 0;

        // Elements are written into the native array already referenced by the record; no native
        // memory is allocated here.
        writeBuffer(elementWriter, *numericArray, historyBufferContent, offsets.ElementSize);
      };
      return WriteHistoryBufferProcedure;
    }

    private unsafe static void Write1DHistoryBuffer<T>
    (
      DataToBufferCopier elementWriter,
      byte* arrayData,
      object data,
      int elementSize
    )
    {
      // The managed buffer's enumeration order becomes the native element order.
      var historyBuffer = (IHistoryBuffer<T>)data;
      foreach (var el in historyBuffer)
      {
        elementWriter(arrayData, el);
        arrayData += elementSize;
      }
    }

    private unsafe static void WriteClusterHistoryBuffer
    (
      DataToBufferCopier elementWriter,
      byte* arrayData,
      object data,
      int elementSize
    )
    {
      var historyBuffer = (I2DHistoryBuffer<object>)data;
      // Field names are synthesized as "Element 0", "Element 1" and so on, one per column. The
      // same object array is refilled for every row before it is wrapped in a DynamicCluster.
      var elementNames = Enumerable.Range(0, historyBuffer.Width).Select(i => $"Element {i}").ToArray();
      var buffer = new object[historyBuffer.Width];
      for (var i = 0; i < historyBuffer.Count; i++)
      {
        for (var j = 0; j < historyBuffer.Width; j++)
        {
          buffer[j] = historyBuffer[i, j];
        }
        var cluster = new DynamicCluster(elementNames, buffer);
        elementWriter(arrayData, cluster);
        arrayData += elementSize;
      }
    }

    private unsafe static void Write2DHistoryBuffer<T>
    (
      DataToBufferCopier elementWriter,
      byte* arrayData,
      object data,
      int elementSize
    )
    {
      // Row-major order: all Width values of row i are written before row i + 1.
      var historyBuffer = (I2DHistoryBuffer<T>)data;
      for (var i = 0; i < historyBuffer.Count; i++)
      {
        for (var j = 0; j < historyBuffer.Width; j++)
        {
          elementWriter(arrayData, historyBuffer[i, j]);
          arrayData += elementSize;
        }
      }
    }

    /// <summary>
    /// The cast requires exactly the given buffer type; the new buffer starts empty with the same
    /// capacity.
    /// </summary>
    private static object New1DHistoryBuffer<T>(object historyBuffer) => new HistoryBuffer<T>(((HistoryBuffer<T>)historyBuffer).Capacity);

    private static object New2DHistoryBuffer<T>(object historyBuffer) => new HistoryBuffer2D<T>(((HistoryBuffer2D<T>)historyBuffer).Capacity);

    /// <summary>
    /// Packs only the elements newly added since the last update, taken from the native record's
    /// circular array. The packer reports that it creates a table, so an enclosing cluster packer
    /// builds it before opening its own table.
    /// </summary>
    internal static unsafe NativeDataPacker CreateHistoryBufferPacker(NativeMarshal marshaler, Type managedType, NativeDataType nativeType)
    {
      var offsets = GetHistoryBufferOffsets(marshaler, nativeType);
      NativeDataPacker elementPacker;
      using(var historyBufferNativeElementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, 0))
      using(var newHistoryRecordListType = marshaler.InteropLibrary.GetNativeDataTypeElementType(historyBufferNativeElementType, 3))
      using(var nativeElementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(newHistoryRecordListType, 0))
      {
        elementPacker = marshaler.GetPacker(nativeElementType);
      }
      var is2DHistoryBuffer = Is2DHistoryBuffer(managedType);
      unsafe PackedDataOffset PackHistoryBufferProcedure(FlatBufferBuilder builder, bool alwaysCreateTable, void* buffer, object explicitFieldValue, NativeDataUpdateState dataUpdateState)
      {
        var numberNewElements = *(Int32*)((byte*)buffer + offsets.NumberOfNewElements);
        var insertIndex = *(Int32*)((byte*)buffer + offsets.InsertIndex);
        var numberOfDimensions = *(Int16*)((byte*)buffer + offsets.NumberOfDimensions);

        if (numberOfDimensions == 1 || is2DHistoryBuffer)
        {
          // A width of 1 marks 1D data. For 2D data the row width is read from 2 bytes past the
          // dimension count and the scalar count is turned into rows.
          var newDataWidth = 1;
          if (is2DHistoryBuffer)
          {
            newDataWidth = *(Int16*)((byte*)buffer + offsets.NumberOfDimensions + 2);
            numberNewElements /= newDataWidth;
          }

          var arrayData = *(IntPtr*)((byte*)buffer + offsets.ArrayHandle);
          var elementPointer = arrayData + (insertIndex * offsets.ElementSize);
          // Capacity comes from the native dimension-size array through a double dereference, not
          // from a managed buffer.
          var capacity = **(Int32**)((byte*)buffer + offsets.NumberOfDimensions + 6);
          var packedOffset = PackHistoryBuffer(builder, arrayData, elementPointer, offsets.ElementSize, numberNewElements, insertIndex, newDataWidth, capacity, elementPacker);
          return packedOffset;
        }
        // Native data with more than one dimension and a managed type that is not 2D produces a
        // default offset.
        return default;
      };
      return new NativeDataPacker(alwaysCreatesTable: true)
      {
        Pack = PackHistoryBufferProcedure
      };
    }

    private static unsafe PackedDataOffset PackHistoryBuffer
    (
      FlatBufferBuilder builder,
      IntPtr arrayData,
      IntPtr elementPointer,
      int elementSize,
      int numberNewElements,
      int startIndex,
      int historyBufferWidth,
      int historyBufferCapacity,
      NativeDataPacker elementPacker
    )
    {
      // Only width 1 is packed; any wider buffer throws NotSupportedException.
      if (historyBufferWidth == 1)
      {
        return Pack1DHistoryBuffer(builder, arrayData, elementPointer, elementSize, numberNewElements, startIndex, historyBufferCapacity, elementPacker);
      }
      throw new NotSupportedException("2D HistoryBuffer packing not supported");
    }

    private static unsafe PackedDataOffset Pack1DHistoryBuffer
    (
      FlatBufferBuilder builder,
      IntPtr arrayData,
      IntPtr elementPointer,
      int elementSize,
      int numberNewElements,
      int startIndex,
      int historyBufferCapacity,
      NativeDataPacker packer
    )
    {
      {
        // The dimension vector holds a single entry, the element count after clipping to capacity.
        // It is built before any element table because vectors cannot be created inside an open
        // table.
        var newDataSize = Math.Min(numberNewElements, historyBufferCapacity);
        builder.StartVector(sizeof(int), 1, sizeof(int));
        builder.AddInt(newDataSize);
        var dimensionSizeVector = builder.EndVector();

        var elementOffsets = new Offset<PackedClusterValue>[newDataSize];
        for (var i = 0; i < newDataSize; i++)
        {
          if (startIndex + i == historyBufferCapacity)
          {
            elementPointer = arrayData;
          }
          // Each element is packed as its own table. Its offset is then retyped as a
          // PackedClusterValue offset so CreateVectorOfTables can collect them.
          var offset = packer.Pack(builder, true, (void*)elementPointer, null, null);
          elementOffsets[i] = new Offset<PackedClusterValue>(offset.Value);
          elementPointer = IntPtr.Add(elementPointer, elementSize);
        }

        // The vector of element tables is created only after every element table is finished, and
        // is then combined with the dimension vector into a PackedArrayValue.
        var elementVectorOffset = builder.CreateVectorOfTables(elementOffsets);
        return new PackedDataOffset(PackedArrayValue.CreatePackedArrayValue(builder, elementVectorOffset, dimensionSizeVector).Value);
      }
    }

    /// <summary>
    /// Each offset is the library-aligned position following the previous field. For example,
    /// NumberOfDimensions is aligned from ElementSize + 4, and FirstElementOffset is aligned from
    /// NumberOfDimensions + 2. The count and insert index then sit at fixed +4 and +8 from
    /// ProtectedHistoryRecordOffset, while ArrayHandle is aligned from +12.
    /// </summary>
    private static HistoryBufferOffsets GetHistoryBufferOffsets(NativeMarshal marshaler, NativeDataType nativeType)
    {
      var offsets = new HistoryBufferOffsets();
      using (var dataElementType = marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, 0))
      {
        var arraySize = marshaler.InteropLibrary.GetNativeDataSize(dataElementType);
        using (var numberOfDimensionsType = marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, 1))
        {
          offsets.ElementSize = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(numberOfDimensionsType, arraySize);
        }

        using (var newHistoryRecordType = marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, 2))
        {
          // The unchecked cast truncates the library's result to int without an overflow
          // exception, even in a checked context.
          offsets.NumberOfDimensions = unchecked((int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(newHistoryRecordType, offsets.ElementSize + 4));
        }

        using (var insertIndexType = marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, 3))
        {
          offsets.FirstElementOffset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(insertIndexType, offsets.NumberOfDimensions + 2);
        }

        using (var protectedHistoryRecordRightsType = marshaler.InteropLibrary.GetNativeDataTypeElementType(nativeType, 4))
        {
          offsets.ProtectedHistoryRecordRightsOffset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(protectedHistoryRecordRightsType, offsets.FirstElementOffset + 2);
          var rightSize = marshaler.InteropLibrary.GetNativeDataSize(protectedHistoryRecordRightsType);
          
          // This element type is taken from the data element type (element 0), not from the
          // top-level native type.
          using (var protectedHistoryRecordType = marshaler.InteropLibrary.GetNativeDataTypeElementType(dataElementType, 3))
          {
            offsets.ProtectedHistoryRecordOffset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(protectedHistoryRecordType, offsets.ProtectedHistoryRecordRightsOffset + rightSize);
            offsets.NumberOfNewElements = offsets.ProtectedHistoryRecordOffset + 4;
            offsets.InsertIndex = offsets.ProtectedHistoryRecordOffset + 8;
            offsets.ArrayHandle = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(protectedHistoryRecordType, offsets.ProtectedHistoryRecordOffset + OffsetToArrayHandle);
          }
        }

      }
      return offsets;
    }
  }
}
