using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MetaDiagram.SourceModel
{
    /// <summary>
    /// Static class which exposes palette unique Id prefixes and label generation functions
    /// for the diagram project items palette.
    /// </summary>
    public static class DiagramProjectItemsPaletteUniqueIdUtilities
    {
        /// <summary>
        /// The RESOURCE palette item unique prefix
        /// </summary>
        public const string PaletteResourceIdPrefix = "SD_RESOURCE_";

        /// <summary>
        /// The CATEGORY palette item unique prefix
        /// </summary>
        public const string CategoryPaletteIdPrefix = "SD_";

        /// <summary>
        /// Constructs a unique Id.
        /// </summary>
        /// <param name="content">The content object on which a Palette Item is defined.</param>
        /// <returns>String value for a unique Id.</returns>
        internal static string GetUniqueId(this ISystemModelContent content)
        {
            // Content ids and envoy ids share the same prefix, so the suffixes must not collide
            // between the two forms.
            return PaletteResourceIdPrefix + content.Identifier;
        }

        /// <summary>
        /// Constructs a unique Id.
        /// </summary>
        /// <param name="envoy">The envoy on which a Palette Item is defined.</param>
        /// <returns>String value for a unique Id.</returns>
        public static string GetUniqueId(Envoy envoy)
        {
            // The absolute qualified name keeps ids unique across projects, for example
            // "SD_RESOURCE_" followed by the full envoy path.
            return PaletteResourceIdPrefix + envoy.MakeAbsoluteQualifiedName();
        }

        internal static string GetUniqueIdForCategory(string categoryName)
        {
            // Category ids use the shorter "SD_" prefix, which is also a prefix of resource ids,
            // so a prefix test on "SD_" alone matches both kinds.
            return CategoryPaletteIdPrefix + categoryName;
        }
    }
}
