/*
 * Maps the node's calling convention to the checked state of a pair of WPF radio buttons and back;
 * the converter parameter names the button, with "C" marking the Cdecl button and any other text
 * marking the Winapi one.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Windows.Data;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Converts between a <see cref="CallingConvention"/> and whether
    /// a radio button is checked.
    /// </summary>
    public sealed class CallingConventionToBooleanConverter : IValueConverter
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
                bool isC = (CallingConvention)value == CallingConvention.Cdecl;
                bool stringIsC = parameter.ToString() == "C";
                // The button shows as checked when both tests agree, so Cdecl with "C" gives true,
                // and Winapi with any other parameter also gives true because both tests are
                // false.
                return isC == stringIsC;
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
                var bool2 = parameter.ToString() == "C";
                // Equal flags give Cdecl: checking "C" (true, true) or clearing another button
                // (false, false). Checking another button or clearing "C" gives Winapi.
                if (bool1 == bool2)
                {
                    return CallingConvention.Cdecl;
                }
                else
                {
                    return CallingConvention.Winapi;
                }
            }
        }        
    }
}
