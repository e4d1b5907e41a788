/*
 * Fallback style set that sets only the font family, the system Verdana, on every role. Each role
 * passes one of four fields to GetFontItem, and all four hold the same family name, so every
 * method returns the same FontItem. GetFontItem leaves color, size, tracking, underline and ScaleX
 * at their struct defaults: zeros, false, and a Color whose channels, alpha included, are all 0.
 */
using System.Windows.Media;

namespace Lego.Retail.Styles
{
    public class VerdanaFontSettings : IFontSettings
    {
        //Common fonts
        private string FONT_BOLD = new FontFamily("Verdana").Source;
        /// <summary>
        /// These are instance fields rather than constants because their values come from a
        /// FontFamily built when the object is constructed.
        /// </summary>
        private string FONT_BLACK = new FontFamily("Verdana").Source;
        private string FONT_LIGHT = new FontFamily("Verdana").Source;
        private string FONT_MEDIUM = new FontFamily("Verdana").Source;

        /// <summary>
        /// The incoming name is already a Source string; wrapping it once more leaves it unchanged.
        /// </summary>
        private FontItem GetFontItem(string fontFamily)
        {
            return new FontItem()
            {
                FontFamilyName = new FontFamily(fontFamily).Source
            };
        }

        public FontItem InfoHeading()
        {
            return GetFontItem(FONT_BLACK);
        }

        public FontItem InfoBody()
        {
            return GetFontItem(FONT_LIGHT);
        }

        public FontItem ModelBody()
        {
            return GetFontItem(FONT_LIGHT);
        }

        public FontItem TabSelected()
        {
            return GetFontItem(FONT_BLACK);
        }

        public FontItem TabHover()
        {
            return GetFontItem(FONT_LIGHT);
        }

        public FontItem TabNeutral()
        {
            return GetFontItem(FONT_LIGHT);
        }

        public FontItem OpenRecent()
        {
            return GetFontItem(FONT_BLACK);
        }

        public FontItem RecentNeutral()
        {
            return GetFontItem(FONT_MEDIUM);

        }

        public FontItem RecentHover()
        {
            return GetFontItem(FONT_MEDIUM);
        }

        public FontItem RecentPreviewHead()
        {
            return GetFontItem(FONT_LIGHT);
        }

        public FontItem RecentPreviewDate()
        {
            return GetFontItem(FONT_LIGHT);
        }

        public FontItem RecentPreviewBody()
        {
            return GetFontItem(FONT_LIGHT);
        }

        public FontItem RSSHead()
        {
            return GetFontItem(FONT_BLACK);
        }

        public FontItem RSSBody()
        {
            return GetFontItem(FONT_LIGHT);
        }

        public FontItem RSSFullStory()
        {
            // Unlike in the other sets, RSSFullStory is not underlined here, because isUnderlined
            // keeps its default of false.
            return GetFontItem(FONT_BLACK);
        }

        public FontItem MoreRobotsHead()
        {
            return GetFontItem(FONT_BLACK);
        }

        public FontItem MoreRobotsBody()
        {
            return GetFontItem(FONT_MEDIUM);
        }
        public FontItem ModelInfoButton()
        {
            return GetFontItem(FONT_BLACK);
        }
        public FontItem MoreRobotButtons()
        {
            return GetFontItem(FONT_BLACK);
        }
        public FontItem GetScaleTransForm()
        {
            // Gives the same result as every other role here.
            return GetFontItem(FONT_BLACK);
        }

    }
}
