/*
 * Korean style set built from embedded NanumGothic weights at tracking 20 and ScaleX 1, with the
 * date line taken from Orbitron Light. Its sizes match the Orbitron set role for role, except
 * MoreRobotsBody, which is 14 here against 12.5 there. Each role method passes weight, color and
 * size to GetFontItem, which wraps the resource string and parses the hex color.
 */
using System.Windows.Media;

namespace Lego.Retail.Styles
{
    public class NanumGothicFontSettings : IFontSettings
    {
        //Korean Fonts
        private const string FONT_EXTRABOLD = "/Lego.Retail.Styles;component/Fonts/NanumGothic/NanumGothicExtraBold.ttf#NanumGothicExtraBold";
        private const string FONT_REGULAR = "/Lego.Retail.Styles;component/Fonts/NanumGothic/NanumGothic.ttf#NanumGothic";
        /// <summary>
        /// Bold and Regular share the face name "NanumGothic" and differ only in the file they
        /// point at.
        /// </summary>
        private const string FONT_BOLD = "/Lego.Retail.Styles;component/Fonts/NanumGothic/NanumGothicBold.ttf#NanumGothic";
        /// <summary>
        /// The same Orbitron Light resource string as in the other sets, used here only by
        /// RecentPreviewDate.
        /// </summary>
        private const string FONT_ORBITRONLIGHT = "/Lego.Retail.Styles;component/Fonts/Orbitron/Orbitron Light.ttf#Orbitron";

        private const string RED_COLOR = "#D01012";
        private const string BLACK_COLOR = "#000000";
        private const string WHITE_COLOR = "#FFFFFF";
     

        /// <summary>
        /// ScaleX is fixed at 1, and GetColorFromHex requires fontColor in "#RRGGBB" form.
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
            return GetFontItem(FONT_BOLD, WHITE_COLOR, 14, 20, false);
        }

        public FontItem InfoBody()
        {
            return GetFontItem(FONT_REGULAR, WHITE_COLOR, 12.5, 20, false);
        }

        public FontItem ModelBody()
        {
            // ModelBody at 16 is larger than the other body roles, which sit at 12.5 or 14.
            return GetFontItem(FONT_REGULAR, WHITE_COLOR, 16, 20, false);
        }

        public FontItem TabSelected()
        {
            return GetFontItem(FONT_BOLD, WHITE_COLOR, 14, 20, false);
        }

        public FontItem TabHover()
        {
            return GetFontItem(FONT_REGULAR, WHITE_COLOR, 14, 20, false);
        }

        public FontItem TabNeutral()
        {
            // The neutral tab differs from the hovered tab only by red text instead of white.
            return GetFontItem(FONT_REGULAR, RED_COLOR, 14, 20, false);
        }

        public FontItem OpenRecent()
        {
            return GetFontItem(FONT_BOLD, WHITE_COLOR, 15, 20, false);
        }

        public FontItem RecentNeutral()
        {
            return GetFontItem(FONT_BOLD, RED_COLOR, 15, 20, false);

        }

        public FontItem RecentHover()
        {
            // The recent roles all use Bold at 15 and change only color: white for OpenRecent, red
            // when neutral and black on hover.
            return GetFontItem(FONT_BOLD, BLACK_COLOR, 15, 20, false);
        }

        public FontItem RecentPreviewHead()
        {
            return GetFontItem(FONT_REGULAR, WHITE_COLOR, 14, 20, false);
        }

        public FontItem RecentPreviewDate()
        {
            // The date line is the smallest role at 10 and the only one whose family is not
            // NanumGothic.
            return GetFontItem(FONT_ORBITRONLIGHT, WHITE_COLOR, 10, 20, false);
        }

        public FontItem RecentPreviewBody()
        {
            return GetFontItem(FONT_REGULAR, WHITE_COLOR, 12.5, 20, false);
        }

        public FontItem RSSHead()
        {
            return GetFontItem(FONT_BOLD, WHITE_COLOR, 14, 20, false);
        }

        public FontItem RSSBody()
        {
            return GetFontItem(FONT_REGULAR, WHITE_COLOR, 12.5, 20, false);
        }

        public FontItem RSSFullStory()
        {
            // The only underlined role.
            return GetFontItem(FONT_BOLD, RED_COLOR, 13, 20, true);
        }

        public FontItem MoreRobotsHead()
        {
            return GetFontItem(FONT_BOLD, WHITE_COLOR, 14, 20, false);
        }

        public FontItem MoreRobotButtons()
        {
            return GetFontItem(FONT_BOLD, WHITE_COLOR, 14, 20, false);
        }

        public FontItem MoreRobotsBody()
        {
            return GetFontItem(FONT_REGULAR, WHITE_COLOR, 14, 20, false);
        }
        public FontItem ModelInfoButton()
        {
            // ModelInfoButton and GetScaleTransForm are the largest roles, at 18.
            return GetFontItem(FONT_BOLD, WHITE_COLOR, 18, 20, false);
        }
        public FontItem GetScaleTransForm()
        {
            // The only role using ExtraBold.
            return GetFontItem(FONT_EXTRABOLD, WHITE_COLOR, 18, 20, false);
        }
    }
}
