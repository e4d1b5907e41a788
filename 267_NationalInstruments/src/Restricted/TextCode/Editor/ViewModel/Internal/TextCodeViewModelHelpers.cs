using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel.Internal
{
    /// <summary>
    /// Wrapper class for all viewmodel helper functions.
    /// </summary>
    internal static class TextCodeViewModelHelpers
    {
        /// <summary>
        /// Stores a dictionary of brushes to colors
        /// </summary>
        private static Dictionary<string, Brush> _editorColors;

        /// <summary>
        /// Gets mapping of colors to brushes used in the editor
        /// </summary>
        public static IDictionary<string, Brush> EditorBrushes
        {
            get
            {
                // The dictionary is created lazily on first access. There is no lock, so first use
                // from two threads at once could create two dictionaries.
                if (_editorColors == null)
                {
                    _editorColors = new Dictionary<string, Brush>();
                }

                return _editorColors;
            }
        }

        /// <summary>
        /// Gets a brush tied to a given color.
        /// </summary>
        /// <param name="color">The color string.</param>
        /// <returns>Returns a brush tied to a color.</returns>
        public static Brush GetBrushFromColor(this string color)
        {
            // Brushes are cached per colour string, so each distinct string builds one brush, and
            // later calls return the same instance.
            if (!EditorBrushes.ContainsKey(color))
            {
                SolidColorBrush brush = new SolidColorBrush(Editor.UserSettings.StringToColorConverter.GetColorFromString(color));
                // Freezing makes the shared cached brush read-only and usable across threads in
                // WPF.
                brush.Freeze();
                EditorBrushes[color] = brush;
            }

            return EditorBrushes[color];
        }

        /// <summary>
        /// Determines bookmark brush based on a highlight brush
        /// </summary>
        /// <param name="brush">The brush to base the bookmark brush on.</param>
        /// <returns>Returns a brush.</returns>
        public static Brush ConvertToTransparentBrush(this Brush brush)
        {
            // Only solid brushes can be rebuilt with a new alpha; gradients and other brushes are
            // returned unchanged.
            SolidColorBrush solidBrush = brush as SolidColorBrush;
            if (solidBrush == null)
            {
                return brush;
            }

            // The alpha is fixed at 160 of 255, about 63 percent opaque, while the RGB channels
            // are kept. A new unfrozen brush is created on every call and is not cached.
            return new SolidColorBrush(Color.FromArgb(160, solidBrush.Color.R, solidBrush.Color.G, solidBrush.Color.B));
        }
    }
}
