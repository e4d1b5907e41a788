using NationalInstruments.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.Converters
{
    /// <summary>
    /// Defines a behavior for resolving a strategy for a refnum type.
    /// </summary>
    internal interface IRefnumTypeCache
    {
        /// <summary>
        /// Gets a <see cref="TypeNameStrategy"/> for a refnum type.
        /// </summary>
        /// <param name="typeQualifiedName">Qualified name of the refnum type.</param>
        /// <returns>A <see cref="TypeNameStrategy"/> for the given type.</returns>
        TypeNameStrategy GetRefnumTypeStrategy(QualifiedName typeQualifiedName);
    }
}
