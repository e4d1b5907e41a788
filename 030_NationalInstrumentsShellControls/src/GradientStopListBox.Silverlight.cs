using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.ShellControls
{
    /// <summary>
    /// A list box subclass which binds stop offset information -- GradientStopData -- and
    /// sets the XPercent property of each to be based on each stop offset, which can only
    /// be determined at runtime. Stop color, which can be determined at designtime, is directly
    /// databound directly to the interface.
    /// </summary>
    public class GradientStopListBox : ListBox
    {
        /// <summary>
        /// Prepares the provided container for being observed as part of the ItemsControl.
        /// </summary>
        /// <param name="element">The container to prepare.</param>
        /// <param name="item">The data item that populates the container.</param>
        protected override void PrepareContainerForItemOverride(DependencyObject element, Object item)
        {
            // The base call sets the container's DataContext to the item; this must happen before
            // the binding below reads it.
            base.PrepareContainerForItemOverride(element, item);

            FrameworkElement obj = element as FrameworkElement;
            if (obj != null)
            {
                Binding b = new Binding("Offset");
                b.Source = obj.DataContext; // the data context is a GradientStopData
                // One-way binding makes the stop's Offset position the container without
                // positioning writing back into the stop.
                b.Mode = BindingMode.OneWay;
                obj.SetBinding(PercentCanvas.XPercentProperty, b);
            }
        }
    }
}
