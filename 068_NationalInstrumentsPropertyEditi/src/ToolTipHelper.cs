using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.PropertyEditing.Design
{
    /// <summary>
    /// A helper class that changes a ToolTip's Content.
    /// </summary>
    public static class ToolTipHelper
    {
        /// <summary>
        /// Identifies the ToolTipContent dependency property.
        /// When this is set, the ToolTipService.ToolTip's Content property
        /// is set to the same value.
        /// </summary>
        public static readonly DependencyProperty ToolTipContentProperty =
            DependencyProperty.RegisterAttached("ToolTipContent",
                typeof(object), typeof(ToolTipHelper), new PropertyMetadata(OnToolTipContentChanged));

        /// <summary>
        /// Gets the tool tip content.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <returns>The content of ToolTipHelper</returns>
        public static object GetToolTipContent(DependencyObject obj)
        {
            return obj.GetValue(ToolTipContentProperty);
        }

        /// <summary>
        /// Sets the tool tip content.
        /// </summary>
        /// <param name="obj">The object.</param>
        /// <param name="value">The value.</param>
        public static void SetToolTipContent(DependencyObject obj, object value)
        {
            obj.SetValue(ToolTipContentProperty, value);
        }

        private static void OnToolTipContentChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            // Only works when the element's tooltip is a ToolTip object. With no tooltip or
            // another kind of value, the new content is ignored.
            if (ToolTipService.GetToolTip(sender) is ToolTip toolTip)
            {
                toolTip.Content = e.NewValue;
            }
        }
    }
}
