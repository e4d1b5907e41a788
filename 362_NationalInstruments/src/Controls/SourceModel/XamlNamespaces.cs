namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Written new (the axis and legend models name it; declared nowhere): the XML namespaces of the generated XAML, as
    /// the models name them: the controls' presentation namespace and WPF's.
    /// </summary>
    internal static class XamlNamespaces
    {
        /// <summary>The controls' presentation namespace.</summary>
        public const string Presentation = XamlGenerationExtensions.ControlsNamespace;

        /// <summary>The controls' presentation namespace (its 2009 form, the same).</summary>
        public const string Presentation2009 = XamlGenerationExtensions.ControlsNamespace;

        /// <summary>WPF's presentation namespace.</summary>
        public const string WPFPresentation = XamlGenerationExtensions.XamlNamespace;
    }
}
