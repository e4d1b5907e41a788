// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// The core's fonts (SMFont.AsWpfTypeface) hand a typeface to the text measurement (see FormattedText.cs).
namespace System.Windows.Media
{
    public class Typeface
    {
        public Typeface(FontFamily fontFamily, FontStyle style, FontWeight weight, FontStretch stretch)
        {
            FontFamily = fontFamily;
            Style = style;
            Weight = weight;
            Stretch = stretch;
        }

        public FontFamily FontFamily { get; }

        public FontStyle Style { get; }

        public FontWeight Weight { get; }

        public FontStretch Stretch { get; }
    }
}
