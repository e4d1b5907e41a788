using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Result of resolving a resource name.
    /// </summary>
    public enum ResourceNameResolutionResult
    {
        /// <summary>
        /// Values are explicit, so they keep their meaning if members are reordered.
        /// </summary>
        Unresolved = 0,
        Ambiguous = 1,
        Resolved = 2,
    }

    /// <summary>
    /// Converts a classic type.
    /// </summary>
    /// <param name="inputType">Type to convert</param>
    /// <returns>The conversion result</returns>
    public delegate TypeConversionResult TypeConverterFunction(BaseType inputType);
}
