using System;
using System.Windows.Data;
using System.Globalization;
using NationalInstruments.Controls.Rendering;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Converts a FillBaseline into a URI that points to the appropriate image for the UI.
    /// </summary>
    public class FillBehaviorToImageConverter : IValueConverter
    {
        /// <summary>
        /// Implementation of IValueConverter.Convert
        /// </summary>
        /// <param name="value">FillBaseline value.</param>
        /// <param name="targetType">Type of target property.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture information.</param>
        /// <returns>Uri for the icon to display in the UI.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a value that is not a FillBaseline maps to the "none" image. Zero and
            // PositiveInfinity have their own images, and any other FillBaseline falls through to
            // the negative-infinity image. The paths are relative to the consuming resource.
            return value as FillBaseline != null ?
                (FillBaseline)value == FillBaseline.Zero ?
                    "../Resources/FillToZeroStyle.png" :
                    ((FillBaseline)value == FillBaseline.PositiveInfinity ? "../Resources/FillBaseLinePositiveInfinity_16x16.png" : "../Resources/FillBaseLineNegativeInfinity_16x16.png") :
                "../Resources/FillBaseLineNone_16x16.png";
        }

        /// <summary>
        /// Implementation of IValueConverter.ConvertBack
        /// </summary>
        /// <param name="value">Uri for the icon to display in the UI.</param>
        /// <param name="targetType">Type of target property.</param>
        /// <param name="parameter">Converter parameter.</param>
        /// <param name="culture">Culture information.</param>
        /// <returns>Fill baseline the image corresponds to.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // One-way only: an image path cannot be mapped back to a baseline.
            throw new NotSupportedException();
        }
    }
}
