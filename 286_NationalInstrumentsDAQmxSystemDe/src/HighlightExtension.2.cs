using System;
using System.Windows;
using System.Windows.Media.Effects;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    /// <summary>
    /// Use this class to highlight a certain element.
    /// </summary>
    public class HighlightExtension
    {
        // Using a DependencyProperty as the backing store for IsHighlighted.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsHighlightedProperty = 
            DependencyProperty.RegisterAttached("IsHighlighted", typeof(bool), typeof(HighlightExtension), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        /// <summary>
        /// The flag is registered with Inherits, so setting it on a container passes it down the
        /// element tree to every child that has no local value of its own.
        /// </summary>
        public static void SetIsHighlighted(DependencyObject element, bool value)
        {
            element.SetValue(IsHighlightedProperty, value);
        }

        public static double GetIsHighlighted(DependencyObject element)
        {
            return Convert.ToDouble(element.GetValue(IsHighlightedProperty));
        }
    }
}
