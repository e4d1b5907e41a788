namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): the XAML counterpart of IHtmlGenerationRoot, which 351's front panel implements to
    // hand its target implementation's XAML generator to the models below it.

    /// <summary>
    /// A model at the root of a XAML generation (a front panel) that makes the generation helper of the models below it.
    /// </summary>
    public interface IXamlGenerationRoot
    {
        /// <summary>
        /// Creates the XAML generation helper of a model below the root.
        /// </summary>
        /// <param name="uiModel">The model.</param>
        /// <param name="xamlGeneratorProvider">The model's own generator provider, or null.</param>
        /// <returns>The helper.</returns>
        XamlGenerationHelper CreateXamlGenerator(UIModel uiModel, IXamlGeneratorProvider xamlGeneratorProvider);
    }
}
