/*
 * Exposes the VI edit options page to the preferences system, registered by its export attribute
 * with weight 0.1. The page title comes from localized strings. Each CreatePage call builds a new
 * VIEditOptionsPreferencesPage, which loads the current settings in its constructor.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Preferences provider for the VI Edit Options page.
    /// </summary>
    [ExportUserPreferences(Weight = 0.1)]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public class VIEditOptionsPreferencesProvider : UserPreferencesProvider
    {
        /// <summary>key for post.</summary>
        public const string ExportIdentifierKey = "{BDBED0F6-4F5F-48B6-AFD4-816CF3E42B37}";

        /// <inheritdoc/>
        public override string PreferencesPageName
        {
            get
            {
                return LocalizedStrings.VIEditOptionsControl_DisplayName;
            }
        }

        /// <inheritdoc/>
        public override IUserPreferencesPage CreatePage()
        {
            return new VIEditOptionsPreferencesPage();
        }
    }
}
