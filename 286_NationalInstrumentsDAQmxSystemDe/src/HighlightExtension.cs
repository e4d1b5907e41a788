/*
 * Defines an attached bool property IsHighlighted that inherits down the element tree, so a value
 * set on a container also reaches the elements inside it unless they set their own.
 */
using System;
using System.Windows;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    public class HighlightExtension
    {
        public static readonly DependencyProperty IsHighlightedProperty = DependencyProperty.RegisterAttached(
            "IsHighlighted", typeof (bool), typeof (HighlightExtension), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.Inherits));

        public static void SetIsHighlighted(DependencyObject element, bool value)
        {
            element.SetValue(IsHighlightedProperty, value);
        }

        public static double GetIsHighlighted(DependencyObject element)
        {
            // Reads the bool back as a double: true gives 1 and false gives 0.
            return Convert.ToDouble(element.GetValue(IsHighlightedProperty));
        }
    }
}
