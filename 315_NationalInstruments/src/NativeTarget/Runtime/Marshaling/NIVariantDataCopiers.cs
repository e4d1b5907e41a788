using System;
using System.Runtime.CompilerServices;
using Google.FlatBuffers;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PackedData;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    /// <summary>
    /// This class contains a collection of helpers for marshaling NI Variants between native and managed runtime.
    /// </summary>
    internal static class NIVariantDataCopiers
    {
        /// <summary>
        /// Built lazily once and shared by every variant of invalid inner type; a race only creates
        /// an extra identical delegate.
        /// </summary>
        private static BufferToDataCopier s_invalidDataCopier;

        /// <summary>
        /// Gets the reader for the variant data in the native buffer along with the corresponding ValriTor and the data pointer.
        /// </summary>
        /// <param name="marshaler">The marshaler which is creating this reader.</param>
        /// <param name="buffer">Native variant buffer.</param>
        /// <param name="dataPointer">The native data buffer of the inner type inside of the variant.</param>
        /// <param name="innerValriTor">Returns the ValriTor associated with the inner native type of the variant.</param>
        /// <param name="collectValriTorToNativeDataType">A callback to collect the ValriTor and the corresponding native data type.</param>
        /// <returns>A corresponding copier for the nativeRuntimeType, or a copier returning null if this native type cannot be copied into managed world.</returns>
        private static unsafe BufferToDataCopier GetVariantDataReaderAndDataPointer(
            NativeMarshal marshaler,
            void* buffer,
            out IntPtr dataPointer,
            out ValriTor innerValriTor,
            Action<ValriTor, NativeDataType> collectValriTorToNativeDataType)
        {
            // The returned native type is owned by this call and disposed in finally, so it must
            // not be kept past the return.
            var assignedNativeType = marshaler.InteropLibrary.GetInnerTypeAndDataPointerOfVariant((IntPtr)buffer, out dataPointer);
            try
            {
                innerValriTor = marshaler.GetValriTor(assignedNativeType);

                // The type pair is reported before the reader is chosen, even when the inner type
                // is invalid.
                collectValriTorToNativeDataType(innerValriTor, assignedNativeType);

                // An invalid inner type gets a reader that always yields null, so reading such a
                // variant gives null data instead of failing.
                return assignedNativeType.NativeTypeCode == NativeTypeCode.kVoid
                    ? s_invalidDataCopier ?? (s_invalidDataCopier = new BufferToDataCopier((_, _, _) => null))
                    : marshaler.GetReader(assignedNativeType);
            }
            finally
            {
                assignedNativeType?.Dispose();
            }
        }

        public static unsafe BufferToDataCopier CreateVariantReader(
            NativeMarshal marshaler,
            NativeDataType nativeType,
            Action<ValriTor, NativeDataType> collectValriTorToNativeDataType)
        {
            return (buffer, data, dataUpdateState) =>
            {
                var reader = GetVariantDataReaderAndDataPointer(
                    marshaler,
                    buffer,
                    out var dataPointer,
                    out var innerValriTor,
                    collectValriTorToNativeDataType);
                NIVariant niVariant;

                // Create and update niVariant.
                if (!innerValriTor.IsVoid())
                {
                    // The inner reader is called with no existing data and no update state, so it
                    // always builds a fresh value.
                    niVariant = new NIVariant(reader((void*)dataPointer, null, null), innerValriTor);
                }
                else
                {
                    niVariant = new NIVariant(null, SolvaNia.Void);
                }

                marshaler.InteropLibrary.GetNamesAndValuePtrsOfVariantAttributes((IntPtr)buffer, out var attrNames, out var ptrs, out var numAttrs);

                // Read attributes
                for (var i = 0; i < numAttrs; i++)
                {
                    // Each attribute value is itself a variant, so the reader for the outer
                    // variant type is reused recursively on it.
                    var attr = (NIVariant)marshaler.GetReader(nativeType)((void*)ptrs[i], null, null);
                    niVariant.AddAttribute(attrNames[i], attr);
                }

                // Dispose the attributes of native variant.
                if (numAttrs > 0)
                {
                    // The attribute copies are freed only after every one is read into managed
                    // objects; with no attributes nothing was allocated.
                    marshaler.InteropLibrary.DeallocateCopiedAttributes(ptrs, numAttrs);
                }

                return niVariant;
            };
        }
        
        public static unsafe DataToBufferCopier CreateVariantWriter(
            NativeMarshal marshaler,
            NativeDataType nativeType, 
            Func<ValriTor, NativeDataType> getNativeDataTypeFromValriTor)
        {
            return (buffer, data) =>
            {
                var niVariant = (NIVariant)data;
                // A null variant is written as void, so the native buffer still gets an inner type
                // and default storage.
                var variantType = niVariant == null ? SolvaNia.Void : niVariant.InnerType;
                var variantNativeType = getNativeDataTypeFromValriTor(variantType);

                if (variantNativeType == null)
                {
                    Log.ReportError(1551494163, $"Failed to find or serialize native data type from NI type: {variantType}. Should choose the correct marshaler or collect type map in run-time.");
                    return;
                }

                // Always copy the native data type to inflate the default size to native.
                // Then we can make sure we have enough space to hold variants (since niVariant can be null or SolvaNia.Void)
                var type = variantNativeType.Copy();
                marshaler.InteropLibrary.SetVariantInnerTypeAndInflateDefaultData((IntPtr)buffer, type);

                // An empty variant stops after the type is set, leaving default data and no
                // attributes.
                if (niVariant.IsEmptyVariant())
                {
                    return;
                }

                var assignedNativeType = marshaler.InteropLibrary.GetInnerTypeAndDataPointerOfVariant((IntPtr)buffer, out var dataPointer);
                try
                {
                    if (!niVariant.InnerType.IsVoid())
                    {
                        // The writer is chosen from the type the native side actually assigned,
                        // not the requested one.
                        marshaler.GetWriter(assignedNativeType)((void*)dataPointer, niVariant.Data);
                    }
                }
                finally
                {
                    assignedNativeType?.Dispose();
                }

                // Write attributes now. Create the variants for attribute values and call AddAttribute
                var numAttrs = niVariant.NumberOfAttributePairs;
                var valuePtrs = new IntPtr[numAttrs];
                var names = niVariant.GetAttributeNames();
                for (var i = 0; i < numAttrs; i++)
                {
                    // Each attribute value gets its own new native variant, written with the outer
                    // variant writer so nested attributes are handled recursively.
                    valuePtrs[i] = marshaler.InteropLibrary.CreateVariant();
                    marshaler.GetWriter(nativeType)((void*)valuePtrs[i], niVariant.GetAttribute(names[i]));
                }

                // We need to do this regardless if we have element data.
                if (numAttrs > 0)
                {
                    // Attributes are added even when the inner type is void, because a void
                    // variant may still carry attributes.
                    marshaler.InteropLibrary.AddAttributeToVariant((IntPtr)buffer, names, valuePtrs, numAttrs);
                }
            };
        }

        public static unsafe NativeDataPacker CreatePacker(NativeMarshal marshaler)
        {
            return new NativeDataPacker(true)
            {
                Pack = (builder, createTableAlways, buffer, backup, dataUpdateState) => PackVariant(marshaler, builder, createTableAlways, buffer, backup)
            };
        }

        private static unsafe PackedDataOffset PackVariant(NativeMarshal marshaler, FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData)
        {
            // Inner data and type go into the builder before attributes, and both vectors are
            // created after every element they reference, as FlatBuffers needs children built
            // before their parent table.
            PackInnerData(marshaler, builder, alwaysPackAsTable, buffer, out var innerDataOffset, out var innerDataSize, out var innerTypeOffset);

            PackAttributes(marshaler, builder, buffer, out var attributeOffsets, out var nameOffsets);

            var attrNamesOffset = PackedVariantValue.CreateAttributeNamesVector(builder, nameOffsets);
            var attrValuesOffset = PackedVariantValue.CreateAttributeValuesVector(builder, attributeOffsets);

            return new PackedDataOffset(
                PackedVariantValue.CreatePackedVariantValue(
                    builder,
                    new Offset<PackedDataValue>(innerDataOffset),
                    new Offset<PackedDataType>(innerTypeOffset),
                    innerDataSize,
                    attrNamesOffset,
                    attrValuesOffset).Value);
        }

        /// <summary>
        /// Pack the inner data and type.
        /// </summary>
        /// <param name="marshaler">The Native Marshaler.</param>
        /// <param name="builder">The FlatBuffer builder.</param>
        /// <param name="alwaysPackAsTable">If true, always pack inner data as a table. Otherwise, promote on certain types.</param>
        /// <param name="buffer">Managed pointer to provided buffer of native variant.</param>
        /// <param name="innerDataOffset">The offset to the packed data.</param>
        /// <param name="innerDataSize">The size of the packed data.</param>
        /// <param name="innerTypeOffset">The inner type of the data.</param>
        private static unsafe void PackInnerData(NativeMarshal marshaler, FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, out int innerDataOffset, out int innerDataSize, out int innerTypeOffset)
        {
            innerDataOffset = 0;
            innerTypeOffset = 0;
            innerDataSize = 0;

            var assignedNativeType = marshaler.InteropLibrary.GetInnerTypeAndDataPointerOfVariant((IntPtr)buffer, out var dataPointer);
            try
            {
                // The type is packed even when invalid, so the reader can rebuild it; the data
                // offset and size stay zero then.
                innerTypeOffset = marshaler.PackType(builder, assignedNativeType).Value;
                if (assignedNativeType.NativeTypeCode != NativeTypeCode.kVoid)
                {
                    var packer = marshaler.CreatePacker(assignedNativeType);
                    var initialOffset = builder.Offset;
                    var packedDataOffset = packer.Pack(builder, alwaysPackAsTable, (void*)dataPointer, default, default);
                    innerDataOffset = packedDataOffset.Value;
                    // The size is the growth of the builder across this pack, so it counts every
                    // byte the inner packer wrote, nested objects included.
                    innerDataSize = builder.Offset - initialOffset;
                }
            }
            finally
            {
                assignedNativeType?.Dispose();
            }
        }

        /// <summary>
        /// Pack the variant attributes.
        /// </summary>
        /// <param name="marshaler">The Native Marshaler.</param>
        /// <param name="builder">The FlatBuffer builder.</param>
        /// <param name="buffer">Managed pointer to provided buffer of native variant.</param>
        /// <param name="attributeOffsets">The offsets for the packed attribute values.</param>
        /// <param name="nameOffsets">The packed nameOffsets.</param>
        /// <remarks>
        /// The native variant data will include attribute values, which are also variants.
        /// </remarks>
        private static unsafe void PackAttributes(NativeMarshal marshaler, FlatBufferBuilder builder, void* buffer, out Offset<PackedVariantValue>[] attributeOffsets, out StringOffset[] nameOffsets)
        {
            marshaler.InteropLibrary.GetNamesAndValuePtrsOfVariantAttributes((IntPtr)buffer, out var attrNames, out var ptrs, out var numAttrs);

            // Now fill in the arrays we build this data into.
            attributeOffsets = PackAttributeValues(marshaler, builder, numAttrs, ptrs);
            // Values are packed before names; both arrays keep native attribute order, so index i
            // in each refers to the same attribute.
            nameOffsets = PackAttributeNames(builder, numAttrs, attrNames);

            // Dispose the attributes of native variant.
            if (numAttrs > 0)
            {
                // The native copies are freed after both arrays are packed, since packing reads
                // through these pointers.
                marshaler.InteropLibrary.DeallocateCopiedAttributes(ptrs, numAttrs);
            }
        }

        /// <summary>
        /// Packs the attribute names.
        /// </summary>
        /// <param name="builder">The FlatBuffer builder.</param>
        /// <param name="numberOfAttrs">The number of attrs.</param>
        /// <param name="names">The names of the attributes.</param>
        /// <returns>The offsets of the packed names.</returns>
        private static StringOffset[] PackAttributeNames(FlatBufferBuilder builder, int numberOfAttrs, string[] names)
        {
            var packedAttributeNames = new StringOffset[numberOfAttrs];
            for (var i = 0; i < numberOfAttrs; i++)
            {
                var strOffset = builder.CreateString(names[i]);
                packedAttributeNames[i] = strOffset;
            }

            return packedAttributeNames;
        }

        /// <summary>
        /// Packs the Attribute Values.
        /// </summary>
        /// <param name="marshaler">The Native Marshaler.</param>
        /// <param name="builder">The FlatBuffer builder.</param>
        /// <param name="numberOfAttributes">The number of attributes.</param>
        /// <param name="attributePtrs">The pointers to attributes.</param>
        /// <returns>The offsets of the packed attribute values.</returns>
        private static unsafe Offset<PackedVariantValue>[] PackAttributeValues(NativeMarshal marshaler, FlatBufferBuilder builder, int numberOfAttributes, IntPtr[] attributePtrs)
        {
            var packedAttributeValues = new Offset<PackedVariantValue>[numberOfAttributes];
            for (var i = 0; i < numberOfAttributes; i++)
            {
                var ptr = attributePtrs[i];
                // Attribute values are always packed as tables, whatever the caller asked for the
                // outer variant.
                var packedDataOffset = CreatePacker(marshaler).Pack(builder, true, (void*)ptr, default, default);
                packedAttributeValues[i] = new Offset<PackedVariantValue>(packedDataOffset.Value);
            }

            return packedAttributeValues;
        }

        internal static unsafe NativeDataUnpacker CreateUnpacker(NativeMarshal marshaler, NativeDataType variantType, Func<ValriTor, NativeDataType> getNativeDataTypeFromValriTor)
        {
            var unpackProcedure = new UnpackProcedure((nativeData, data) =>
            {
                var packedVariant = data.Value<PackedVariantValue>().Value;
                UnpackVariant(marshaler, nativeData, packedVariant, getNativeDataTypeFromValriTor);
            });

            var unpackFromClusterProcedure = new UnpackFromClusterProcedure((nativeData, data, elementIndex) =>
            {
                var packedElement = data.GetClusterElement<PackedVariantValue>(elementIndex).Value;
                UnpackVariant(marshaler, nativeData, packedElement, getNativeDataTypeFromValriTor);
            });

            return new NativeDataUnpacker(unpackProcedure, unpackFromClusterProcedure);
        }

        private static unsafe void UnpackVariant(NativeMarshal marshaler, void* buffer, PackedVariantValue packedVariant, Func<ValriTor, NativeDataType> getNativeDataTypeFromValriTor)
        {
            // Explicitly InflateData on the buffer first. This will allocate enough memory to write packed data.
            // If we intend to write data later, we need the native data type first, so we can inflate it now. 
            // This also marshals the type because data is expected to marshal based off of native type.
            var packedDataType = packedVariant.DataType.Value;
            var dataType = packedDataType.ToValriTor();
            // The native type is copied because the inflate call takes it; the shared instance
            // from the lookup must stay unchanged.
            var nativeType = getNativeDataTypeFromValriTor(dataType).Copy();
            marshaler.InteropLibrary.SetVariantInnerTypeAndInflateDefaultData((IntPtr)buffer, nativeType);

            // A void variant with no attributes has no data pointer to read, so unpacking ends
            // after the type is set.
            if (dataType.IsVoid() && packedVariant.AttributeNamesLength == 0)
            {
                // We shouldn't do anything past this in this case,
                // because we would try to access a data pointer that does not exist.
                return;
            }

            var assignedNativeType = marshaler.InteropLibrary.GetInnerTypeAndDataPointerOfVariant((IntPtr)buffer, out var dataPointer);
            try
            {
                // If we are void, we have inflated to make this variant as VT_EMPTY. The VI doesn't handle VT_VOID.
                if (!dataType.IsVoid())
                {
                    var unpacker = marshaler.GetUnpacker(assignedNativeType);
                    unpacker.Unpack((void*)dataPointer, packedVariant.Data.Value);
                }
            }
            finally
            {
                assignedNativeType?.Dispose();
            }

            // Inflate and set attributes
            var numAttributes = packedVariant.AttributeNamesLength;
            var ptrs = new IntPtr[numAttributes];

            // Read attributes
            for (var i = 0; i < numAttributes; i++)
            {
                var attribute = packedVariant.AttributeValues(i).Value;

                // Allocate but don't initialize inner data yet. The first SetVariantInnerValriTorAndInflateDefaultData will handle type marshal
                // and allocate properly, then unpack attribute into the variant
                ptrs[i] = marshaler.InteropLibrary.CreateVariant();
                UnpackVariant(marshaler, (void*)ptrs[i], attribute, getNativeDataTypeFromValriTor);
            }

            if (numAttributes > 0)
            {
                // Now set the attributes on OriginalVariant to the variants that we reconstituted
                marshaler.InteropLibrary.AddAttributeToVariant((IntPtr)buffer, packedVariant.GetAttributeNames(), ptrs, numAttributes);
            }
        }
    }
}
