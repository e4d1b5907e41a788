using System.ComponentModel.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.Search.Plugins.SearchSettings
{
    /// <summary>
    /// Provides preference pages for search.
    /// </summary>
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    [ExportUserPreferences(Weight = 0.55)]
    public class SearchSettingsPreferencesProvider : UserPreferencesProvider
    {
        /// <summary>
        /// The ID for the search settings preference page.
        /// </summary>
        public const string ExportIdentifierKey = "{BB312989-107B-4CAD-8279-FB1AC7E5D335}";

        /// <summary>
        /// Overrides the preference page name.
        /// </summary>
        public override string PreferencesPageName
        {
            // The page title follows the localized search pane name rather than a fixed string.
            get { return Resources.LocalizedStrings.SearchPaneControl_Search; }
        }

        /// <summary>
        /// Creates the search settings user preferences page.
        /// </summary>
        /// <returns>A new SearchSettingsPreferencesPage object.</returns>
        public override IUserPreferencesPage CreatePage()
        {
            // Each call builds a fresh page bound to the current host, so no page state carries
            // over between dialog openings.
            return new SearchSettingsPreferencesPage(Host);
        }
    }
}
