using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Gives the top of a part that follows another element on a canvas: the leader's top plus the part's offset
    /// (the values of a multi-binding: the leader's Canvas.Top, then the part's offset point).
    /// </summary>
    public sealed class TopConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return FollowerPosition.Add(values, offset => offset.Y);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Gives the left of a part that follows another element on a canvas: the leader's left plus the part's offset
    /// (the values of a multi-binding: the leader's Canvas.Left, then the part's offset point).
    /// </summary>
    public sealed class LeftConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            return FollowerPosition.Add(values, offset => offset.X);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    internal static class FollowerPosition
    {
        // A leader not yet placed (NaN, or no value yet) leaves the follower unplaced too.
        public static object Add(object[] values, Func<Point, double> coordinate)
        {
            if (values.Length < 2 || !(values[0] is double leader) || double.IsNaN(leader))
            {
                return double.NaN;
            }
            var offset = values[1] is Point point ? point : default(Point);
            return leader + coordinate(offset);
        }
    }
}
