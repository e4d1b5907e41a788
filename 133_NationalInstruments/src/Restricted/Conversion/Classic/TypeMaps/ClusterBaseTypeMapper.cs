/*
 * Base for mappers of cluster types, holding one field mapper per cluster element.
 * SanitizeDataAsync rebuilds a cluster value field by field. Each element is passed to the field
 * mapper at the same index, with the data type of the converted type's field at that index. The
 * results are packed with the original names into a DynamicCluster and converted to the target
 * type. This happens only when the value is an ICluster, the target is a cluster and the original
 * type is a ClusterType; otherwise the base sanitizing is used.
 */
using NationalInstruments.Conversion.Classic.Converters;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.Heap;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;
using System;
using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal abstract class ClusterBaseTypeMapper : TypeMapper
    {
        /// <summary>
        /// Indexed in element order; the loop reads index i for every cluster element, so there
        /// must be at least as many mappers as elements.
        /// </summary>
        protected readonly IList<TypeMapper> FieldTypeMappers;

        internal ClusterBaseTypeMapper(BaseType baseType, IList<TypeMapper> fieldTypeMappers) : base(baseType)
        {
            FieldTypeMappers = fieldTypeMappers;
        }

        internal override bool ConvertsToValidTypeDefinitionType(ICompositionHost host)
        {
            // cluster types always represent clusters
            return true;
        }

        internal override async Task<object> SanitizeDataAsync(ValueConversionContext context, ValriTor convertedType, ClassicValue data)
        {
            object value;
            if (data.TryGetValue(out value))
            {
                var cluster = value as ICluster;
                var otherResult = await ConvertTypeForValueAsync(context, OriginalType);

                if (cluster != null && convertedType.IsCluster() && OriginalType is ClusterType)
                {
                    var otherConvertedType = otherResult.ConvertedType;

                    // A value with 3 names against a target with 4 fields logs that the typedef
                    // changes were not applied and yields null instead of a value.
                    if (cluster.Names.Count != convertedType.GetFields().Count())
                    {
                        context.ErrorLog.LogMessage(ConversionMessageFactory.TypeDefinitionChangesNotApplied(convertedType.AsFormattedStringSingleLine));
                        return null;
                    }

                    var newValues = new List<object>();
                    var convertedTypeFields = convertedType.GetFields().ToList();
                    // Fields are awaited one at a time, so they are sanitized in element order.
                    for (int i = 0; i < cluster.Count; i++)
                    {
                        var fieldValue = await FieldTypeMappers.ElementAt(i).SanitizeDataAsync(context, convertedTypeFields.ElementAt(i).GetDataType(), new ClassicValue(cluster.ElementAt(i)));
                        newValues.Add(fieldValue);
                    }

                    cluster = new DynamicCluster(cluster.Names, newValues);
                    return DataServices.ConvertData(convertedType, cluster, convertedType) as ICluster;
                }
            }
            // Reached when there is no value or any of the cluster conditions fails.
            return await base.SanitizeDataAsync(context, convertedType, data);
        }
    }
}
