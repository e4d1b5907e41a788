namespace NationalInstruments.Compiler
{
    // currently this is not used in a strongly typed manner anywhere, however
    // it could be used to validate your component when invoking the Set IFrontPanelContentPanel
    // primitive
    /// <summary>
    /// Indicates that the reentrant component contains a complied xaml front panel string.
    /// </summary>
    public interface ICompiledPanel
    {
        /// <summary>
        /// A string representing a xaml document that contains the desired front panel of the SubVI.
        /// The contents were obtained by calling WpfPolishUtilities.GetXaml<FrameworkElement> on the root
        /// of a PanelControl and then calling a XStreamingElement.ToString.
        /// </summary>
        string CompiledPanel
        {
            // The value is XAML text, not a parsed visual, so it must be parsed before any control
            // can show it.
            get;
        }

        /// <summary>
        /// Gets the type of the CompiledPanel. See <see cref="FrontPanelType"/> for description.
        /// </summary>
        FrontPanelType CompiledPanelType
        {
            // Tells callers how to read CompiledPanel, since it may hold XAML or HTML, or the
            // component may have no panel.
            get;
        }
    }
}
