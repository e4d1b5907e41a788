namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node that a structure builds into its nested diagrams (a loop's count and iteration terminals, say): it lies
    /// in a nested diagram but belongs to the structure. It is a view element of its diagram.
    /// </summary>
    public abstract class StructureBuiltIn : Node, IViewElement
    {
        // Its place and size are the node's (Node.View.cs).
    }
}
