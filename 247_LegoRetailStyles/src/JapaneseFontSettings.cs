/*
 * Style set in which every UI role uses the same embedded font resource and face, with white, red
 * or black text, size 13 (14 for MoreRobotButtons), tracking 20 and ScaleX 1. The role methods
 * differ only in the weight label and color they pass to GetFontItem, which builds the FontItem
 * and parses the hex color.
 */
using System.Windows.Media;

namespace Lego.Retail.Styles
{
    public class JapaneseFontSettings : IFontSettings
    {
        //JapaneseFonts
        private const string FONT_BOLD = "/Lego.Retail.Styles;component/Fonts/JapneseFont/AED71490-266E-445C-9228-95B9641E271F.odttf#DFSoGei Std W5";
        /// <summary>
        /// All four weight constants hold the identical path and face name, so choosing FONT_BLACK
        /// over FONT_LIGHT changes nothing in the result; a distinct weight needs its own resource
        /// string here.
        /// </summary>
        private const string FONT_BLACK = "/Lego.Retail.Styles;component/Fonts/JapneseFont/AED71490-266E-445C-9228-95B9641E271F.odttf#DFSoGei Std W5";
        private const string FONT_LIGHT = "/Lego.Retail.Styles;component/Fonts/JapneseFont/AED71490-266E-445C-9228-95B9641E271F.odttf#DFSoGei Std W5";
        private const string FONT_MEDIUM = "/Lego.Retail.Styles;component/Fonts/JapneseFont/AED71490-266E-445C-9228-95B9641E271F.odttf#DFSoGei Std W5";

        /// <summary>
        /// Colors are "#RRGGBB" strings, the only form GetColorFromHex reads.
        /// </summary>
        private const string RED_COLOR = "#D01012";
        private const string BLACK_COLOR = "#000000";
        private const string WHITE_COLOR = "#FFFFFF";

        /// <summary>
        /// The FontFamily round trip keeps the resource-relative "path#face" string as
        /// FontFamilyName. ScaleX is fixed at 1 here, unlike in the Korataki set.
        /// </summary>
        private FontItem GetFontItem(string fontFamily, string fontColor, double fontSize, int tracking, bool underline)
        {
            return new FontItem()
            {
                FontFamilyName = new FontFamily(fontFamily).Source,
                FontColor = dummyEncapsulator.GetColorFromHex(fontColor),
                FontSize = fontSize,
                Tracking = tracking,
                isUnderlined = underline,
                ScaleX = 1
            };
        }

        public FontItem InfoHeading()
        {
            // Heading and body share size and color here, so only the weight label separates them,
            // and by the constants above that label yields the same font.
            return GetFontItem(FONT_BOLD, WHITE_COLOR, 13, 20, false);
        }

        public FontItem InfoBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 13, 20, false);
        }

        public FontItem ModelBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 13, 20, false);
        }

        public FontItem TabSelected()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 13, 20, false);
        }

        public FontItem TabHover()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 13, 20, false);
        }

        public FontItem TabNeutral()
        {
            // Neutral tabs use red text; selected and hovered tabs use white.
            return GetFontItem(FONT_LIGHT, RED_COLOR, 13, 20, false);
        }

        public FontItem OpenRecent()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 13, 20, false);
        }

        public FontItem RecentNeutral()
        {
            // Recent entries switch from red when neutral to black on hover.
            return GetFontItem(FONT_MEDIUM, RED_COLOR, 13, 20, false);

        }

        public FontItem RecentHover()
        {
            return GetFontItem(FONT_MEDIUM, BLACK_COLOR, 13, 20, false);
        }

        public FontItem RecentPreviewHead()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 13, 20, false);
        }

        public FontItem RecentPreviewDate()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 13, 20, false);
        }

        public FontItem RecentPreviewBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 13, 20, false);
        }

        public FontItem RSSHead()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 13, 20, false);
        }

        public FontItem RSSBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 13, 20, false);
        }

        public FontItem RSSFullStory()
        {
            // The only underlined role in this set.
            return GetFontItem(FONT_BLACK, RED_COLOR, 13, 20,true);
        }

        public FontItem MoreRobotsHead()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 13, 20, false);
        }

        public FontItem MoreRobotsBody()
        {
            return GetFontItem(FONT_MEDIUM, WHITE_COLOR, 13, 20, false);
        }
        public FontItem ModelInfoButton()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 13, 20, false);
        }
        public FontItem MoreRobotButtons()
        {
            // The single role sized 14 rather than 13.
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 14, 20, false);
        }
        public FontItem GetScaleTransForm()
        {
            // Returns the same values as ModelInfoButton.
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 13, 20, false);
        }
    }
}
