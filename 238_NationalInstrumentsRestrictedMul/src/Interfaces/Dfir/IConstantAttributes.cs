namespace NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir
{
    /// <summary>
    /// Denotes constant attributes of a terminal that can trigger the compact port algorithm.
    /// </summary>
    public interface IConstantAttributes
    {
        /// <summary>
        /// If true, an attribute value for an entire stream is constant.  If false, a
        /// stream may only change its attributes at frame markers.  This is used to support
        /// "Constant Data" on a VI's controls and printouts.
        /// </summary>
        bool IsStreamConstant { get; set; }
    }
}
