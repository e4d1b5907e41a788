namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A diagram event that writes its runtime event behavior into the XAML generated for its source.
    /// </summary>
    public interface IXamlEventGeneratorProvider
    {
        /// <summary>Adds the XAML of the event to <paramref name="xaml"/>.</summary>
        void AddToXaml(TypelessXamlElement xaml, XamlGenerationContext context);
    }
}
