namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A panel model that gives the generator of its HTML (<see cref="HtmlGenerationContext.GetGenerationHelper"/> finds it).
    /// </summary>
    public interface IHtmlGeneratorProvider
    {
        /// <summary>Gets the generator of the model's HTML.</summary>
        HtmlGenerator HtmlGenerator { get; }
    }
}
