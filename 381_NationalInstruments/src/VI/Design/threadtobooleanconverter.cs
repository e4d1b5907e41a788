/*
 * Maps a threading restriction to the checked state of a pair of WPF radio buttons and back; the
 * parameter "UI" marks the UI-thread button and any other text marks the any-thread button.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using NationalInstruments.DataTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Converts between a <see cref="NativeMethodThreadingRestriction"/> and whether
    /// a radio button is checked.
    /// </summary>
    public sealed class ThreadToBooleanConverter : IValueConverter
    {
        /// <inheritdoc />
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Turn the enum into a bool
            if (value == null || parameter == null)
            {
                return false;
            }
            else
            {
                bool isUI = (NativeMethodThreadingRestriction)value == NativeMethodThreadingRestriction.UIThread;
                bool stringIsUI = parameter.ToString() == "UI";
                // The result is true when both tests agree, meaning UIThread with "UI" or any
                // other restriction with another parameter.
                return isUI == stringIsUI;
            }
        }

        /// <inheritdoc />
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert the boolean into the enum
            if (value == null || parameter == null)
            {
                return false;
            }
            else
            {
                var bool1 = (bool)value;
                var bool2 = parameter.ToString() == "UI";
                // Equal flags give UIThread, either by checking "UI" or by clearing another
                // button. Checking another button or clearing "UI" gives Any.
                if (bool1 == bool2)
                {
                    return NativeMethodThreadingRestriction.UIThread;
                }
                else
                {
                    return NativeMethodThreadingRestriction.Any;
                }
            }
        }       
    }
}
