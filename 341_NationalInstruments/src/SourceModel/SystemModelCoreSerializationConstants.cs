namespace NationalInstruments.SourceModel
{
    // Written new (declared in no part): the names of the system model core's post-parse fixups, as the serializers
    // that register them give them (MappingIdReferenceSerializer, StringToSystemModelContentDictionarySerializer, and
    // the mapping fixup the other serializers order themselves after).

    /// <summary>
    /// Names of the system model core's post-parse fixups, by which their order is set.
    /// </summary>
    internal static class SystemModelCoreSerializationConstants
    {
        /// <summary>The fixup a mapping command registers when it is parsed.</summary>
        public const string MappingPostParseFixupId = "MappingPostParseFixup";

        /// <summary>The fixup that resolves a mapping's id references.</summary>
        public const string MappingIdReferenceFixupId = MappingIdReferenceSerializer.MappingIdReferenceFixupName;

        /// <summary>The fixup that fills a string-to-content dictionary.</summary>
        public const string StringToSystemModelDictionaryContentPostParseFixupId = "StringToSystemModelDictionaryContentPostParseFixup";
    }

    /// <summary>
    /// Names shared by the system model core's serializers.
    /// </summary>
    internal static class CoreConstants
    {
        /// <summary>The fixup that resolves a content path once the file is parsed (SystemModelContentSerializer).</summary>
        public const string SystemModelContentSerializerParseCompleteFixupId = "SystemModelContentSerializerParseCompleteFixup";
    }
}
