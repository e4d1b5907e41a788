using NationalInstruments.Core;

namespace NationalInstruments.Design
{
  internal static class DockedPaletteVisibilityHelper
  {
    #region Fields

    /// <summary>
    /// The key is not localized because it names a stored preference and must stay the same in
    /// every language.
    /// </summary>
    public static readonly string ShowDockedPaletteName = LocalizationHelpers.NotLocalized("ShowDockedPalette");
    public static readonly bool ShowDockedPaletteDefault = true;

    #endregion

    #region Methods

    /// <summary>
    /// Attaches a PlatformDependencyProperty to a PreferencesHelper backed property. 
    /// This method should be used for all bindings to the ShowDockedPalette preference. 
    /// This ensures that the property will always be correctly restored from the preference
    /// and any changes made to the property will be associated with the preference.
    /// </summary>
    public static void BindToShowDockedPalettePreference(this PlatformVisual visual, PlatformDependencyProperty property)
    {
      // Binding, getter and setter all use this type together with this name and default, so they
      // read and write the same preference.
      visual.BindToPreference(property, typeof(DockedPaletteVisibilityHelper),
        ShowDockedPaletteName, ShowDockedPaletteDefault);
    }

    /// <summary>
    /// Gets or sets a value indicating whether or not the docked palette should be shown.
    /// </summary>
    public static bool ShowDockedPalette
    {
      // Returns true when the preference was never set.
      get { return PreferencesHelper.GetPreference<bool>(typeof(DockedPaletteVisibilityHelper), ShowDockedPaletteName, ShowDockedPaletteDefault); }
      set { PreferencesHelper.SetPreference(typeof(DockedPaletteVisibilityHelper), ShowDockedPaletteName, value); }
    }

    #endregion
  }
}
