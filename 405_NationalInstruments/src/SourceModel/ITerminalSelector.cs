namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Chooses the terminals of a node to connect when the node is inserted on a wire.
    /// </summary>
    public interface ITerminalSelector
    {
    }
}
