// Written new: the shell converters that 341's soft front panel launcher page names (its class is not in the tree);
// each converts what it is named for and hands on any other value unchanged, so that they chain in a ValueConverterGroup.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Core;

namespace NationalInstruments.Shell.Converters
{
    /// <summary>A command's tool tip: its label, or a routed UI command's text.</summary>
    public class CommandToTooltipConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (value as ICommandEx)?.LabelTitle ?? (value as RoutedUICommand)?.Text;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>Formats the first value (a format string) with the other values as its arguments.</summary>
    public class FormatterConverter : IMultiValueConverter
    {
        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || values.Length == 0 || !(values[0] is string format))
            {
                return string.Empty;
            }
            return string.Format(culture, format, values.Skip(1).Select(v => v == DependencyProperty.UnsetValue ? null : v).ToArray());
        }

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>Runs a value through its converters in order.</summary>
    public class ValueConverterGroup : List<IValueConverter>, IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return this.Aggregate(value, (current, converter) => converter.Convert(current, targetType, parameter, culture));
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>True (all true, for several values) to Visible, else Collapsed; the parameter "True" inverts.</summary>
    public class BooleanToVisibilityConverter : IValueConverter, IMultiValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag ? ToVisibility(flag, parameter) : value;
        }

        /// <inheritdoc />
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return ToVisibility(values.All(v => v is bool flag && flag), parameter);
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Visibility visibility ? (visibility == Visibility.Visible) != IsInverted(parameter) : value;
        }

        /// <inheritdoc />
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static object ToVisibility(bool flag, object parameter)
        {
            return flag != IsInverted(parameter) ? Visibility.Visible : Visibility.Collapsed;
        }

        private static bool IsInverted(object parameter)
        {
            return parameter is bool inverted ? inverted : string.Equals(parameter as string, "True", StringComparison.OrdinalIgnoreCase);
        }
    }

    /// <summary>A visibility (or its name) to the visibility enum value.</summary>
    public class VisibilityToEnumConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is string name && Enum.TryParse(name, out Visibility visibility) ? visibility : value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }

    /// <summary>An integer to the value of the enum the parameter names (a type), or of the target type.</summary>
    public class IntegerToEnumConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var enumType = parameter as Type ?? targetType;
            return value is int number && enumType != null && enumType.IsEnum ? Enum.ToObject(enumType, number) : value;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is Enum ? System.Convert.ToInt32(value, culture) : value;
        }
    }

    /// <summary>An enum value to Visible when it equals the parameter (by name) or, with no parameter, when it is not zero.</summary>
    public class EnumToVisibilityConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Enum) || value is Visibility)
            {
                return value;
            }
            var shown = parameter != null ? string.Equals(value.ToString(), parameter.ToString(), StringComparison.Ordinal) : System.Convert.ToInt64(value, culture) != 0;
            return shown ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>A visibility to a brush: the parameter's brush when visible, else a transparent one.</summary>
    public class EnumToBrushConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is Visibility visibility))
            {
                return value;
            }
            return visibility == Visibility.Visible ? parameter as Brush ?? Brushes.Transparent : Brushes.Transparent;
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
