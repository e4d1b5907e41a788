/*
 * How source model ids are copied: ignore them or merge them when any are present, or set them.
 */
namespace NationalInstruments.Dfir
{
    public enum SourceModelIdCopyMode
    {
        ShouldIgnoreIfAnySourceModelId = 0,
        ShouldMergeIfAnySourceModelId = 1,
        ShouldSetSourceModelId = 2,
    }
}
