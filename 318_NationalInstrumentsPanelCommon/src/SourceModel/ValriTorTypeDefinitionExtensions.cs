using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    // Written new: 309's data items ask a type, in the extension form, whether an update to another type would lose
    // custom data; TypeDefinitionSupport answers it.

    /// <summary>
    /// Type definition questions asked of a type.
    /// </summary>
    public static class ValriTorTypeDefinitionExtensions
    {
        /// <summary>
        /// Gets whether updating from <paramref name="type"/> to <paramref name="newType"/> is rejected to preserve custom
        /// data (the values can't be converted between them without loss).
        /// </summary>
        /// <param name="type">The current type.</param>
        /// <param name="newType">The type of the update.</param>
        /// <returns>True if the update is rejected.</returns>
        public static bool ShouldRejectTypeDefinitionUpdateToPreserveCustomData(this ValriTor type, ValriTor newType)
        {
            return TypeDefinitionSupport.ShouldRejectTypeDefinitionUpdateToPreserveCustomData(type, newType);
        }
    }
}
