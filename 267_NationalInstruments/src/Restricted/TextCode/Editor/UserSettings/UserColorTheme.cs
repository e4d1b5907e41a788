using System.Collections.ObjectModel;
using System.Windows.Media;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings
{
    /// <summary>
    /// Represents a collection of colors used for the various editor languages.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Theme: {ThemeName}  Colors: {Count}")]
    public class UserColorTheme : Collection<TextHighlightingStyle>
    {
        /// <summary>
        /// Gets or sets the name of the theme.
        /// </summary>
        public string ThemeName { get; set; }
        /// <summary>
        /// Gets or sets the description of the theme.
        /// </summary>
        public string ThemeDescription { get; set; }
    }
}
