/*
 * Picks the section title for the selected device. It returns the simulated-variant title when the
 * device type is Simulated and the regular configuration title otherwise.
 */
using System;
using System.Globalization;
using NationalInstruments.Config.cDAQSync;

namespace NationalInstruments.Config.cDAQSync
{
	public class SelectedDeviceToSectionTitleTextConverter : OneWayValueConverter
	{
		public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
		{
            cDAQDevice device = (cDAQDevice)value;

            if (device != null)
            {
                if (device.DeviceType != DeviceType.Simulated)
                    return Resources.StringLibrary.cDAQSyncConfiguration;
                else
                    return Resources.StringLibrary.cDAQSyncConfigurationSimulated;
            }

            // A null value, such as when no device is selected, also gets the regular title.
            return Resources.StringLibrary.cDAQSyncConfiguration;
		}
	}
}
