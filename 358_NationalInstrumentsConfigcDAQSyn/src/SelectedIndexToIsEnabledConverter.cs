/*
 * Maps a selected index to an enabled flag: -1, meaning nothing selected, gives false, and any
 * other index gives true.
 */
using System;
using System.Globalization;


namespace NationalInstruments.Config.cDAQSync
{
	public class SelectedIndexToIsEnabledConverter : OneWayValueConverter
	{
		public override object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
		{
			int selectedIndex = (int)value;
			return selectedIndex != -1;
		}
	}
}
