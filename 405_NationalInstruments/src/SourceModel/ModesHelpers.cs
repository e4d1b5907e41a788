using NationalInstruments.Core;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Helpers of the modes palettes (the palettes that list a node's modes).
    /// </summary>
    public static class ModesHelpers
    {
        /// <summary>Gets the unique identifier of the palette item of an item named by a qualified name: the name's
        /// serialized form, the same in every session.</summary>
        /// <param name="name">The name.</param>
        /// <returns>The identifier.</returns>
        public static string GetUniqueIdFromQualifiedName(QualifiedName name)
        {
            return name.ToSerializedString();
        }
    }
}
