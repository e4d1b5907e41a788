/*
 * Builds delegates that read, write, pack and unpack a native cluster whose fields sit one after
 * another in a native buffer. Each factory walks the cluster's element types once, when it is
 * called. For each field it asks the interop library to align a running byte offset, stores the
 * field's own marshaling delegate with that offset, and then advances the offset by the field's
 * native size. The returned closure only loops over those cached entries, adding each offset to
 * the buffer pointer and handing off to the field's delegate, so nested clusters recurse through
 * the marshaler. PackType separately serializes the cluster's type description, its field types
 * and names, into a FlatBuffers builder.
 */
using System.Collections.Generic;

using Google.FlatBuffers;

using NationalInstruments.DataValues;
using NationalInstruments.PackedData;

#nullable enable

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
  internal static class ClusterDataCopiers
  {
    /// <summary>
    /// The layout is computed here, not on every read. For example, a first field of size 1 starts
    /// at offset 0, and the next field is then placed wherever the library aligns offset 1 for that
    /// field's type.
    /// </summary>
    public static unsafe BufferToDataCopier CreateClusterReader(NativeMarshal marshaler, NativeDataType clusterType)
    {
      // The array length is the native element count, so a cluster with no elements yields a
      // reader that returns an empty NativeCluster.
      var fieldReaders = new OffsetBufferToDataCopier[marshaler.InteropLibrary.GetNativeDataTypeNumberOfElements(clusterType)];
      var offset = 0;
      for (uint i = 0; i < fieldReaders.Length; i++)
      {
        // The element-type handle is disposed at the end of each iteration, so everything needed
        // from it (reader, name, size) is taken inside the loop.
        using var fieldType = marshaler.InteropLibrary.GetNativeDataTypeElementType(clusterType, i);
        // The previous field's end offset goes in and comes back rounded up to a position suitable
        // for this field's type.
        offset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(fieldType, offset);
        fieldReaders[i] = new OffsetBufferToDataCopier
        {
          Reader = marshaler.GetReader(fieldType),
          Name = marshaler.InteropLibrary.GetNativeDataTypeName(fieldType),
          Offset = offset
        };
        // Moving past this field's bytes makes the next iteration align from the end of this
        // field.
        offset += marshaler.InteropLibrary.GetNativeDataSize(fieldType);
      }
      return (buffer, currentData, dataUpdateState) =>
      {
        // A new NativeCluster is built on every call. An existing cluster only supplies per-field
        // current values that the field readers may reuse.
        var nativeCluster = new NativeCluster(clusterType, fieldReaders.Length);
        var cluster = (ICluster?)currentData;
        for (var i = 0; i < fieldReaders.Length; i++)
        {
          // On the first read currentData is null, so every field reader also gets null. A
          // non-null value that is not an ICluster makes the cast above throw.
          var currentFieldData = cluster != null ? cluster[i] : null;
          // Each field reader is given null as its update state.
          nativeCluster[i] = fieldReaders[i].Reader((byte*)buffer + fieldReaders[i].Offset, currentFieldData, null);
        }
        return nativeCluster;
      };
    }

    /// <summary>
    /// Produces a FlatBuffers table with one slot per field. FlatBuffers does not allow starting
    /// another object while a table is open. So fields whose packers build their own tables are
    /// packed first and their offsets queued, and only then is the cluster table started.
    /// </summary>
    public static unsafe NativeDataPacker CreateClusterPacker(NativeMarshal marshaler, NativeDataType clusterType)
    {
      var fieldReaders = new OffsetBufferToDataPacker[marshaler.InteropLibrary.GetNativeDataTypeNumberOfElements(clusterType)];
      var offset = 0;
      for (uint i = 0; i < fieldReaders.Length; i++)
      {
        using var fieldType = marshaler.InteropLibrary.GetNativeDataTypeElementType(clusterType, i);
        offset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(fieldType, offset);
        fieldReaders[i] = new OffsetBufferToDataPacker
        {
          Packer = marshaler.GetPacker(fieldType),
          Offset = offset
        };
        offset += marshaler.InteropLibrary.GetNativeDataSize(fieldType);
      }
      // Reporting alwaysCreatesTable lets an enclosing cluster packer build this table before
      // opening its own.
      return new NativeDataPacker(alwaysCreatesTable: true)
      {
        Pack = (builder, alwaysCreateTable, buffer, currentData, dataUpdateState) =>
        {
          // Both loops test the same AlwaysCreatesTable condition in the same field order, so each
          // dequeue returns the offset built for that same field.
          var clusterFields = new Queue<PackedDataOffset>();
          for (var i = 0; i < fieldReaders.Length; i++)
          {
            var field = fieldReaders[i];
            if (field.Packer.AlwaysCreatesTable)
            {
              clusterFields.Enqueue(field.Packer.Pack(builder, false, (byte*)buffer + fieldReaders[i].Offset, null, null));
            }
          }

          // The vtable is sized for every field, including fields whose values are written inline.
          builder.StartTable(fieldReaders.Length);
          for (var i = 0; i < fieldReaders.Length; i++)
          {
            var field = fieldReaders[i];
            if (field.Packer.AlwaysCreatesTable)
            {
              var fieldOffset = clusterFields.Dequeue();
              builder.AddOffset(fieldOffset.Value);
            }
            else
            {
              // Packers that do not create tables are called while the table is open, so their
              // value lands directly inside it.
              field.Packer.Pack(builder, false, (byte*)buffer + fieldReaders[i].Offset, null, null);
            }
            // Slot records the position of the value just added as field i in the table's vtable.
            // Without it the field would be absent from the table.
            builder.Slot(i);
          }
          // EndTable writes the vtable and returns the table's offset, which the caller adds to
          // its own parent.
          return new PackedDataOffset(builder.EndTable());
        }
      };
    }

    /// <summary>
    /// Field types and names are all created before the PackedClusterType table is started, because
    /// FlatBuffers objects cannot be built while a table is open.
    /// </summary>
    internal static Offset<PackedClusterType> PackType(NativeMarshal marshaler, FlatBufferBuilder builder, NativeDataType clusterType)
    {
      var fieldReaders = new OffsetBufferToDataCopier[marshaler.InteropLibrary.GetNativeDataTypeNumberOfElements(clusterType)];

      var fieldTypes = PackFieldTypes(marshaler, builder, clusterType, fieldReaders);
      var fieldNames = PackFieldNames(builder, clusterType, fieldReaders);

      // The returned names vector is passed to CreatePackedClusterType, so field names are
      // referenced by the packed type.
      var fieldNamesVector = PackedClusterType.CreateFieldNamesVector(builder, fieldNames);
      // Both vectors must exist before CreatePackedClusterType opens the table that refers to
      // them.
      var fieldTypesVector = PackedClusterType.CreateFieldTypesVector(builder, fieldTypes);
      var ret = PackedClusterType.CreatePackedClusterType(builder, fieldTypesVector, fieldNamesVector);
      return ret;
    }

    /// <summary>
    /// Each element type is packed recursively through the marshaler in element order, so entry i
    /// describes field i.
    /// </summary>
    private static Offset<PackedDataType>[] PackFieldTypes(NativeMarshal marshaler, FlatBufferBuilder builder, NativeDataType clusterType, OffsetBufferToDataCopier[] fieldReaders)
    {
      var fieldTypeOffsets = new Offset<PackedDataType>[fieldReaders.Length];
      for (uint i = 0; i < fieldReaders.Length; i++)
      {
        using var field = marshaler.InteropLibrary.GetNativeDataTypeElementType(clusterType, i);
        fieldTypeOffsets[i] = marshaler.PackType(builder, field);
      }
      return fieldTypeOffsets;
    }

    private static StringOffset[] PackFieldNames(FlatBufferBuilder builder, NativeDataType clusterType, OffsetBufferToDataCopier[] fieldReaders)
    {
      var fieldNameOffsets = new StringOffset[fieldReaders.Length];

      // Names come from NativeClusterInfo, not the interop library, and fill the array in
      // enumeration order. More names than elements would overrun the array, and fewer leave
      // default offsets at the end.
      var fieldNames = NativeClusterInfo.Instance.GetClusterNames(clusterType);
      int i = 0;
      foreach (var name in fieldNames)
      {
        fieldNameOffsets[i++] = builder.CreateString(name);
      }
      return fieldNameOffsets;
    }

    /// <summary>
    /// Offers two entry points. One takes a cluster that is itself the whole packed value. The
    /// other takes a cluster stored as element fromIndex of a parent packed cluster. Both pass
    /// field i of the packed cluster to the field's UnpackFromCluster at that field's byte offset,
    /// which is how nested clusters recurse.
    /// </summary>
    public static unsafe NativeDataUnpacker CreateClusterUnpacker(NativeMarshal marshaler, NativeDataType clusterType)
    {
      var fieldWriters = new OffsetDataToUnpacker[marshaler.InteropLibrary.GetNativeDataTypeNumberOfElements(clusterType)];
      var offset = 0;
      for (uint i = 0; i < fieldWriters.Length; i++)
      {
        using var fieldType = marshaler.InteropLibrary.GetNativeDataTypeElementType(clusterType, i);
        offset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(fieldType, offset);
        fieldWriters[i] = new OffsetDataToUnpacker
        {
          Unpacker = marshaler.GetUnpacker(fieldType),
          Offset = offset
        };
        offset += marshaler.InteropLibrary.GetNativeDataSize(fieldType);
      }

      unsafe void UnpackDataFromClusterProcedure(void* buffer, IUnpackingSource data)
      {
        var cluster = data.Value<PackedClusterValue>();
        for (var i = 0; i < fieldWriters.Length; i++)
        {
          fieldWriters[i].Unpacker.UnpackFromCluster((byte*)buffer + fieldWriters[i].Offset, cluster!.Value, i);
        }
      }

      unsafe void UnpackDataFromClusterFieldsProcedure(void* buffer, PackedClusterValue cluster, int fromIndex)
      {
        // The parent's element at fromIndex is itself a packed cluster, and its own fields are
        // then indexed from 0.
        var clusterExpression = cluster.GetClusterElement<PackedClusterValue>(fromIndex);
        for (var i = 0; i < fieldWriters.Length; i++)
        {
          fieldWriters[i].Unpacker.UnpackFromCluster((byte*)buffer + fieldWriters[i].Offset, clusterExpression!.Value, i);
        }
      }

      return new NativeDataUnpacker(UnpackDataFromClusterProcedure, UnpackDataFromClusterFieldsProcedure);
    }

    /// <summary>
    /// Writing is positional: managed field i goes to the native field i offset, and field names
    /// are not compared.
    /// </summary>
    public static unsafe DataToBufferCopier CreateClusterWriter(NativeMarshal marshaler, NativeDataType clusterType)
    {
      var fieldWriters = new OffsetDataToBufferCopier[marshaler.InteropLibrary.GetNativeDataTypeNumberOfElements(clusterType)];
      var offset = 0;
      for (uint i = 0; i < fieldWriters.Length; i++)
      {
        using var fieldType = marshaler.InteropLibrary.GetNativeDataTypeElementType(clusterType, i);
        offset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(fieldType, offset);
        fieldWriters[i] = new OffsetDataToBufferCopier
        {
          Writer = marshaler.GetWriter(fieldType),
          Offset = offset
        };
        offset += marshaler.InteropLibrary.GetNativeDataSize(fieldType);
      }
      unsafe void WriteDataProcedure(void* nativeData, object data)
      {
        var cluster = (ICluster)data;
        // The count is checked before any field is written, so a mismatched cluster leaves the
        // native buffer untouched.
        if (cluster.Count != fieldWriters.Length)
        {
          throw new NativeMarshalException("Invalid cluster: field count mismatch.");
        }
        for (var i = 0; i < fieldWriters.Length; i++)
        {
          fieldWriters[i].Writer((byte*)nativeData + fieldWriters[i].Offset, cluster[i]);
        }
      }

      return WriteDataProcedure;
    }

    /// <summary>
    /// Pairs a field's reader with its byte offset in the cluster buffer. The name is recorded from
    /// the native type when the reader is built.
    /// </summary>
    private struct OffsetBufferToDataCopier
    {
      public BufferToDataCopier Reader { get; set; }
      public string Name { get; set; }
      public int Offset { get; set; }
    }

    private struct OffsetBufferToDataPacker
    {
      public NativeDataPacker Packer { get; set; }
      public int Offset { get; set; }
    }

    private struct OffsetDataToUnpacker
    {
      public NativeDataUnpacker Unpacker { get; set; }
      public int Offset { get; set; }
    }

    private struct OffsetDataToBufferCopier
    {
      public DataToBufferCopier Writer { get; set; }
      public int Offset { get; set; }
    }
  }
}
