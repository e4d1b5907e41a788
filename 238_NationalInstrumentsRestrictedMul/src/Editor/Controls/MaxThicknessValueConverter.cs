/*
 * Merges several Thickness values from a multi-binding into one, taking the largest value for each
 * side separately. Conversion is one-way; ConvertBack throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.Controls
{
    public class MaxThicknessValueConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Every value must unbox to Thickness and the array must hold at least one element;
            // the unboxed struct is a copy, so the loop never changes the inputs. Example:
            // (1,5,0,2) and (3,2,4,0) give (3,5,4,2).
            var retVal = (Thickness) values[0];
            for (int i = 1; i < values.Length; i++)
            {
                var thickness = (Thickness) values[i];
                retVal.Left = Math.Max(retVal.Left, thickness.Left);
                retVal.Top = Math.Max(retVal.Top, thickness.Top);
                retVal.Right = Math.Max(retVal.Right, thickness.Right);
                retVal.Bottom = Math.Max(retVal.Bottom, thickness.Bottom);
            }
            return retVal;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
