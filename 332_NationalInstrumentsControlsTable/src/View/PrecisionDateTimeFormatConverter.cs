using NationalInstruments;
using System;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows.Data;

namespace NationalInstruments.Controls.Tables.View
{
  /// <summary>
  /// This converter is used for converting the timestamp string for the PrecisionDateTime class parameter so that the 
  /// format of the timestamp adapts to the region format.
  /// Example:
  /// Using the converter for the string "11/07/1915 18:15:13.345" with the CA culture, it returns following format:
  /// 11/07/1915 18:15:13.345
  /// With the FR culture, it returns following format:
  /// 11/07/1915 18:15:13,345.
  /// </summary>
  public class PrecisionDateTimeFormatConverter : IValueConverter
  {
    /// <inheritdoc/>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
      // Only an exact PrecisionDateTime is formatted. Any other value, including null, shows as
      // empty.
      if (value != null && value.GetType() == typeof(PrecisionDateTime))
        return ((PrecisionDateTime)value).ToString(GetPattern(culture), culture);
      return String.Empty;
    }

    /// <inheritdoc/>
    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
      DateTime parsedValue;
      // The same culture pattern is used as in Convert, so text that Convert produced parses back.
      // Text that does not parse becomes default(PrecisionDateTime).
      return DateTime.TryParseExact(value as string,
        GetPattern(culture), culture, DateTimeStyles.None, out parsedValue)
        ? new PrecisionDateTime(parsedValue)
        : default(PrecisionDateTime);
    }

    /// <summary>
    /// It gets the culture format. In this case we are using the pattern = ShortDatePattern + " " + LongTimePattern.
    /// Also, we add to the pattern hundredths.
    /// </summary>
    public static string GetPattern(CultureInfo culture)
    {
      // For example, en-US gives "M/d/yyyy h:mm:ss tt", which becomes "M/d/yyyy h:mm:ss.ff tt".
      return AddHundredthsToPattern((culture.DateTimeFormat.ShortDatePattern
                                 + " " + culture.DateTimeFormat.LongTimePattern), culture);
    }

    /// <summary>
    /// It adds hundredths to the pattern given. It uses the regular expression to detect where is the TimeSeparator
    /// and it replaces it with the NumberDecimalSeparator.
    /// </summary>
    private static string AddHundredthsToPattern(string pattern, CultureInfo culture)
    {
      // Finds the separator followed by the seconds and appends the decimal separator plus "ff"
      // after it. For example, ":ss" with a decimal comma becomes ":ss,ff".
      return Regex.Replace(pattern, (culture.DateTimeFormat.TimeSeparator) + "(ss|s)\b?",
        "$0" + culture.NumberFormat.NumberDecimalSeparator + "ff");
    }
  }
}
