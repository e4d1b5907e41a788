using NationalInstruments.DataTypes;

namespace NationalInstruments.PanelCommon.SourceModel
{
    // Written new (declared in no part): the value formatter's reaction to a numeric's change of type, which 309's
    // numeric behaviour calls once it has updated the radix for the new type.

    /// <summary>
    /// Keeps a numeric's value formatter fit for its data type.
    /// </summary>
    public static class NumericValueFormatterBatchRule
    {
        /// <summary>
        /// Resets the value formatter of a numeric whose type changed to the default formatter of the new type when the
        /// one it has no longer fits: a change into or out of fixed point (whose formatters carry the fixed-point type),
        /// or a radix display format (binary, octal, decimal, hexadecimal) on a type that is neither integer nor fixed
        /// point. Otherwise the formatter is kept.
        /// </summary>
        /// <param name="numericModel">The numeric, already of the new type.</param>
        /// <param name="valueFormatter">Its value formatter.</param>
        /// <param name="oldType">The type it had.</param>
        /// <param name="newType">The type it has.</param>
        public static void OnNumericTypeChanged(INumericModel numericModel, NumericValueFormatterModel valueFormatter, ValriTor oldType, ValriTor newType)
        {
            if (numericModel == null || newType == null)
            {
                return;
            }

            bool wasFixedPoint = oldType != null && (oldType.IsAnyFixedPoint() || oldType.IsAnyComplexFixedPoint());
            bool isFixedPoint = newType.IsAnyFixedPoint() || newType.IsAnyComplexFixedPoint();
            bool hasRadixFormat = valueFormatter != null && NumericValueFormatterModelGenerator.GetRadixFormat(valueFormatter) != null;
            if (wasFixedPoint != isFixedPoint || (hasRadixFormat && !newType.IsIntegerOrFixedPoint()))
            {
                numericModel.SetNumericValueFormatter(numericModel.GetDefaultValueFormatter());
            }
        }
    }
}
