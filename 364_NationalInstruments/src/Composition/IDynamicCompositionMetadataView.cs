namespace NationalInstruments.Composition
{
    /// <summary>
    /// Metadata of an exported dynamic composition.
    /// </summary>
    public interface IDynamicCompositionMetadataView
    {
    }
}
