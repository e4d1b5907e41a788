/*
 * Maps the digital graph cluster. The type always converts to SolvaNia.DigitalWaveform with no
 * errors. Sanitizing the value is inherited from ClusterBaseTypeMapper, which rebuilds it field by
 * field using the given field mappers.
 */
using NationalInstruments.Conversion.Classic.Types;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.Conversion.Classic.Converters;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.DataValues;
using NationalInstruments.DataTypes;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Runner;

namespace NationalInstruments.Restricted.Conversion.Classic.TypeMaps
{
    internal  class DigitalGraphClusterTypeMapper : ClusterBaseTypeMapper
    {
        /// <summary>
        /// One static result is shared by every instance and returned on each call.
        /// </summary>
        private static readonly TypeConversionResult _typeResult =
            new TypeConversionResult(SolvaNia.DigitalWaveform, Enumerable.Empty<TypeConversionError>());

        internal DigitalGraphClusterTypeMapper(BaseType baseType, IList<TypeMapper> fieldTypeMappers) : base(baseType, fieldTypeMappers)
        { }

        internal override Task<TypeConversionResult> ConvertTypeAsync(ValueConversionContext context)
        {
            return Task.FromResult(_typeResult);
        }
    }
}
