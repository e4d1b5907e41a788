using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Restricted;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Conversion.Classic.VI;
using NationalInstruments.Restricted.Conversion.Classic.TypeMaps;
using NationalInstruments.DataTypes;
using NationalInstruments.Conversion.Classic.Resources;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// Extension methods for the <see cref="DataDisplay"/> class.
    /// </summary>
    public static class DataDisplayExtensions
    {
        /// <summary>
        /// Determines whether the <paramref name="dataDisplay"/> converts to a ValriTor that is assignable to an AssumedTypeDefinition.
        /// </summary>
        /// <param name="dataDisplay">The DataDisplay to convert.</param>
        /// <returns>True if the DataDisplay converts to an acceptable type definition, false otherwise.</returns>
        public static bool ConvertsToValidTypeDefinitionType(this DataDisplay dataDisplay)
        {
            TypeMapper moc;
            // The short-circuit matters: when no type mapper is registered for this display, the
            // result is false and the mapper's own check is never reached.
            return dataDisplay.VI.DataDisplayTypeManager.TryGetTypeMapper(dataDisplay, out moc) && moc.ConvertsToValidTypeDefinitionType(dataDisplay.VI.Host);
        }
   }
}
