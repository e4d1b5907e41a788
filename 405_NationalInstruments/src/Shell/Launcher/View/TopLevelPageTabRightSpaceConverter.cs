using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Converter that determines how a TopLevelPage's content will be aligned
    /// </summary>
    public class TopLevelPageTabRightSpaceConverter : PageContentAlignmentConverter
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
            // Expects parent width, the DockPanel, the right panel visibility and the right panel;
            // NaN is returned until the width or the panel are set.
            if (values[0] == DependencyProperty.UnsetValue || values[3] == DependencyProperty.UnsetValue)
            {
                return double.NaN;
            }

            double parentWidth = (double)values[0];
            var thisControl = (DockPanel)values[1];
            var rightSidePanelVisibility = (Visibility)values[2];
            var rightSidePanel = (DockPanel)values[3];

            var rightSpacingWidth = (double)thisControl.FindResource(RightSidePanelWidthResourceName);
            var rightSidePanelRelativeMargin = (Thickness)thisControl.FindResource(RightSidePanelMarginResourceName);
            var pageWidth = (double)thisControl.FindResource("PageWidth");
            double rightSidePanelWidth = rightSidePanel.ActualWidth + rightSidePanel.Margin.Left +
                rightSidePanel.Margin.Right;
            double rightSpace = rightSpacingWidth + rightSidePanelRelativeMargin.Left +
                                rightSidePanelRelativeMargin.Right;

            if (rightSidePanelVisibility == Visibility.Visible)
            {
                // Adds 19 DIPs, 15 for the scroll bar and 4 for the gap beside it.
                rightSpace += 19; // 15DIPs for the Scroll bar and 4DIPs separating it
            }

            // The free left space is capped at the right space; e.g. parent 800, panel 300,
            // rightSpace 350 gives min(150, 350) = 150 and a shift of 200. With parent 1500 it
            // gives 350 and a shift of 0.
            double leftDifference = Math.Min(parentWidth - rightSidePanelWidth - rightSpace, rightSpace);
            if (leftDifference <= .1)
            {
                // With no free space left, the shift is the parent width minus the page width.
                return parentWidth - pageWidth;
            }

            return rightSpace - leftDifference;
        }
    }
}
