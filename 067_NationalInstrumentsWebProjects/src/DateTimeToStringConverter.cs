namespace NationalInstruments.Web.Projects
{
    using System;
    using System.Windows.Data;

    /// <summary>
    /// Converts a DateTime to a local DateTime string
    /// </summary>
    public class DateTimeToStringConverter : IValueConverter
    {
        /// <summary>
        /// Converts a DateTime to a string, using local time when the value is in UTC.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Non-DateTime values and null both become null instead of throwing.
            var dateValue = value as DateTime?;
            if (dateValue != null)
                return dateValue.Value.Kind == DateTimeKind.Utc ? dateValue.Value.ToLocalTime().ToString() : dateValue.Value.ToString();
            return null;
        }

        /// <summary>
        /// Not supported.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
