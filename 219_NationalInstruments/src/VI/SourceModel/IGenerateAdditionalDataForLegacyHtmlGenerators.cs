namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Marks an HTML generator whose GenerateAdditionalData adds to the element what its properties don't write
    /// (the flexible layout component's resize mode). The generation calls GenerateAdditionalData on every generator.
    /// </summary>
    public interface IGenerateAdditionalDataForLegacyHtmlGenerators
    {
    }
}
