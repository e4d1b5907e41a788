namespace NationalInstruments.SourceModel
{
    // Written new: the mark of a node that is built into a structure (an event structure's data and filter nodes, the
    // in-place element structure's unbundle/bundle posers); the loops and the create-subVI selection leave such nodes
    // alone, and the view rules leave the bounds of one that says so to its structure (CoreBatchRule.SkipHandleViewElement).
    public interface IStructureBuiltIn
    {
        /// <summary>Gets whether the view rules handle the node's bounds (keep it at least its minimum size).</summary>
        bool DoHandleViewElement { get; }
    }
}
