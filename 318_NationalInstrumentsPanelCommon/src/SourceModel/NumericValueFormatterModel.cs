namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The value formatting of a numeric (<see cref="INumericModel.NumericValueFormatter"/>): its display format, the
    /// digits it shows and how, the sign, the minimum field width and the thousands separator.
    /// </summary>
    public class NumericValueFormatterModel : INumericValueFormatter
    {
        /// <summary>
        /// The digits the default formatter shows (six significant digits, as the LabVIEW formatter's "G6").
        /// </summary>
        public const int DefaultDigits = 6;

        /// <summary>
        /// Gets a new formatter with the default settings: automatic format, six significant digits, no forced sign,
        /// no minimum width, no thousands separator. Each call gives its own instance, which its caller may change.
        /// </summary>
        public static NumericValueFormatterModel DefaultNumericValueFormatterModel => new NumericValueFormatterModel();

        /// <inheritdoc />
        public NumericDisplayFormat DisplayFormat { get; set; } = NumericDisplayFormat.Automatic;

        /// <inheritdoc />
        public bool AlwaysShowSign { get; set; }

        /// <inheritdoc />
        public DigitDisplayType DigitDisplayType { get; set; } = DigitDisplayType.SignificantDigits;

        /// <inheritdoc />
        public int Digits { get; set; } = DefaultDigits;

        /// <inheritdoc />
        public int MinimumFieldWidth { get; set; }

        /// <inheritdoc />
        public bool ShowThousandsSeparator { get; set; }
    }
}
