namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A panel model that gives the helper that generates its XAML.
    /// </summary>
    public interface IXamlGeneratorProvider
    {
        /// <summary>Gets the helper that generates the model's XAML.</summary>
        XamlGenerationHelper XamlGenerationHelper { get; }
    }
}
