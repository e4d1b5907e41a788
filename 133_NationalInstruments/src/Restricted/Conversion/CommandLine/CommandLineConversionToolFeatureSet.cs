using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.Conversion.CommandLine
{
    /// <summary>
    /// Written new (its callers name it, no file declares it): the feature set the tool's command-line modes
    /// (MigrateAPI, BasicObjectScripter, ValidateMapping) compose their host with, the conversion application's.
    /// </summary>
    public class CommandLineConversionToolFeatureSet : ConversionApplicationFeatureSet
    {
    }
}
