/*
 * Binding converter that turns the chassis sync-support flag into a short message: false gives the
 * not-supported-by-chassis text, and true gives the no-sync-device-in-chassis text.
 */
using System;
using NationalInstruments.Config.cDAQSync.Resources;

namespace NationalInstruments.Config.cDAQSync
{
    public class SupportscDAQSyncToStringConverter : OneWayValueConverter
    {
        public override object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value is unboxed directly, so it must be a bool.
            bool supportscDAQSync = (bool)value;
            if (!supportscDAQSync)
            {
                return StringLibrary.cDAQSyncNotSupportedByChassisShort;
            }
            else
            {
                return StringLibrary.NocDAQSyncDeviceInChassisShort;
            }
        }
    }
}
