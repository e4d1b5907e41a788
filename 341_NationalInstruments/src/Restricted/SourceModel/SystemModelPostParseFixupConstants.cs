/*
 * Holds string keys that name post-parse fixup steps, gathered in one place so that registering
 * and looking up a fixup use the same value.
 */
namespace NationalInstruments.Restricted.SourceModel
{
  internal static class SystemModelPostParseFixupConstants
  {
    public const string StringToSystemModelDictionaryContentPostParseFixup = nameof(StringToSystemModelDictionaryContentPostParseFixup);

    /// <summary>
    /// Unlike its siblings, this value is a fixed literal, not nameof, so renaming the constant
    /// leaves the key unchanged.
    /// </summary>
    public const string SystemModelContentSerializerPostParseFixup = "SystemModelContentSerializerParseCompleteFixup";

    public const string MappingPostParseFixup = nameof(MappingPostParseFixup);

    public const string SourceTreeResolverPostParseFixup = nameof(SourceTreeResolverPostParseFixup);

    public const string BaseContentCollectionSerializerPostParseFixup = nameof(BaseContentCollectionSerializerPostParseFixup);
  }
}
