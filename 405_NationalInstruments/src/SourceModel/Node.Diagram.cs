// Written new: the diagram a node is on, which the context palette windows read of the node they placed.
namespace NationalInstruments.SourceModel
{
    public abstract partial class Node
    {
        /// <summary>Gets the diagram the node is on, or null when it is on none.</summary>
        public Diagram Diagram => Owner as Diagram;

        /// <summary>Gets the nearest diagram that holds the node (as a wire's <see cref="Wire.OwningDiagram"/>; 341's hardware reads it).</summary>
        public Diagram OwningDiagram => GetFirstAncestorOfType<Diagram>();
    }
}
