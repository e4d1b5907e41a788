namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A wire of a diagram: its terminals, joints and segments.
    /// </summary>
    public class Wire : Content
    {
    }
}
