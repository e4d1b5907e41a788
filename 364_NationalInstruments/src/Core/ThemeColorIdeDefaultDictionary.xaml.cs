using System;
using System.IO;
using System.Linq;
using System.Windows;

namespace NationalInstruments.Core
{
  /// <summary>
  /// A ResourceDictionary with the default brushes for Skinning.
  /// </summary>
  /// <remarks>Defaults to the IDE theme dictionary</remarks>
  public partial class ThemeColorIdeDefaultDictionary : ResourceDictionary
  {
    /// <summary>
    /// Constructor
    /// </summary>
    public ThemeColorIdeDefaultDictionary()
    {
      // The XAML dictionary is loaded first so the theme colours are added on top of whatever it
      // declares.
      InitializeComponent();

      // Load the default theme and add it to this dictionary
      var theme = NineGridParsing.LoadThemeColors(DefaultThemeColorTableUri);
      // If no theme comes back, the dictionary is left with only its XAML contents and no colours
      // are added. When a theme does load, only its first colour theme is applied, and First
      // throws if the theme holds none.
      if (theme != null)
      {
        NineGridParsing.AddThemeColorsToResourceDictionary(theme.ColorThemes.First(), this);
      }
    }

    /// <summary>
    /// Returns the Uri for the default theme.
    /// </summary>
    public static Uri DefaultThemeColorTableUri
    {
      get
      {
        // The URI is built once and cached. A null result throws on every access, because nothing
        // is cached in that case.
        if (_defaultThemeColorTableUri == null)
        {
          _defaultThemeColorTableUri = ResourceHelpers.MakeResourceUri(typeof(ThemeColorIdeDefaultDictionary),
            "Resources/themeColorTable_IDE_default.xml");

          if (_defaultThemeColorTableUri == null)
          {
            throw new FileNotFoundException("Couldn't find the default embedded theme file.");
          }
        }

        return _defaultThemeColorTableUri;
      }
    }
    private static Uri _defaultThemeColorTableUri;

  }
}
