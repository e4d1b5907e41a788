/*
 * Maps ChannelDirection to a boolean for WPF bindings. Output becomes true and any other defined
 * value becomes false, and ConvertBack turns true into Output and false into Input. Any target
 * type other than bool or bool?, any value Enum.IsDefined rejects, and any non-bool input to
 * ConvertBack throw NotImplementedException instead of returning a fallback.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.View
{
    /// <summary>
    /// Converts the channel direction to a boolean value.
    /// </summary>
    internal class ChannelDirectionToBooleanValueConverter : IValueConverter
    {
        /// <inheritdoc/>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (targetType != typeof(bool?) && targetType != typeof(bool))
            {
                throw new NotImplementedException();
            }

            if (!Enum.IsDefined(typeof(ChannelDirection), value))
            {
                throw new NotImplementedException();
            }

            // Only Output maps to true, so if ChannelDirection gains more members, each of them
            // also converts to false.
            return ((ChannelDirection)value) == ChannelDirection.Output;
        }

        /// <inheritdoc/>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (!(value is bool))
            {
                throw new NotImplementedException();
            }

            return (((bool)value) ? ChannelDirection.Output : ChannelDirection.Input);
        }
    }
}
