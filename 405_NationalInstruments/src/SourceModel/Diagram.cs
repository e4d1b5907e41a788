namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A diagram: nodes and the wires between them.
    /// </summary>
    public abstract class Diagram : Wireable
    {
    }
}
