// Stand-in for WPF's PresentationCore for the tests under Mono, which has no WPF (see CompositionTarget.cs).
// 281's value formatters register font properties (family, stretch, style, weight); 361's unit formatters derive from them.
// 405's static text factory, which 205's test panel header adds its commands with, starts from the normal weight.
// The core's fonts (SMFont) turn their family, style and weight into these to measure text (see FormattedText.cs);
// styles, weights and stretches carry WPF's numbers and compare by them.
namespace System.Windows.Media
{
    public class FontFamily
    {
        public FontFamily()
        {
        }

        public FontFamily(string familyName)
        {
            Source = familyName;
        }

        public string Source { get; }

        // The themed application names its IDE font: the core reads a family's first name from its source, else from
        // its maps by culture.
        public FontFamilyMapCollection FamilyMaps { get; } = new FontFamilyMapCollection();
    }

    public sealed class FontFamilyMapCollection : Collections.ObjectModel.Collection<FontFamilyMap>
    {
    }
}

namespace System.Windows.Markup
{
    public sealed class XmlLanguage
    {
        public Globalization.CultureInfo GetSpecificCulture() => Globalization.CultureInfo.InvariantCulture;
    }
}

namespace System.Windows
{
    public struct FontStretch
    {
        internal FontStretch(int stretch)
        {
            Value = stretch;
        }

        internal int Value { get; }
    }

    public static class FontStretches
    {
        public static FontStretch Normal => new FontStretch(5);
    }

    public struct FontStyle : IEquatable<FontStyle>
    {
        internal FontStyle(int style)
        {
            Value = style;
        }

        internal int Value { get; }

        public bool Equals(FontStyle other) => Value == other.Value;

        public override bool Equals(object obj) => obj is FontStyle other && Equals(other);

        public override int GetHashCode() => Value;

        public static bool operator ==(FontStyle left, FontStyle right) => left.Equals(right);

        public static bool operator !=(FontStyle left, FontStyle right) => !left.Equals(right);
    }

    public static class FontStyles
    {
        public static FontStyle Normal => new FontStyle(0);

        public static FontStyle Italic => new FontStyle(2);
    }

    public struct FontWeight : IEquatable<FontWeight>
    {
        private readonly int _weight;

        public static FontWeight FromOpenTypeWeight(int weightValue) => new FontWeight(weightValue);

        // As in WPF, the weight is kept less 400, so that the default weight is the normal one.
        private FontWeight(int weight)
        {
            _weight = weight - 400;
        }

        public int ToOpenTypeWeight() => _weight + 400;

        public bool Equals(FontWeight other) => ToOpenTypeWeight() == other.ToOpenTypeWeight();

        public override bool Equals(object obj) => obj is FontWeight other && Equals(other);

        public override int GetHashCode() => ToOpenTypeWeight();

        public static bool operator ==(FontWeight left, FontWeight right) => left.Equals(right);

        public static bool operator !=(FontWeight left, FontWeight right) => !left.Equals(right);
    }

    public static class FontWeights
    {
        public static FontWeight Normal => FontWeight.FromOpenTypeWeight(400);

        public static FontWeight Regular => FontWeight.FromOpenTypeWeight(400);

        public static FontWeight SemiBold => FontWeight.FromOpenTypeWeight(600);

        public static FontWeight Bold => FontWeight.FromOpenTypeWeight(700);
    }
}
