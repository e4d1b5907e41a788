/*
 * Gives named solid-color brushes, each built from four fixed bytes passed to Color.FromArgb in
 * the order alpha, red, green, blue. Every property is a static getter that constructs a new
 * SolidColorBrush on each read, so no brush is cached or shared between calls. Callers may
 * therefore change a returned brush without affecting later reads or other callers. All entries
 * but Transparent pass byte.MaxValue (255) as alpha, so they are fully opaque. No call order is
 * needed, and the class holds no state.
 */
namespace System.Windows.Media
{
    /// <summary>
    /// Provides a set of predefined Brush objects. 
    /// </summary>
    public static class Brushes
    {
        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush AliceBlue
        {
            // Because of the new on every read, reading AliceBlue twice gives two separate
            // brushes; changing one's Color or Opacity leaves the other untouched. In hex, 0xf0 is
            // 240 and 0xf8 is 248, so the channels are red 240, green 248, blue 255 at alpha 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xf0, 0xf8, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush AntiqueWhite
        {
            // 0xfa, 0xeb and 0xd7 are 250, 235 and 215; the built brush keeps no link to this
            // class, so reusing one instance is up to the caller.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xfa, 0xeb, 0xd7)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Aqua
        {
            // Red is zero while green and blue are byte.MaxValue. Cyan below passes the very same
            // four arguments, so the two brushes hold equal colors but are still distinct objects.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, byte.MaxValue, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Aquamarine
        {
            // 0x7f is 127, just under half of 255, so the channels are 127, 255, 212 (0xd4).
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x7f, 0xff, 0xd4)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Azure
        {
            // Written in decimal, 240 is the same byte as 0xf0 in AliceBlue; mixing hex and
            // decimal literals across these getters changes no value.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 240, byte.MaxValue, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Beige
        {
            // 0xf5 is 245, so red and green are 245 and blue is the decimal 220.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xf5, 0xf5, 220)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Bisque
        {
            // 0xe4 is 228 and 0xc4 is 196, giving 255, 228, 196.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xe4, 0xc4)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Black
        {
            // All three color channels are zero, but alpha is still byte.MaxValue, so the brush is
            // opaque and fully hides what is painted under it.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush BlanchedAlmond
        {
            // 0xeb is 235 and 0xcd is 205, giving 255, 235, 205.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xeb, 0xcd)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Blue
        {
            // Only the last argument, blue, is at maximum; since FromArgb takes alpha first,
            // moving byte.MaxValue one place left would give Lime's values instead.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush BlueViolet
        {
            // 0x8a, 0x2b and 0xe2 are 138, 43 and 226.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x8a, 0x2b, 0xe2)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Brown
        {
            // 0xa5 is 165 and 0x2a is 42, giving 165, 42, 42.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xa5, 0x2a, 0x2a)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush BurlyWood
        {
            // 0xde, 0xb8 and 0x87 are 222, 184 and 135.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xde, 0xb8, 0x87)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush CadetBlue
        {
            // 0x5f is 95 and 0x9e is 158, followed by the decimal blue of 160.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x5f, 0x9e, 160)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Chartreuse
        {
            // The same 127 red as Aquamarine with full green and zero blue: 127, 255, 0.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x7f, 0xff, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Chocolate
        {
            // Decimal and hex are mixed in one call: 210, then 0x69 (105), then 30.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 210, 0x69, 30)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Coral
        {
            // 0x7f is 127, giving 255, 127, 80.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0x7f, 80)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush CornflowerBlue
        {
            // 0x95 is 149 and 0xed is 237, giving 100, 149, 237.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 100, 0x95, 0xed)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Cornsilk
        {
            // 0xf8 is 248, giving 255, 248, 220.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xf8, 220)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Crimson
        {
            // All decimal: 220, 20, 60 at full alpha.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 220, 20, 60)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Cyan
        {
            // Same arguments as Aqua; code that compares brushes by reference will see Cyan and
            // Aqua as different even though their colors match.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, byte.MaxValue, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkBlue
        {
            // 0x8b is 139; DarkCyan, DarkMagenta and DarkRed reuse 139 in their non-zero channels.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0, 0x8b)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkCyan
        {
            // Green and blue at 139 with no red: 0, 139, 139.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0x8b, 0x8b)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkGoldenrod
        {
            // 0xb8 is 184 and 0x86 is 134, with a decimal blue of 11.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xb8, 0x86, 11)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkGray
        {
            // Equal channels give a neutral gray; 0xa9 is 169, which is higher than Gray's 128, so
            // this brush renders lighter than Gray.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xa9, 0xa9, 0xa9)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkGreen
        {
            // Green is the decimal 100, below Green's 0x80 (128), so this one is darker.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 100, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkKhaki
        {
            // 0xbd, 0xb7 and 0x6b are 189, 183 and 107.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xbd, 0xb7, 0x6b)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkMagenta
        {
            // Red and blue at 139 with green zero: 139, 0, 139.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x8b, 0, 0x8b)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkOliveGreen
        {
            // 0x55, 0x6b and 0x2f are 85, 107 and 47.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x55, 0x6b, 0x2f)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkOrange
        {
            // Green is the decimal 140 between full red and zero blue: 255, 140, 0.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 140, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkOrchid
        {
            // 0x99 is 153 and 0xcc is 204, giving 153, 50, 204.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x99, 50, 0xcc)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkRed
        {
            // Only red is set, at 139, half-way short of Red's 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x8b, 0, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkSalmon
        {
            // 0xe9 is 233 and 0x7a is 122, giving 233, 150, 122.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xe9, 150, 0x7a)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkSeaGreen
        {
            // 0x8f is 143 and 0xbc is 188, giving 143, 188, 143.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x8f, 0xbc, 0x8f)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkSlateBlue
        {
            // 0x48, 0x3d and 0x8b are 72, 61 and 139.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x48, 0x3d, 0x8b)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkSlateGray
        {
            // 0x2f is 47 and 0x4f is 79, giving 47, 79, 79.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x2f, 0x4f, 0x4f)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkTurquoise
        {
            // 0xce is 206 and 0xd1 is 209, giving 0, 206, 209.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0xce, 0xd1)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DarkViolet
        {
            // 0x94 is 148 and 0xd3 is 211, giving 148, 0, 211.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x94, 0, 0xd3)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DeepPink
        {
            // 0x93 is 147, giving 255, 20, 147.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 20, 0x93)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DeepSkyBlue
        {
            // 0xbf is 191, giving 0, 191, 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0xbf, 0xff)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DimGray
        {
            // All three channels are 0x69 (105), the darkest of the equal-channel grays here apart
            // from Black.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x69, 0x69, 0x69)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush DodgerBlue
        {
            // 0x90 is 144, giving 30, 144, 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 30, 0x90, 0xff)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Firebrick
        {
            // 0xb2 is 178 and 0x22 is 34, giving 178, 34, 34.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xb2, 0x22, 0x22)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush FloralWhite
        {
            // Red 255, then decimal 250 and 240.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 250, 240)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush ForestGreen
        {
            // 0x22 is 34 and 0x8b is 139, giving 34, 139, 34.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x22, 0x8b, 0x22)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Fuchsia
        {
            // Full red and blue with zero green; Magenta passes the identical arguments and so
            // yields an equal color in a separate brush.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Gainsboro
        {
            // All channels at 220, a neutral gray lighter than LightGray's 211.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 220, 220, 220)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush GhostWhite
        {
            // 0xf8 is 248, giving 248, 248, 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xf8, 0xf8, 0xff)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Gold
        {
            // 0xd7 is 215, giving 255, 215, 0.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xd7, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Goldenrod
        {
            // 0xda, 0xa5 and 0x20 are 218, 165 and 32.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xda, 0xa5, 0x20)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Gray
        {
            // 0x80 is 128, about half of 255 in every channel.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x80, 0x80, 0x80)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Green
        {
            // Green at 0x80 (128) only; Lime is the full-intensity 255 version of this channel.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0x80, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush GreenYellow
        {
            // 0xad is 173 and 0x2f is 47, giving 173, 255, 47.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xad, 0xff, 0x2f)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Honeydew
        {
            // 240, 255, 240 at full alpha.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 240, byte.MaxValue, 240)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush HotPink
        {
            // 0x69 is 105, giving 255, 105, 180.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0x69, 180)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush IndianRed
        {
            // 0xcd is 205 and 0x5c is 92, giving 205, 92, 92.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xcd, 0x5c, 0x5c)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Indigo
        {
            // 0x4b is 75, giving 75, 0, 130.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x4b, 0, 130)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Ivory
        {
            // Red and green at byte.MaxValue and blue at 240.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, 240)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Khaki
        {
            // All decimal: 240, 230, 140.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 240, 230, 140)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Lavender
        {
            // All decimal: 230, 230, 250.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 230, 230, 250)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LavenderBlush
        {
            // 0xf5 is 245, giving 255, 240, 245.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 240, 0xf5)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LawnGreen
        {
            // 0x7c is 124 and 0xfc is 252, giving 124, 252, 0.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x7c, 0xfc, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LemonChiffon
        {
            // 0xcd is 205, giving 255, 250, 205.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 250, 0xcd)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightBlue
        {
            // 0xad is 173 and 0xd8 is 216, giving 173, 216, 230.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xad, 0xd8, 230)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightCoral
        {
            // 0x80 is 128, giving 240, 128, 128.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 240, 0x80, 0x80)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightCyan
        {
            // 0xe0 is 224, giving 224, 255, 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xe0, byte.MaxValue, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightGoldenrodYellow
        {
            // All decimal: 250, 250, 210.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 250, 250, 210)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightGray
        {
            // 0xd3 is 211 in each channel, between Silver's 192 and Gainsboro's 220.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xd3, 0xd3, 0xd3)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightGreen
        {
            // 0x90 is 144 and 0xee is 238, giving 144, 238, 144.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x90, 0xee, 0x90)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightPink
        {
            // 0xb6 is 182 and 0xc1 is 193, giving 255, 182, 193.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xb6, 0xc1)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightSalmon
        {
            // 0x7a is 122, giving 255, 160, 122.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 160, 0x7a)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightSeaGreen
        {
            // 0x20 is 32 and 0xb2 is 178, giving 32, 178, 170.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x20, 0xb2, 170)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightSkyBlue
        {
            // 0x87 is 135 and 0xce is 206, giving 135, 206, 250.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x87, 0xce, 250)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightSlateGray
        {
            // 0x77, 0x88 and 0x99 are 119, 136 and 153.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x77, 0x88, 0x99)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightSteelBlue
        {
            // 0xb0, 0xc4 and 0xde are 176, 196 and 222.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xb0, 0xc4, 0xde)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LightYellow
        {
            // 0xe0 is 224, giving 255, 255, 224.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, 0xe0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Lime
        {
            // Green alone at byte.MaxValue; contrast Green, which stops at 128.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, byte.MaxValue, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush LimeGreen
        {
            // 0xcd is 205, giving 50, 205, 50.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 50, 0xcd, 50)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Linen
        {
            // All decimal: 250, 240, 230.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 250, 240, 230)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Magenta
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Maroon
        {
            // Red alone at 0x80 (128); Navy, Purple, Olive and Teal use the same 128 in their
            // non-zero channels.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x80, 0, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumAquamarine
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x66, 0xcd, 170)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumBlue
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0, 0xcd)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumOrchid
        {
            // 0xba, 0x55 and 0xd3 are 186, 85 and 211.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xba, 0x55, 0xd3)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumPurple
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x93, 0x70, 0xdb)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumSeaGreen
        {
            // 0xb3 is 179 and 0x71 is 113, giving 60, 179, 113.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 60, 0xb3, 0x71)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumSlateBlue
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x7b, 0x68, 0xee)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumSpringGreen
        {
            // 0x9a is 154, giving 0, 250, 154.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 250, 0x9a)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumTurquoise
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x48, 0xd1, 0xcc)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MediumVioletRed
        {
            // 0xc7 is 199 and 0x85 is 133, giving 199, 21, 133.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xc7, 21, 0x85)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MidnightBlue
        {
            // 0x19 is 25 and 0x70 is 112, giving 25, 25, 112.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x19, 0x19, 0x70)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MintCream
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xf5, byte.MaxValue, 250)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush MistyRose
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xe4, 0xe1)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Moccasin
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xe4, 0xb5)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush NavajoWhite
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xde, 0xad)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Navy
        {
            // Blue alone at 0x80 (128), half of Blue's 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0, 0x80)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush OldLace
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xfd, 0xf5, 230)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Olive
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x80, 0x80, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush OliveDrab
        {
            // 0x6b, 0x8e and 0x23 are 107, 142 and 35.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x6b, 0x8e, 0x23)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Orange
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xa5, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush OrangeRed
        {
            // 0x45 is 69, giving 255, 69, 0.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0x45, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Orchid
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xda, 0x70, 0xd6)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush PaleGoldenrod
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xee, 232, 170)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush PaleGreen
        {
            // 0x98 is 152 and 0xfb is 251, giving 152, 251, 152.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x98, 0xfb, 0x98)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush PaleTurquoise
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xaf, 0xee, 0xee)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush PaleVioletRed
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xdb, 0x70, 0x93)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush PapayaWhip
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xef, 0xd5)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush PeachPuff
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xda, 0xb9)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Peru
        {
            // 0xcd, 0x85 and 0x3f are 205, 133 and 63.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xcd, 0x85, 0x3f)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Pink
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xc0, 0xcb)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Plum
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xdd, 160, 0xdd)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush PowderBlue
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xb0, 0xe0, 230)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Purple
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x80, 0, 0x80)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Red
        {
            // Red alone at byte.MaxValue with green and blue zero.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, 0, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush RosyBrown
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xbc, 0x8f, 0x8f)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush RoyalBlue
        {
            // 0x41, 0x69 and 0xe1 are 65, 105 and 225.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x41, 0x69, 0xe1)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SaddleBrown
        {
            // 0x8b, 0x45 and 0x13 are 139, 69 and 19.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x8b, 0x45, 0x13)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Salmon
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 250, 0x80, 0x72)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SandyBrown
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xf4, 0xa4, 0x60)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SeaGreen
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x2e, 0x8b, 0x57)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SeaShell
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0xf5, 0xee)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Sienna
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 160, 0x52, 0x2d)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Silver
        {
            // 0xc0 is 192 in each channel, a gray between Gray's 128 and LightGray's 211.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xc0, 0xc0, 0xc0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SkyBlue
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x87, 0xce, 0xeb)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SlateBlue
        {
            // 0x6a is 106 and 0xcd is 205, with decimal green 90.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x6a, 90, 0xcd)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SlateGray
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x70, 0x80, 0x90)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Snow
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 250, 250)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SpringGreen
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0xff, 0x7f)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush SteelBlue
        {
            // All decimal: 70, 130, 180.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 70, 130, 180)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Tan
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 210, 180, 140)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Teal
        {
            // 0x80 is 128 in green and blue, with red zero.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0, 0x80, 0x80)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Thistle
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xd8, 0xbf, 0xd8)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Tomato
        {
            // 0x63 is 99 and 0x47 is 71, giving 255, 99, 71.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xff, 0x63, 0x47)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Transparent
        {
            // The only getter whose alpha is not byte.MaxValue: alpha 0 makes the brush fully
            // see-through, so its white color channels never show when drawn.
            get { return new SolidColorBrush(Color.FromArgb(0, byte.MaxValue, byte.MaxValue, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Turquoise
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x40, 0xe0, 0xd0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Violet
        {
            // 0xee is 238, giving 238, 130, 238.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xee, 130, 0xee)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Wheat
        {
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xf5, 0xde, 0xb3)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush White
        {
            // All four arguments are byte.MaxValue, so alpha and every channel are 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush WhiteSmoke
        {
            // 0xf5 is 245 in every channel, a very light neutral gray just under White's 255.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0xf5, 0xf5, 0xf5)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush Yellow
        {
            // Red and green at byte.MaxValue with blue zero.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, byte.MaxValue, byte.MaxValue, 0)); }
        }

        /// <summary>
        /// System.Windows.Media.Color
        /// </summary>
        public static SolidColorBrush YellowGreen
        {
            // 0x9a is 154 and 0xcd is 205, giving 154, 205, 50.
            get { return new SolidColorBrush(Color.FromArgb(byte.MaxValue, 0x9a, 0xcd, 50)); }
        }

    }
}
