// Written new: the diagram a node is on, which the context palette windows read of the node they placed (the nearest
// diagram that holds it is its Wireable.OwningDiagram).
namespace NationalInstruments.SourceModel
{
    public abstract partial class Node
    {
        /// <summary>Gets the diagram the node is on, or null when it is on none.</summary>
        public Diagram Diagram => Owner as Diagram;
    }
}
