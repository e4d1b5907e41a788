using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;

namespace NationalInstruments.Restricted.TextCode.Editor.UserSettings
{
    /// <summary>
    /// A highlighting style that supports background colors with 100% alpha
    /// </summary>
    public class EditorHighlightingStyle : HighlightingStyle
    {
        /// <summary>
        /// Initializes a new instance of the EditorHighlightingStyle class.
        /// </summary>
        public EditorHighlightingStyle(string foreground, string background)
        {
            // Color strings that are missing or unreadable produce transparent brushes, so that
            // side of the highlight draws nothing.
            Foreground = new SolidColorBrush(StringToColorConverter.GetColorFromString(foreground));
            Background = new SolidColorBrush(StringToColorConverter.GetColorFromString(background));
        }
    }
}
