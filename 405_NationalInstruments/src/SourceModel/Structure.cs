namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node that holds nested diagrams, with border nodes on its border.
    /// </summary>
    public abstract class Structure : Node
    {
    }
}
