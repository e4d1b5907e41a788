namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A node of a diagram.
    /// </summary>
    public abstract partial class Node : Wireable
    {
    }
}
