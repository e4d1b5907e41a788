using System.ComponentModel.Composition;
using NationalInstruments.Restricted.UsageDataLogging.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.UsageDataLogging
{
    /// <summary>
    /// Preferences provider for CEIP.
    /// </summary>
    [ExportUserPreferences(Weight = .65)]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public class CeipPreferencesProvider : UserPreferencesProvider
    {
        /// <summary>
        /// Export identifier string.
        /// </summary>
        public const string ExportIdentifierKey = "{A0529921-9519-4577-A0F1-CA450E285528}";

        /// <summary>
        /// The name of the Preferences Page handled by this provider.
        /// </summary>
        public override string PreferencesPageName => LocalizedStrings.CeipPreferences_DisplayName;

        /// <summary>
        /// Create the new instance of the page.
        /// </summary>
        /// <returns>The new instance of the respective preferences page.</returns>
        public override IUserPreferencesPage CreatePage()
        {
            // Creating the page through Host lets MEF fill the page's UsageLogger import.
            return Host.CreateInstance<CeipPreferences>();
        }
    }
}
