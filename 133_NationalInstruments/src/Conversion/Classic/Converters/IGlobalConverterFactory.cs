using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.FileTypes.Common;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.VI;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Creates converters for global VIs.
    /// </summary>
    public interface IGlobalConverterFactory
    {
        /// <summary>
        /// Creates a converter for the specified global VI.
        /// </summary>
        ClassicFileConverter CreateConverterInstance(ICompositionHost host, ConversionEntry conversionEntry, GlobalVirtualInstrument globalVI);

        /// <summary>
        /// Creates the dependencies of the specified global VI.
        /// </summary>
        FileDependenciesSet CreateDependencies(ICompositionHost host, GlobalVirtualInstrument globalVI);
    }
}
