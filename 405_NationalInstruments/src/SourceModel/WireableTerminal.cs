namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A terminal that wires connect to.
    /// </summary>
    public abstract class WireableTerminal : Terminal
    {
    }
}
