/*
 * Style set built from four embedded Orbitron weights, each a separate font file with the face
 * name "Orbitron", at tracking 20 and ScaleX 1. FontManager uses an instance of it both for the
 * "ORBITRON" key and as the result for any unknown primary name. The role methods choose weight,
 * color and size and hand them to GetFontItem, which parses the hex color.
 */
using System.Windows.Media;

namespace Lego.Retail.Styles
{
    public class OrbitronFontSettings : IFontSettings
    {
        //Common fonts
        private const string FONT_BOLD = "/Lego.Retail.Styles;component/Fonts/Orbitron/Orbitron Bold.ttf#Orbitron";
        private const string FONT_BLACK = "/Lego.Retail.Styles;component/Fonts/Orbitron/Orbitron Black.ttf#Orbitron";
        private const string FONT_LIGHT = "/Lego.Retail.Styles;component/Fonts/Orbitron/Orbitron Light.ttf#Orbitron";
        /// <summary>
        /// The weights differ only by file; the face name after '#' is the same in all four.
        /// </summary>
        private const string FONT_MEDIUM = "/Lego.Retail.Styles;component/Fonts/Orbitron/Orbitron Medium.ttf#Orbitron";

        private const string RED_COLOR = "#D01012";
        private const string BLACK_COLOR = "#000000";
        private const string WHITE_COLOR = "#FFFFFF";

        /// <summary>
        /// Returns a fresh FontItem on each call; because FontItem is a struct, each caller gets
        /// its own copy to change.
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
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 14, 20, false);
        }

        public FontItem InfoBody()
        {
            // The body roles sit at 12.5, except ModelBody at 16.
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 12.5, 20, false);
        }

        public FontItem ModelBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 16, 20, false);
        }

        public FontItem TabSelected()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 14, 20, false);
        }

        public FontItem TabHover()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 14, 20, false);
        }

        public FontItem TabNeutral()
        {
            // The tab states share size 14: Black white when selected, Light white on hover, Light
            // red when neutral.
            return GetFontItem(FONT_LIGHT, RED_COLOR, 14, 20, false);
        }

        public FontItem OpenRecent()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 15, 20, false);
        }

        public FontItem RecentNeutral()
        {
            // The recent roles share size 15: OpenRecent is Black white, and the list entries are
            // Medium red when neutral and Medium black on hover.
            return GetFontItem(FONT_MEDIUM, RED_COLOR, 15, 20, false);

        }

        public FontItem RecentHover()
        {
            return GetFontItem(FONT_MEDIUM, BLACK_COLOR, 15, 20, false);
        }

        public FontItem RecentPreviewHead()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 14, 20, false);
        }

        public FontItem RecentPreviewDate()
        {
            // The smallest role, at size 10.
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 10, 20, false);
        }

        public FontItem RecentPreviewBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 12.5, 20, false);
        }

        public FontItem RSSHead()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 14, 20, false);
        }

        public FontItem RSSBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 12.5, 20, false);
        }

        public FontItem RSSFullStory()
        {
            // The only underlined role, red at size 13.
            return GetFontItem(FONT_BLACK, RED_COLOR, 13, 20,true);
        }

        public FontItem MoreRobotsHead()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 14, 20, false);
        }
        public FontItem MoreRobotButtons()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 14, 20, false);
        }

        public FontItem MoreRobotsBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 12.5, 20, false);
        }
        public FontItem ModelInfoButton()
        {
            // ModelInfoButton and GetScaleTransForm share the largest size, 18, and return
            // identical values.
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 18, 20, false);
        }
        public FontItem GetScaleTransForm()
        {
            return GetFontItem(FONT_BLACK, WHITE_COLOR, 18, 20, false);
        }
    }
}
