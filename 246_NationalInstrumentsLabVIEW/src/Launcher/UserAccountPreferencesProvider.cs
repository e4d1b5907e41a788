/*
 * Registers the user account settings page with the shell's preferences dialog, using weight 1 and
 * a fixed export identifier in its metadata. CreatePage builds a new page on each call, passing
 * the provider's composition host.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Shell;
using NationalInstruments.LabVIEW.Resources;

namespace NationalInstruments.LabVIEW.Launcher
{
    /// <summary>
    /// Exports the "User Account Settings" preferences page.
    /// </summary>
    [ExportUserPreferences(Weight = 1)]
    [PartMetadata("ExportIdentifier", ExportIdentifierKey)]
    public class UserAccountPreferencesProvider : UserPreferencesProvider
    {
        /// <summary>
        /// The string exposed through the part metadata to identify this export.
        /// </summary>
        public const string ExportIdentifierKey = "{BE479F13-8723-40ED-BECC-DFC585A245B3}";

        public override string PreferencesPageName =>
            LocalizedStrings.UserAccountSettingsPreferencePage_PageTitle;

        public override IUserPreferencesPage CreatePage() =>
            new UserAccountSettingsPreferencePage(Host);
    }
}
