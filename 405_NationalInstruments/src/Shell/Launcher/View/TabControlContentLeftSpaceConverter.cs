using System;
using System.Globalization;
using System.Windows;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Converter that determines how a TopLevelPage's content will be aligned
    /// </summary>
    public class TabControlContentLeftSpaceConverter : PageContentAlignmentConverter
    {
        /// <summary>
        /// Conversion that gets the amount of pixels a child's content needs to be shifted
        /// </summary>
        /// <param name="values">List of values to convert with</param>
        /// <param name="targetType">Target Type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>An amount of pixels to shift the child's content</returns>
        public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects parent width, the element and the right panel visibility; NaN while either
            // width or visibility is unset.
            if (values[0] == DependencyProperty.UnsetValue || values[2] == DependencyProperty.UnsetValue)
            {
                return double.NaN;
            }

            double parentWidth = (double)values[0];
            var thisControl = (FrameworkElement)values[1];
            var rightSidePanelVisibility = (Visibility)values[2];

            var rightSidePanelWidth = (double)thisControl.FindResource(RightSidePanelWidthResourceName);
            var rightSidePanelRelativeMargin = (Thickness)thisControl.FindResource(RightSidePanelMarginResourceName);
            var pageWidth = (double)thisControl.FindResource("PageWidth");
            double minimumSpacing = rightSidePanelWidth + rightSidePanelRelativeMargin.Left +
                                    rightSidePanelRelativeMargin.Right;

            if (rightSidePanelVisibility == Visibility.Visible)
            {
                minimumSpacing += 19; // 15DIPs for the Scroll bar and 4DIPs separating it
            }

            var fullSpacing = parentWidth - pageWidth - minimumSpacing;
            // Clamps the spare width to between 25 and minimumSpacing; e.g. parent 1400, page
            // 1000, spacing 300 gives 100. If minimumSpacing is under 25, the Min wins.
            return Math.Min(Math.Max(25.0, fullSpacing), minimumSpacing);
        }
    }
}
