using NationalInstruments.SourceModel;
namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// NestedDiagramWrapper
    /// </summary>
    public class NestedDiagramWrapper : DiagramWrapper
    {
        /// <summary>
        /// Gets specific nestedDiagram.
        /// </summary>
        public NestedDiagram SpecificNestedDiagram { get { return (NestedDiagram)Content; } }

        /// <summary>
        /// Whether wrapper is participate in ZOrder comparison.
        /// </summary>
        public override bool ParticipateZOrderComparison { get { return false; } }

        /// <summary>
        /// Initialize an instance of NestedDiagramWrapper.
        /// </summary>
        /// <param name="nestedDiagram">nestedDiagram to wrapper.</param>
        /// <param name="ownerWrapper">ownerWrapper of nestedDiagram</param>
        public NestedDiagramWrapper(NestedDiagram nestedDiagram, ContentWrapper ownerWrapper)
            : base(nestedDiagram, ownerWrapper)
        {
            // When match the followers, it may treat the nesteddiagram as not need to be matched 
            // because as followers of structure, it will be compared when match structures.
            this.FollowerMatchAsStandalone = true;
        }
    }
}
