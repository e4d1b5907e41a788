using System;
using System.Globalization;
using System.Windows.Data;

using NationalInstruments.Core;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Converts from <see cref="System.Windows.Visibility"/> to <see cref="NationalInstruments.Core.SMVisibility"/> 
    /// and vice versa.
    /// This is done through casting since <see cref="System.Windows.Visibility"/> and <see cref="NationalInstruments.Core.SMVisibility"/>
    /// are value compatible between all .NET CLR versions.
    /// </summary>
    public class SMVisibilityToVisibilityConverter : IValueConverter
    {
        /// <summary>
        /// Converts to the selected type.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A direct enum cast, which is valid only while the numbering of both enums matches; a
            // value that is not an SMVisibility throws.
            return (System.Windows.Visibility)((SMVisibility)value);
        }

        /// <summary>
        /// Converts back to the default type.
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Inverse cast; WPF hands back a Visibility here, and any other type throws
            // InvalidCastException.
            return (SMVisibility)((System.Windows.Visibility)value);
        }
    }
}
