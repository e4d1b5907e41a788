/*
 * Packs a cluster, an indexed and ordered set of fields, into a PackedClusterValue table where
 * field i goes into table slot i. This runs in two passes. The first pass packs every element that
 * needs its own object, such as a string, array or nested cluster, and keeps the offsets in order.
 * The second pass opens the table and writes each field into slot i. Scalars are written directly,
 * and the saved offsets are consumed in the same order they were produced.
 */
using Google.FlatBuffers;
using NationalInstruments.DataValues;
using NationalInstruments.PackedData;
using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    internal static class NIPackedClusterDataAdaptor
    {
        internal static PackedDataOffset PackDataValue(FlatBufferBuilder builder, ICluster cluster)
        {

            var offsets = new List<Offset<PackedDataValue>>();
            // Nested objects must be finished before StartPackedClusterValue, because the builder
            // cannot create one while a table is open.
            for (var i = 0; i < cluster.Count; i++)
            {
                var element = cluster[i];
                if (!ShouldPackInline(element.GetType()))
                {
                    var value = NIPackedDataAdaptor.PackDataValue(builder, element, true, i);
                    offsets.Add(new Offset<PackedDataValue>((int)value.Value));
                }
            }

            PackedClusterValue.StartPackedClusterValue(builder, cluster.Count);
            var offsetIndex = 0;
            for (var i = 0; i < cluster.Count; i++)
            {
                var element = cluster[i];
                if (ShouldPackInline(element.GetType()))
                {
                    var value = NIPackedDataAdaptor.PackDataValue(builder, element, true, i);
                }
                else
                {
                    // offsetIndex advances only for non-inline elements. Both passes skip the same
                    // elements, so each saved offset lands back in its own slot.
                    builder.AddOffset(i, offsets[offsetIndex++].Value, 0);
                }
            }
            return new PackedDataOffset(PackedClusterValue.EndPackedClusterValue(builder).Value);
        }

        /// <summary>
        /// Lists the types whose values are written straight into the table rather than packed as a
        /// separate object first. Enums of any underlying type count as inline.
        /// </summary>
        private static bool ShouldPackInline(Type type)
        {
            return type == typeof(bool) ||
                type == typeof(byte) ||
                type == typeof(ushort) ||
                type == typeof(uint) ||
                type == typeof(ulong) ||
                type == typeof(sbyte) ||
                type == typeof(short) ||
                type == typeof(int) ||
                type == typeof(long) ||
                type == typeof(float) ||
                type == typeof(double) ||
                type == typeof(ComplexSingle) ||
                type == typeof(ComplexDouble) ||
                type.IsEnum;
        }
    }
}
