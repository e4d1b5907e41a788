using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Represents a function used to migrate data types across primitive boundaries.
    /// </summary>
    /// <param name="inputType">The type that will be converted.</param>
    /// <returns>Nodes with output terminals that have been migrated.</returns>
    public delegate TypeConversionResult TypeConverterFunc(BaseType inputType);
}
