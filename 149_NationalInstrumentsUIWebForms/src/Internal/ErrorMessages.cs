/*
 * Collects the shared error message texts. NotOneDimensionalArrayMessage and
 * MustNotBeEmptyRangeMessage contain a {0} placeholder that callers fill with a name through
 * string.Format.
 */
namespace NationalInstruments.UI.WebForms.Internal
{
    /// <summary>
    /// Error messages shared by the web controls.
    /// </summary>
    internal class ErrorMessages
    {
        internal const string InvalidArrayDimensionMessage = "Invalid array dimension.";
        internal const string InvalidInputMessage = "Invalid Input.";
        internal const string NotComplexDataPartMessage = "dataToPlot is not a ComplexDataPart.";
        internal const string NotOneDimensionalArrayMessage = "{0} is not a one dimensional array.";
        internal const string MustNotBeEmptyRangeMessage = "{0} must not be Range.Empty.";
    }
}
