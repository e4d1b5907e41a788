using System.Windows;

namespace NationalInstruments.X3.ActivityEditor.Design.View
{
    /// <summary>
    /// Helper for Sizing Template Controls
    /// </summary>
    public class ActivitySizingHelper
    {
        /// <summary>
        /// The border thickness around the outer grid for Template content
        /// </summary>
        public static Thickness OuterBorderThickness
        {
            // Adds 8 to each total width and height.
            get { return new Thickness(4, 4, 4, 4); }
        }

        /// <summary>
        /// The margin between the outer grid and the inner, area where we will
        /// actually render templates - ie. slide margin
        /// </summary>
        public static Thickness TemplateMargin
        {
            // Takes 44 from widths (22 + 22) and 33 from heights (11 + 22).
            get { return new Thickness(22, 11, 22, 22); }
        }

        /// <summary>
        /// The Margin around simple controls - to help align them on editing and viewing surfaces
        /// </summary>
        public static double SimpleControlSeperatorMargins
        {
            get { return 22; }
        }

        /// <summary>
        /// The title row height in a template
        /// </summary>
        public static double TemplateTitleHeight
        {
            get { return 23; }
        }

        /// <summary>
        /// The margin between the title and the rest of the template
        /// </summary>
        public static double MarginBetweenTextBoxes
        {
            get { return 16; }
        }

        /// <summary>
        /// The amoun of space the template title + the margin between title and main slide content
        /// Take up.
        /// </summary>
        public static double TitleAndMarginHeight
        {
            // 23 + 16 = 39.
            get { return TemplateTitleHeight + MarginBetweenTextBoxes; }
        }

        /// <summary>
        /// The template title will scroll - to stop overlaping on the slide property row,
        /// we limit its max right
        /// </summary>
        public static double TemplateTitleRightMargin
        {
            // Keeps the scrolling title clear of the slide property row.
            get { return 150; }
        }

        #region Horizontal Sizes

        /// <summary>
        /// Small horizontal slide widths for editing and viewing
        /// </summary>
        public static double SmallHorizontalWidth
        {
            get { return 770; }
        }

        public static double SmallHorizontalHeight
        {
            get { return 250; }
        }

        public static double SmallHorizontalTemplateWidth
        {
            // 770 - 44 = 726.
            get { return ActivitySizingHelper.SmallHorizontalWidth - ActivitySizingHelper.TemplateMargin.Left - ActivitySizingHelper.TemplateMargin.Right; }
        }

        public static double SmallHorizontalTemplateHeight
        {
            // 250 - 33 = 217.
            get { return ActivitySizingHelper.SmallHorizontalHeight - ActivitySizingHelper.TemplateMargin.Top - ActivitySizingHelper.TemplateMargin.Bottom; }
        }

        public static double SmallHorizontalTemplateHeightMinusTitle
        {
            // 217 - 39 = 178.
            get { return SmallHorizontalTemplateHeight - TitleAndMarginHeight; }
        }

        /// <summary>
        /// Total Width and height of a Small Horizontal slide - including 
        /// outer borders around the viewing or editing area
        /// </summary>
        public static double SmallHorizontalTotalWidth
        {
            // 770 + 8 = 778.
            get { return ActivitySizingHelper.SmallHorizontalWidth + 
                ActivitySizingHelper.OuterBorderThickness.Left +
                ActivitySizingHelper.OuterBorderThickness.Right; }
        }

        public static double SmallHorizontalTotalHeight
        {
            // 250 + 8 = 258.
            get { return ActivitySizingHelper.SmallHorizontalHeight +
                ActivitySizingHelper.OuterBorderThickness.Top +
                ActivitySizingHelper.OuterBorderThickness.Bottom; }
        }

        #endregion

        #region Vertical Widths
        /// <summary>
        /// Small Vertical slide widths for editing and viewing
        /// </summary>
        public static double SmallVerticalWidth
        {
            get { return 442; }
        }

        public static double SmallVerticalHeight
        {
            get { return 398; }
        }

        public static double SmallVerticalTemplateWidth
        {
            // 442 - 44 = 398.
            get { return ActivitySizingHelper.SmallVerticalWidth - ActivitySizingHelper.TemplateMargin.Left - ActivitySizingHelper.TemplateMargin.Right; }
        }

        public static double SmallVerticalTemplateHeight
        {
            // 398 - 33 = 365.
            get { return ActivitySizingHelper.SmallVerticalHeight - ActivitySizingHelper.TemplateMargin.Top - ActivitySizingHelper.TemplateMargin.Bottom; }
        }

        public static double SmallVerticalTemplateHeightMinusTitle
        {
            // 365 - 39 = 326.
            get { return SmallVerticalTemplateHeight - TitleAndMarginHeight; }
        }

        /// <summary>
        /// Total Width and height of a Small Vertical slide - including 
        /// outer borders around the viewing or editing area
        /// </summary>
        public static double SmallVerticalTotalWidth
        {
            // 442 + 8 = 450.
            get { return ActivitySizingHelper.SmallVerticalWidth + 
                ActivitySizingHelper.OuterBorderThickness.Left + 
                ActivitySizingHelper.OuterBorderThickness.Right; }
        }

        public static double SmallVerticalTotalHeight
        {
            // 398 + 8 = 406.
            get { return ActivitySizingHelper.SmallVerticalHeight + 
                ActivitySizingHelper.OuterBorderThickness.Top + 
                ActivitySizingHelper.OuterBorderThickness.Bottom; }
        }

        #endregion

        #region Large slides

        // when in edit mode, vertical slides will fit - so we want to do that by default anyway to save space
        // widths are the same 
        public static double LargeWidth
        {
            // Large sizes combine the horizontal width with the vertical height: 770x398, with a
            // template of 726x365 and a total of 778x406. Changing a small size changes these too.
            get { return SmallHorizontalWidth; }
        }

        public static double LargeHeight
        {
            get { return SmallVerticalHeight; }
        }

        public static double LargeTemplateWidth
        {
            get { return SmallHorizontalTemplateWidth; }
        }

        public static double LargeTemplateHeight
        {
            get { return SmallVerticalTemplateHeight; }
        }

        public static double LargeTemplateHeightMinusTitle
        {
            // 365 - 39 = 326.
            get { return SmallVerticalTemplateHeightMinusTitle; }
        }

        public static double LargeTotalWidth
        {
            get { return SmallHorizontalTotalWidth; }
        }

        public static double LargeTotalHeight
        {
            get { return SmallVerticalTotalHeight; }
        }
        #endregion

        #region Edit Mode Sizes

        /// <summary>
        /// The size of the slide property row when in edit mode
        /// Used to check if we are in a smaller size or a large size
        /// </summary>
        public static double SlidePropertiesHeight
        {
            // Compared against the property row's height to tell small layouts from large ones.
            get { return 32.648925781249997; }
        }

        /// <summary>
        /// The max height edit mode can get to
        /// </summary>
        public static double EditModeMaxHeight
        {
            // 406 + 32.65 + 2, about 440.65.
            get { return LargeTotalHeight + SlidePropertiesHeight + 2; }
        }
        #endregion
    }
}
