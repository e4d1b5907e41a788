namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Represents the various possible types of FrontPanels (none, xaml or html).
    /// </summary>
    public enum FrontPanelType
    {
        /// <summary>
        /// Component has no front panel. (reentrant components or plug in components).
        /// </summary>
        None,

        /// <summary>
        /// Component has a xaml front panel.
        /// </summary>
        Xaml,

        /// <summary>
        /// Component has a HTML front panel.
        /// </summary>
        Html,
    }
}
