/*
 * Converts a simple shared-library parameter with no dependency by handing its inner type straight
 * to SharedLibraryParameterTypeConverter.TryConvert.
 */
using NationalInstruments.Conversion.Classic.Converters;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Conversion.Classic.Heap;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    internal class SimpleParameterConversion : SharedLibraryParameterTypeConversion
    {
        internal override ScheduledDependency Dependency
        {
            // No dependency is needed, so nothing is scheduled before conversion.
            get { return null; }
        }

        internal override bool TryCreateParameterDataType(
            ConversionEntry conversionEntry,
            ParameterInfo parameterInfo,
            out SharedLibraryParameterDataType parameterDataType)
        {
            // The cast requires a SimpleParameterType; any other parameter type throws.
            var type = ((SimpleParameterType)parameterInfo.ParameterType).ParameterType;
            return SharedLibraryParameterTypeConverter.TryConvert(type, parameterInfo, parameterInfo.ParameterName,
                conversionEntry, out parameterDataType);
        }
    }
}
