using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// ComponentTypeToLocalizedStringConverter
    /// converts a ComponentType enum to a localized string. It is used by the AddNewComponentDialog.
    /// </summary>
    internal class ComponentTypeToLocalizedStringConverter : IValueConverter
    {
        #region IValueConverter Interface

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The value must be a boxed ComponentType; anything else throws InvalidCastException.
            return ((ComponentType)value).GetComponentDisplayName();
        }

        /// <summary>
        /// Convert Back is not supported. This method should not be invoked.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }

    /// <summary>
    /// IsValidToTextBrushConverter converts a bool value to the brush used in NIError message displays.
    /// </summary>
    internal class IsValidToTextBrushConverter : IValueConverter
    {
        #region IValueConverter Interface

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // False gives the error brush and true the normal text brush; a non-bool value throws.
            if (!(bool)value)
            {
                return PlatformBrushes.NIErrorBrush.Brush;
            }
            return PlatformBrushes.Text.Brush;
        }

        /// <summary>
        /// Convert Back is not supported. This method should not be invoked.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
        #endregion
    }

    /// <summary>
    /// ValueConverter to compute if an enumerable contains more than 1 item.
    /// </summary>
    public class EnumerableAtLeastOneToBooleanConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // True only for two or more items; empty or single-item sequences give false. A null
            // value throws ArgumentNullException from Cast.
            return ((System.Collections.IEnumerable)value).Cast<object>().HasMoreThan(1);
        }
        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
