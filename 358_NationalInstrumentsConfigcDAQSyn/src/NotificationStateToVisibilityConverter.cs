using System;
using System.Globalization;
using System.Windows;
using NationalInstruments.Config.cDAQSync;

namespace NationalInstruments.Config.cDAQSync
{
	/// <summary>
	/// Converts a notification state to visible/collapsed.
	/// </summary>
	public class NotificationStateToVisibilityConverter : OneWayValueConverter
	{
		/// <summary>
		/// Converts a notification state to visible if its notification is expanded, otherwise to collapsed.
		/// </summary>
		/// <param name="value">The notification state sent from the binding source.</param>
		/// <param name="targetType">The type of the binding target property.</param>
		/// <param name="parameter">not used.</param>
		/// <param name="culture">The culture to use in the converter.</param>
		/// <returns>Visible if expanded, collapsed otherwise.</returns>
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
            // The value must be a notification state with an entry in the table, or the lookup
            // throws. In the table only Hidden is not expanded, so only it collapses.
            return ValueConverterDependentProperties.NotificationStatePropertiesDictionary[(cDAQSyncNotificationState)value].Expanded ? Visibility.Visible : Visibility.Collapsed;
		}
	}
}
