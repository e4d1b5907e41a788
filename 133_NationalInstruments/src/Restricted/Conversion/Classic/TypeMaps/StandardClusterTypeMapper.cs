/*
 * Builds the converted type of an ordinary cluster. Each element of the original ClusterType is
 * converted in order through its field mapper. It becomes a field that keeps the element's name
 * and takes the converted type. The errors of all fields are gathered into one result, and name
 * conflicts are resolved before the ValriTor is built. Value sanitizing is inherited.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal class StandardClusterTypeMapper : ClusterBaseTypeMapper
    {
        internal StandardClusterTypeMapper(BaseType baseType, IList<TypeMapper> fieldTypeMappers) : base(baseType, fieldTypeMappers)
        { }

        internal override async Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
            // OriginalType must be a ClusterType; otherwise the as cast gives null and the
            // Elements access below throws.
            ClusterType originalClusterType = OriginalType as ClusterType;
            ClusterField[] clusterFields = new ClusterField[originalClusterType.Elements.Count];
            List<TypeConversionError> typeErrors = new List<TypeConversionError>();
            for (int i = 0; i < originalClusterType.Elements.Count; i++)
            {
                // Mapper i must belong to element i, since names come from the elements and types
                // from the mappers.
                TypeMapper fieldTypeMapper = FieldTypeMappers.ElementAt(i);
                TypeConversionResult typeResult = await context.ConvertTypeAsync(fieldTypeMapper);
                // A field's errors do not stop the loop; later fields are still converted.
                typeErrors.AddRange(typeResult.Errors);
                clusterFields[i] = new ClusterField
                {
                    Name = originalClusterType.Elements.ElementAt(i).Name,
                    DataType = typeResult.ConvertedType
                };
            }
            // Called once, after every field has its name and type.
            clusterFields.ResolveNameConflicts();
            return new TypeConversionResult(clusterFields.ToClusterValriTor(), typeErrors);
        }
    }
}
