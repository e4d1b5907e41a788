// Written new: a joint's location with the diagram it is in, as 341's wiring tool and cable wiring context read it.
namespace NationalInstruments.SourceModel
{
    public partial class WireJoint
    {
        /// <summary>Gets the joint's location in the diagram of its wire.</summary>
        public DiagramPoint DiagramPoint => new DiagramPoint(Wire?.OwningDiagram, Location);
    }
}
