// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// 281's value formatters register font properties (family, stretch, style, weight); 361's unit formatters derive from them.
// 405's static text factory, which 205's test panel header adds its commands with, starts from the normal weight.
namespace System.Windows.Media
{
    public class FontFamily
    {
    }
}

namespace System.Windows
{
    public struct FontStretch
    {
    }

    public struct FontStyle
    {
    }

    public struct FontWeight
    {
    }

    public static class FontWeights
    {
        public static FontWeight Normal => default(FontWeight);

        public static FontWeight SemiBold => default(FontWeight);
    }
}
