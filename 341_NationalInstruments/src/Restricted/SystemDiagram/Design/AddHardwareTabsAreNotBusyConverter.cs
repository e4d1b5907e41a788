/*
 * Combines two bound boolean values into one that is true only when both inputs are false. If
 * either input is not a bool, the binding gets DependencyProperty.UnsetValue instead. Conversion
 * works in one direction only, and ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Globalization;
using System.Windows.Controls;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class AddHardwareTabsAreNotBusyConverter : IMultiValueConverter
    {
        #region Data binding

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Expects at least two bound values, since indexes 0 and 1 are read directly.
            object sender = values[0];

            if (sender is bool)
            {
                object canRefresh = values[1];
                if (canRefresh is bool)
                {
                    var isNiDaqmxVisaBusy = (bool) sender;
                    var canRefreshChassis = (bool) canRefresh;
                    // For example, busy=false and canRefresh=false give true, while either input
                    // being true gives false.
                    return !canRefreshChassis && !isNiDaqmxVisaBusy;
                }
            }
            return DependencyProperty.UnsetValue;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
