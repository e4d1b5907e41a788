/*
 * Style set built mainly on three embedded Korataki weights, with tracking 40 and a ScaleX of 0.76
 * on every role but one. RecentPreviewDate is the exception: it switches to Orbitron Light at
 * tracking 20 and ScaleX 1. Unlike in the other sets, GetFontItem here takes ScaleX as a
 * parameter, so each role chooses its own scale.
 */
using System.Windows.Media;

namespace Lego.Retail.Styles
{
    public class KoratakiFontSettings : IFontSettings
    {
        //Korataki fonts
        private const string FONT_REGULAR = "/Lego.Retail.Styles;component/Fonts/Korataki/korataki_rg.otf#Korataki Rg";
        private const string FONT_LIGHT = "/Lego.Retail.Styles;component/Fonts/Korataki/korataki_lt.otf#Korataki Lt";
        private const string FONT_BOOK = "/Lego.Retail.Styles;component/Fonts/Korataki/korataki_bk.otf#Korataki Bk";
        /// <summary>
        /// Orbitron Light comes from the Orbitron resource folder and is used for the date line
        /// only.
        /// </summary>
        private const string FONT_ORBITRONLIGHT = "/Lego.Retail.Styles;component/Fonts/Orbitron/Orbitron Light.ttf#Orbitron";
        
        private const string RED_COLOR = "#D01012";
        private const string BLACK_COLOR = "#000000";
        private const string WHITE_COLOR = "#FFFFFF";

        /// <summary>
        /// scalex flows straight into FontItem.ScaleX. The color goes through GetColorFromHex, so
        /// fontColor must be in "#RRGGBB" form.
        /// </summary>
        private FontItem GetFontItem(string fontFamily, string fontColor, double fontSize, int tracking, bool underline, double scalex)
        {
            return new FontItem()
            {
                FontFamilyName = new FontFamily(fontFamily).Source,
                FontColor = dummyEncapsulator.GetColorFromHex(fontColor),
                FontSize = fontSize,
                Tracking = tracking,
                isUnderlined = underline,
                ScaleX = scalex,
            };
        }

        public FontItem InfoHeading()
        {
            return GetFontItem(FONT_BOOK, WHITE_COLOR, 13, 40, false, 0.76);
        }

        public FontItem InfoBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 12, 40, false, 0.76);
        }

        public FontItem ModelBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 15, 40, false, 0.76);
        }

        public FontItem TabSelected()
        {
            // The tab states share size 12.5 and differ by weight and color: Book white when
            // selected, Light white on hover, Light red when neutral.
            return GetFontItem(FONT_BOOK, WHITE_COLOR, 12.5, 40, false, 0.76);
        }

        public FontItem TabHover()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 12.5, 40, false, 0.76);
        }

        public FontItem TabNeutral()
        {
            return GetFontItem(FONT_LIGHT, RED_COLOR, 12.5, 40, false, 0.76);
        }

        public FontItem OpenRecent()
        {
            // The recent-file roles use Book at 13.5 and change only color across open, neutral
            // and hover.
            return GetFontItem(FONT_BOOK, WHITE_COLOR,13.5, 40, false, 0.76);
        }

        public FontItem RecentNeutral()
        {
            return GetFontItem(FONT_BOOK, RED_COLOR, 13.5, 40, false, 0.76);

        }

        public FontItem RecentHover()
        {
            return GetFontItem(FONT_BOOK, BLACK_COLOR, 13.5, 40, false, 0.76);
        }

        public FontItem RecentPreviewHead()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 13, 40, false, 0.76);
        }

        public FontItem RecentPreviewDate()
        {
            // The date line keeps ScaleX 1 and tracking 20, which gives exactly the same values as
            // the Orbitron set's RecentPreviewDate.
            return GetFontItem(FONT_ORBITRONLIGHT, WHITE_COLOR, 10, 20, false, 1);
        }

        public FontItem RecentPreviewBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 12, 40, false, 0.76);
        }

        public FontItem RSSHead()
        {
            return GetFontItem(FONT_BOOK, WHITE_COLOR, 13, 40, false, 0.76);
        }

        public FontItem RSSBody()
        {
            return GetFontItem(FONT_LIGHT, WHITE_COLOR, 12, 40, false, 0.76);
        }

        public FontItem RSSFullStory()
        {
            // The only underlined role.
            return GetFontItem(FONT_BOOK, RED_COLOR, 12.5, 40, true, 0.76);
        }

        public FontItem MoreRobotsHead()
        {
            // MoreRobotsHead and GetScaleTransForm are the only roles using the Regular weight.
            return GetFontItem(FONT_REGULAR , WHITE_COLOR, 13, 40, false, 0.76);
        }

        public FontItem MoreRobotButtons()
        {
            return GetFontItem(FONT_BOOK, WHITE_COLOR, 12.5, 40, false, 0.76);
        }

        public FontItem MoreRobotsBody()
        {
            return GetFontItem(FONT_LIGHT,WHITE_COLOR, 12, 40, false, 0.76);
        }
        public FontItem ModelInfoButton()
        {
            // The largest size in this set, 16.5.
            return GetFontItem(FONT_BOOK, WHITE_COLOR, 16.5, 40, false, 0.76);
        }
        public FontItem GetScaleTransForm()
        {
            // Size and tracking are 0, so this item carries only the Regular family, white color
            // and ScaleX 0.76.
            return GetFontItem(FONT_REGULAR, WHITE_COLOR,0, 0, false, 0.76);
        }

    }
}
