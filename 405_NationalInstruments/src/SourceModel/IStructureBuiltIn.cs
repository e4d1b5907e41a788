namespace NationalInstruments.SourceModel
{
    // Written new: the mark of a node that is built into a structure (an event structure's data and filter nodes, the
    // in-place element structure's unbundle/bundle posers); the loops and the create-subVI selection leave such nodes
    // alone. Nothing calls a member, so it has none.
    public interface IStructureBuiltIn
    {
    }
}
