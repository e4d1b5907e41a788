/*
 * Maps a font name to a style set. GetFontSetting looks in the primary table and
 * GetFallBackFontSetting in the fallback table; both match case-insensitively by upper-casing the
 * name before the lookup. An unknown name gets an Orbitron set from GetFontSetting and a Verdana
 * set from GetFallBackFontSetting. The static constructor fills both tables once, before first
 * use.
 */
using System;
using System.Collections.Generic;

namespace Lego.Retail.Styles
{
    public static class FontManager
    {
        static IFontSettings defaultFontSetting = new OrbitronFontSettings();
        static IFontSettings defaultFallbackFont = new VerdanaFontSettings();
        static Dictionary<string, IFontSettings> fontCollection = new Dictionary<string, IFontSettings>();
        static Dictionary<string, IFontSettings> fallbackfontCollection = new Dictionary<string, IFontSettings>();

        static FontManager()
        {
            fontCollection.Add("KORATAKI", new KoratakiFontSettings());
            fontCollection.Add("ORBITRON", new OrbitronFontSettings());

            fallbackfontCollection.Add("NANUMGOTHIC", new NanumGothicFontSettings());
        }


        public static IFontSettings GetFontSetting(string fontName)
        {
            // fontName must not be null, because ToUpper is called on it; "orbitron" and
            // "Orbitron" both reach the ORBITRON entry.
            if (fontCollection.ContainsKey(fontName.ToUpper()))
            { 
                return fontCollection[fontName.ToUpper()];
            }
            return defaultFontSetting;
        }

        public static IFontSettings GetFallBackFontSetting(string fontname)
        { 
            if (fallbackfontCollection.ContainsKey(fontname.ToUpper()))
            {
                return fallbackfontCollection[fontname.ToUpper()];
            }
            return defaultFallbackFont;
        }
    }
}
