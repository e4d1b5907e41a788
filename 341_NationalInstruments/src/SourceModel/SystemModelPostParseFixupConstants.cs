/*
 * Keeps the names of the system model's post-parse fixups as string constants, so each name used
 * to identify a fixup is written only once.
 */
namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Names of the post parse fixups used by the system model.
    /// </summary>
    internal static class SystemModelPostParseFixupConstants
    {
        public const string StringToSystemModelDictionaryContentPostParseFixup = "StringToSystemModelDictionaryContentPostParseFixup";
        /// <summary>
        /// The value ends in ParseCompleteFixup and not in the constant's name, so any code
        /// matching on the text must use this value.
        /// </summary>
        public const string SystemModelContentSerializerPostParseFixup = "SystemModelContentSerializerParseCompleteFixup";
        public const string MappingPostParseFixup = "MappingPostParseFixup";
        public const string SourceTreeResolverPostParseFixup = "SourceTreeResolverPostParseFixup";
        public const string BaseContentCollectionSerializerPostParseFixup = "BaseContentCollectionSerializerPostParseFixup";
    }
}
