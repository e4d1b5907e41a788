/*
 * Returns the result of EnumerableHelper.HasMoreThan applied to the bound sequence with a
 * threshold of 1. A non-enumerable value throws at the cast. ConvertBack always throws, so
 * bindings must be one-way.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace NationalInstruments.ComponentEditor.Design
{
    public class EnumerableAtLeastOneToBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return EnumerableHelper.HasMoreThan(((IEnumerable)value).Cast<object>(), 1);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
