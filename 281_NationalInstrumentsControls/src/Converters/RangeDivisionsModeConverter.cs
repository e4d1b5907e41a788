namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="RangeDivisionsMode"/> to and from its name, with its parameters for the count and interval modes.
    /// </summary>
    internal class RangeDivisionsModeConverter : EnumObjectConverter<RangeDivisionsMode>
    {
    }
}
