/*
 * Adds a language page to the user preferences, titled from localized strings and weighted 0.75
 * among exported pages. Opening it asks the composition host to create a
 * LanguageSelectionPageControl.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Comparison.CompareEngine.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.View.Preferences
{
	/// <summary>
	/// Provides the page for compare product language setting
	/// </summary>
	[ExportUserPreferences(Weight = 0.75)]
	[PartMetadata("ExportIdentifier", "{9C5A2F8B-F973-434C-BA81-D994D6AFD5F1}")]
	public class ComparePageLanguageSettingProvider : UserPreferencesProvider
	{
		public override string PreferencesPageName => LocalizedStrings.LanguagePreferencePageName;

		public override IUserPreferencesPage CreatePage()
		{
			return Host.CreateInstance<LanguageSelectionPageControl>();
		}
	}
}
