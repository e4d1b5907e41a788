using System.Globalization;

namespace NationalInstruments.PanelCommon.SourceModel
{
  /// <summary>
  /// Extension methods on <see cref="INumericValueFormatter"/>.
  /// </summary>
  public static class INumericValueFormatterExtensions
  {
    /// <summary>
    /// Gets string of suffix to use in a format, piece will include leading '.' if any
    /// returns correct sting for the suffix if the digits are to be used for precision or
    /// the correct string suffix if the digits are to be used as the number of significent digits.
    /// </summary>
    /// <param name="numericValueFormatter">The NumericValueFormatter.</param>
    /// <returns>The string of suffix to use in a format.</returns>
    public static string GetFormatSuffix(this INumericValueFormatter numericValueFormatter)
    {
      string precision;
      DigitDisplayType digitDisplayType = numericValueFormatter.DigitDisplayType;
      int digits = numericValueFormatter.Digits;
      if (digitDisplayType == DigitDisplayType.DigitsOfPrecision)
      {
        // Zero digits of precision gives "0" with no decimal point; 3 digits gives "0.000", so the
        // dot appears only when there is at least one fractional digit.
        precision = digits == 0 ? "0" : "0." + new string('0', digits);
      }
      else
      {
        // Significant digits below one are raised to one, so a value of 0 or a negative count
        // still yields a usable suffix such as the identifier followed by "1".
        if (digitDisplayType == DigitDisplayType.SignificantDigits && digits < 1)
        {
          digits = 1;
        }

        // Any display type other than digits of precision falls through here and gets the
        // significant-digits form, formatted with the invariant culture so the count never picks
        // up local digit shapes.
        precision = NumericValueFormatterConstants.SignificantDigitsIdentifier + digits.ToString(CultureInfo.InvariantCulture);
      }

      return precision;
    }

    /// <summary>
    /// Gets the radix base that matches the NumericDisplayFormat.
    /// </summary>
    /// <param name="numericValueFormatter">The NumericValueFormatter.</param>
    /// <returns>The SMRadixBase.</returns>
    public static SMRadixBase GetRadixFromDisplayFormat(this INumericValueFormatter numericValueFormatter)
    {
      // Each radix format maps to the matching radix; every other display format gives None.
      NumericDisplayFormat displayFormat = numericValueFormatter.DisplayFormat;
      if (displayFormat == NumericDisplayFormat.Binary)
      {
        return SMRadixBase.Binary;
      }
      else if (displayFormat == NumericDisplayFormat.Hexadecimal)
      {
        return SMRadixBase.Hexadecimal;
      }
      else if (displayFormat == NumericDisplayFormat.Octal)
      {
        return SMRadixBase.Octal;
      }
      else if (displayFormat == NumericDisplayFormat.Decimal)
      {
        return SMRadixBase.Decimal;
      }
      else
      {
        return SMRadixBase.None;
      }
    }
  }
}
