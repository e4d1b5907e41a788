namespace NationalInstruments.Controls.Converters
{
    /// <summary>
    /// Converts a <see cref="RelativeOrientation"/> to and from its name, with its angle for the offset and constant orientations.
    /// </summary>
    internal class RelativeOrientationConverter : EnumObjectConverter<RelativeOrientation>
    {
    }
}
