using System.Collections.Generic;

using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Provides properties and static methods to retrieve and store color history information
    /// </summary>
    public static class BrushHistoryHelper
    {
        /// <summary>
        /// Registered name of the recent brushes collection property
        /// </summary>
        public static string RecentBrushesName
        {
            // The string is marked as not localized because it is a registered identifier, not
            // user-facing text.
            get { return LocalizationHelpers.NotLocalized("BrushHistoryHelper.RecentBrushes"); }
        }

        /// <summary>
        /// Identifies the attached RecentBrushes dependency property.
        /// Do not localize.
        /// </summary>
        public static readonly DependencyProperty RecentBrushesProperty =
            DependencyProperty.RegisterAttached("RecentBrushes", typeof(IEnumerable<Brush>), typeof(BrushHistoryHelper), new FrameworkPropertyMetadata(null));

        /// <summary>
        /// Sets the <see cref="RecentBrushesProperty"/> attached dependency property.
        /// </summary>
        /// <param name="dependencyObject">Target object</param>
        /// <param name="value">Value to set</param>
        public static void SetRecentBrushes(DependencyObject dependencyObject, IEnumerable<Brush> value)
        {
            dependencyObject.SetValue(RecentBrushesProperty, value);
        }

        /// <summary>
        /// Gets the value of the <see cref="RecentBrushesProperty"/> attached dependency property.
        /// </summary>
        /// <param name="dependencyObject">Target object</param>
        /// <returns>Value</returns>
        public static IEnumerable<Brush> GetRecentBrushes(DependencyObject dependencyObject)
        {
            // The cast is unchecked, but DependencyProperty validates set values against
            // IEnumerable<Brush>, so it can't fail on a value that was stored.
            return (IEnumerable<Brush>)dependencyObject.GetValue(RecentBrushesProperty);
        }
    }
}
