namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Gives the identifiers a running panel knows its controls by (the HTML generation's service).
    /// </summary>
    public interface IRuntimeIdentifierProvider
    {
        /// <summary>Gets the runtime identifier of a model.</summary>
        /// <param name="model">The model.</param>
        /// <returns>Its identifier, or null or empty when it has none.</returns>
        string GetRuntimeIdentifier(Content model);
    }

    /// <summary>
    /// Gives the CSS selector that selects a control of a panel in the HTML the panel is generated to (a panel's or an
    /// array element template's service).
    /// </summary>
    public interface IDefaultCssSelectorProvider
    {
        /// <summary>Gets the default CSS selector of a control.</summary>
        /// <param name="controlModel">The control.</param>
        /// <param name="runtimeIdentifierProvider">Gives the control's runtime identifier.</param>
        /// <returns>The selector.</returns>
        string GetDefaultCssSelector(UIModel controlModel, IRuntimeIdentifierProvider runtimeIdentifierProvider);
    }
}
