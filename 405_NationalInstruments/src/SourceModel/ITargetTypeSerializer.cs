using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Writes data types in the form the runtime of a target reads.
    /// </summary>
    public interface ITargetTypeSerializer
    {
        /// <summary>
        /// Writes a data type for the target's runtime.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="topLevelTypeName">The name of the top-level type.</param>
        /// <returns>The type string.</returns>
        string CreateRuntimeTypeString(ValriTor type, string topLevelTypeName);
    }
}
