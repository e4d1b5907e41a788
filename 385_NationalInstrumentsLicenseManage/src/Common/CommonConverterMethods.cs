using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.LicenseManagement.UI.Common
{
    // This class contains all the methods that can be shared between the various converter classes
    internal static class CommonConverterMethods
    {
        /// <summary>
        /// Determines whether the current content is trimmed
        /// </summary>
        /// <returns>True if the element content is trimmed </returns>
        public static bool HasTrimmedContent(this FrameworkElement element)
        {
            // width of text + its margins should always be less than width of the text presenter (element) 
            // if the element is not measured before, ActualWidth is always 0.0
            // after measuring the element, width of the text presenter is equal to its DesiredSize.Width 
            element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
            // Measuring with infinite size makes DesiredSize.Width the untrimmed width. For
            // example, ActualWidth 80 plus margins 2 and 2 is 84, which is less than 120, so the
            // content is trimmed. This has a side effect: it re-measures the element on every
            // call.
            return element.ActualWidth + element.Margin.Left + element.Margin.Right < element.DesiredSize.Width;
        }
    }
}
