using NationalInstruments.SystemApi.SystemManagement;

namespace NationalInstruments.SystemApi.SystemManagement
{
    /// <summary>
    /// AttributeTag's used to annotate schemas
    /// </summary>
    public static class ImportExportSystemApiTags
    {
        /// <summary>
        /// Item Label attribute
        /// </summary>
        public static readonly AttributeTag ItemLabel = new AttributeTag(218255360, PropertyType.UnicodeString);

        /// <summary>
        /// Embedded Content Parent Uri attribute
        /// </summary>
        public static readonly AttributeTag EmbeddedContentParentUriTag = new AttributeTag(218263552, PropertyType.UnicodeString);
    }
}
