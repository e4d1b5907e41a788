using System;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Converts a bool and a string to a visibility.
    /// This converter is used for steering of BindableExpandedContent visibility.
    /// </summary>
    #region VisibilityAndTextToVisibilityConverter class
    internal sealed class VisibilityAndTextToVisibilityConverter : IMultiValueConverter
    {
        #region Convert function for MultiBinding converter
        /// <summary>
        /// Converts a bool and a string to a visibility.
        /// </summary>
        /// <param name="values">
        /// Element 0 is a bool that is true if the Details button was expanded when the message box is shown.
        /// Element 1 is string that represents the Details.
        /// </param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>
        /// If the Details button was collapsed when the message box is shown, return Visibility.Collapsed
        /// If the Details string is empty, return Visibility.Visible, else return Visibility.Collapsed
        /// </returns>
        public object Convert(
            object[] values,
            Type targetType,
            object parameter,
            System.Globalization.CultureInfo culture)
        {
            // Both casts throw if a binding delivers another type, such as an unset value before
            // the binding resolves.
            bool isDetailsButtonExpanded = (bool)values[0];
            string detailsString = (string)values[1];

            // A collapsed Details button hides the content regardless of the text.
            if (!isDetailsButtonExpanded)
            {
                return Visibility.Collapsed;
            }
            else
            {
                // The content is shown only when the details text is null or empty; non-empty text
                // collapses it.
                return string.IsNullOrEmpty(detailsString) ?
                    Visibility.Visible : Visibility.Collapsed;
            }
        }
        #endregion

        #region ConvertBack function for MultiBinding converter
        /// <summary>
        /// Not used and throws a NotSupportedException.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // The converter is one-way; a two-way binding on it throws.
            throw new NotSupportedException();
        }
        #endregion
    }
    #endregion
}
