namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A joint of a wire, where its segments meet or end.
    /// </summary>
    public class WireJoint : Content
    {
    }
}
