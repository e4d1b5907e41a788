namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// The letters of the numeric format strings that say how their digit count is read (as in "G6" and "F3").
    /// </summary>
    public static class NumericValueFormatterConstants
    {
        /// <summary>The digits are significant digits.</summary>
        public const string SignificantDigitsIdentifier = "G";

        /// <summary>The digits are digits after the decimal point.</summary>
        public const string DigitsOfPrecisionIdentifier = "F";
    }
}
