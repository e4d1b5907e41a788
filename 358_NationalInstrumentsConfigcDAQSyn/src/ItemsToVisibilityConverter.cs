/*
 * Converts an item count to Visibility: Collapsed when the count is zero or less, Visible
 * otherwise. A parameter whose text parses as true swaps the two results.
 */
using System;
using System.Globalization;
using System.Windows;
using NationalInstruments.Config.cDAQSync;

namespace NationalInstruments.Config.cDAQSync
{
	public class ItemsToVisibilityConverter : OneWayValueConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
			bool invert = false;

			if (parameter != null)
			{
				bool.TryParse(parameter.ToString(), out invert);
			}

			int itemsCount = 0;
			// Non-integer text leaves itemsCount at 0, so it counts as empty; for example, "abc"
			// gives Collapsed.
			int.TryParse(value.ToString(), out itemsCount);

            bool valueIsZero = itemsCount <= 0;

            if (invert)
            {
                valueIsZero = !valueIsZero;
            }

			return valueIsZero ? Visibility.Collapsed : Visibility.Visible;
		}
	}
}
