namespace NationalInstruments.SourceModel
{
    // Written new (341's system diagram wiring tool tells an end on a wire from other ends by it; the older generation's
    // 094 declares the same interface).

    /// <summary>A part of a wire (a joint or a segment).</summary>
    public interface IWireChild
    {
        /// <summary>Gets the wire.</summary>
        Wire Wire { get; }
    }

    /// <summary>A joint is a part of its wire.</summary>
    public partial class WireJoint : IWireChild
    {
    }

    /// <summary>A segment is a part of its wire.</summary>
    public partial class WireSegment : IWireChild
    {
    }
}
