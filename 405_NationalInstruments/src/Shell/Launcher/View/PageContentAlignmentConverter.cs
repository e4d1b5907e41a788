using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Shell.Launcher.View
{
    /// <summary>
    /// Abstract class that can hold resources SystemLink Enterprise and LaunchApps may need to align page content
    /// </summary>
    public abstract class PageContentAlignmentConverter : IMultiValueConverter
    {
        /// <summary>
        /// Gets the name of the right side panel's width resource
        /// </summary>
        protected virtual string RightSidePanelWidthResourceName
        {
            get
            {
                // Virtual so a subclass can read the width from another resource; the named
                // resources must be reachable from the control passed in, or FindResource throws.
                return "RightSidePanelWidth";
            }
        }

        /// <summary>
        /// Gets the name of the right side panel's margin resource
        /// </summary>
        protected string RightSidePanelMarginResourceName
        {
            get
            {
                return "RightSidePanelMargin";
            }
        }

        /// <summary>
        /// Not supported
        /// </summary>
        /// <param name="value">Value</param>
        /// <param name="targetTypes">Target Types</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>Not supported</returns>
        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Conversion that gets the amount of pixels a child's content needs to be shifted
        /// </summary>
        /// <param name="values">List of values to convert with</param>
        /// <param name="targetType">Target Type</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="culture">Culture</param>
        /// <returns>An amount of pixels to shift the child's content</returns>
        public abstract object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);
    }
}
