using NationalInstruments.CBSCommon.MeasurementValueFormatter;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    /// <summary>
    /// Builds ratio unit strings such as "V/V", putting parentheses around either side where
    /// AddParenthesesIfNecessary requires them.
    /// </summary>
    internal static class UnitModelExtensions
    {
        /// <summary>
        /// Converts a UnitModel into an SI unit string that includes ratiometric
        /// notation with the given unit as the denominator.
        /// </summary>
        /// <param name="numerator">The model which contains the numerator unit abbreviation</param>
        /// <param name="denominator">The unit to be used in the denominator</param>
        /// <returns>a ratiometric string with the passed in unit as the numerator and the
        /// given unit as the denominator</returns>
        internal static string ToRatiometricAbbreviation(this UnitModel numerator, Unit denominator)
        {
            return CreateRatiometricAbbreviation(numerator.UnitAbbreviation, denominator.ToAbbreviation());
        }

        internal static string ToRatiometricAbbreviation(this Unit numerator, UnitModel denominator)
        {
            return CreateRatiometricAbbreviation(numerator.ToAbbreviation(), denominator.UnitAbbreviation);
        }

        internal static string ToRatiometricAbbreviation(this Unit numerator, Unit denominator)
        {
            return CreateRatiometricAbbreviation(numerator.ToAbbreviation(), denominator.ToAbbreviation());
        }

        /// <summary>
        /// Both sides are wrapped so a compound unit keeps its grouping inside the ratio.
        /// </summary>
        private static string CreateRatiometricAbbreviation(string numerator, string denominator)
        {
            var numeratorWithParentheses = UnitsExtensions.AddParenthesesIfNecessary(numerator);
            var denominatorWithParentheses = UnitsExtensions.AddParenthesesIfNecessary(denominator);

            return $"{numeratorWithParentheses}/{denominatorWithParentheses}";
        }
    }
}
