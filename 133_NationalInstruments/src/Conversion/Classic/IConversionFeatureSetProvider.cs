using NICoreConversion = NationalInstruments.Conversion;


namespace NationalInstruments.Conversion.Classic
{
    /// <summary> 
    /// Provides metadata for a set of conversion APIs as approved by a particular conversion team.
    /// </summary>
    public interface IConversionFeatureSetProvider
    {
        /// <summary>
        /// Gets a value indicating the code readiness of the conversion feature set.
        /// </summary>
        NationalInstruments.Core.CodeReadiness CodeReadiness { get; }

        /// <summary>
        /// Gets the title of the application
        /// </summary>
        string ApplicationTitle { get; }
    }
}
