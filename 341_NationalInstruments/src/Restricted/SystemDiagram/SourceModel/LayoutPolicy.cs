namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Describes to layouting policy to be used.
    /// </summary>
    internal class LayoutPolicy
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="hasRootBorderTreatment">Indicates that the root has a border around contents.</param>
        public LayoutPolicy(bool hasRootBorderTreatment)
        {
            // Fixed at construction; read by slot and width rules to choose margins.
            HasRootBorderTreatment = hasRootBorderTreatment;
        }

        /// <summary>
        /// Returns true if the root hardware has a border.
        /// </summary>
        public bool HasRootBorderTreatment { get; }
    }
}
