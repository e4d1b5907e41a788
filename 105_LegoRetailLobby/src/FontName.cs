using System.Windows.Media;

namespace Lego.Retail.Lobby
{
    public class TabFontFamily
    {
        public string IntroFontFamily{get;set;}
        public string NewsFontFamily { get; set; }
        public string MoreRobotsFontFamily { get; set; }
    }



    public static class FontName
    {
        static string fontname;
        static string fallbackfontname;

        /// <summary>
        /// Stored statically, so the last call wins for the whole application.
        /// </summary>
        public static void SetFontName(string _fontname,string _fallbackfontname)
        {
            fontname = _fontname;
            fallbackfontname = _fallbackfontname;
        }
        public static string GetFontName()
        {
            // Until SetFontName runs the stored name is null; WPF's FontFamily refuses a null name (Silverlight's
            // took one), so no name yet is an empty one.
            return (new FontFamily(fontname ?? string.Empty)).ToString();

        }
        public static string GetFallBackFontName()
        {
            return (new FontFamily(fallbackfontname ?? string.Empty)).ToString();
        }
    }

}
