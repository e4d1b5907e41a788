namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element with terminals that wires connect to.
    /// </summary>
    public abstract class Wireable : Content
    {
    }
}
