namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How wires of a diagram are shaped when the elements they connect move.
    /// </summary>
    public interface IWiringBehavior
    {
    }
}
