using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.RemoteConfiguration.Wpf
{
    /// <summary>
    /// This converter takes a value, and will return Visible if the value is non-empty
    /// and either Hidden or Collapsed if the value is empty.
    /// The parameter takes a string containing either 'Collapsed' or 'Hidden'.
    /// The 'Invert' flag will swap the return values of the converter. Return Visible if value is empty
    /// and Hidden/Collapsed if value is non-empty.
    /// </summary>
    [ValueConversion(typeof(object), typeof(Visibility))]
    public class StringToVisibilityConverter : DependencyObject, IValueConverter
    {
        /// <summary>
        /// The identifier for Invert property. This property allows the return values to be swapped.
        /// </summary>
        public static readonly DependencyProperty InvertProperty = DependencyProperty.Register(
            nameof(Invert),
            typeof(bool),
            typeof(StringToVisibilityConverter),
            new PropertyMetadata(false));

        /// <summary>
        /// Gets or sets if return value should be inverted.
        /// </summary>
        public bool Invert { get { return (bool)GetValue(InvertProperty); } set { SetValue(InvertProperty, value); } }

        /// <summary>
        /// A value converter takes in a value and returns Visible if the value is non-empty and either
        /// Hidden or Collapsed if it is empty. The Invert property allows the return values to be swapped.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // will default to collapsed
            var visibilityForHidden = GetVisibilityForHiding((string)parameter);
            // Only strings are tested, so any non-string value, such as the number 5, counts as
            // empty.
            var valueIsNullOrEmpty = string.IsNullOrEmpty(value as string);

            // With Invert false, "" or null gives the hiding value and "abc" gives Visible. Invert
            // true swaps the two.
            return Invert ?
                (valueIsNullOrEmpty ? Visibility.Visible : visibilityForHidden) :
                (valueIsNullOrEmpty ? visibilityForHidden : Visibility.Visible);
        }

        /// <summary>
        /// Converts a parameter string to a visibility value.
        /// </summary>
        /// <returns>
        /// Returns Hidden if the visibilityString is "Hidden", else it will return Collapsed.
        /// </returns>
        private static Visibility GetVisibilityForHiding(string visibilityString)
        {
            // The match ignores case. A null parameter or any other text, including "Collapsed",
            // gives Collapsed.
            return string.Equals("Hidden", visibilityString, StringComparison.OrdinalIgnoreCase) ?
                Visibility.Hidden : Visibility.Collapsed;
        }

        /// <summary>
        /// <see cref="System.Windows.Data.IValueConverter"/>
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The converter is one-way, so bindings that use it must not write back to the source.
            throw new NotSupportedException();
        }
    }
}
