namespace NationalInstruments.Restricted.ThemeEditor.SourceModel
{
    /// <summary>
    /// Provides common functionality for looking up data about theme editors.
    /// Exports of this should be easily sorted based on relevant criteria (e.g. <see cref="DisplayName"/>).
    /// </summary>
    /// <remarks>
    /// This sorting is left to clients when iterating over the MEF exports of this type rather than
    /// being done at instantiation time so that clients have the freedom to change the sorting criteria
    /// without requiring an extra service provider (e.g. sort within a menu service to support two different menus with different names).
    /// </remarks>
    public interface IThemeEditorDefinitionService
    {
        /// <summary>
        /// Gets the display name for this theme editor. This property is recommended to be used
        /// in any places wishing to sort exports of this type.
        /// </summary>
        public string DisplayName { get; }
    }
}
