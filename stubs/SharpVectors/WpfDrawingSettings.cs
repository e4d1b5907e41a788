// Stand-in for SharpVectors' WpfDrawingSettings: the culture the reader parses numbers with.
using System.Globalization;

namespace SharpVectors.Renderers.Wpf
{
    /// <summary>
    /// Settings of the conversion of SVG to WPF drawings.
    /// </summary>
    public sealed class WpfDrawingSettings
    {
        public WpfDrawingSettings()
        {
            CultureInfo = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// The culture numbers in the SVG are parsed with.
        /// </summary>
        public CultureInfo CultureInfo { get; set; }

        /// <summary>
        /// The culture-neutral culture (SVG numbers use a dot as decimal separator).
        /// </summary>
        public CultureInfo NeutralCultureInfo => CultureInfo.InvariantCulture;
    }
}
