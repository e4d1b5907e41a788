namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A straight segment of a wire between two joints.
    /// </summary>
    public class WireSegment : Content
    {
    }
}
