using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Helper class for outer joints
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class CompositeWireJointDistance
    {
        /// <summary>
        /// Start of joint
        /// </summary>
        public ICompositeWireJoint Start { get; set; }

        /// <summary>
        /// End of joint
        /// </summary>
        public ICompositeWireJoint End { get; set; }

        /// <summary>
        /// Distance between start/end
        /// </summary>
        public int Distance { get; set; }

        /// <summary>
        /// Creates a new instance of <see cref="CompositeWireJointDistance"/>
        /// </summary>
        public CompositeWireJointDistance(ICompositeWireJoint start, ICompositeWireJoint end, int distance)
        {
            // Values are stored as given; distance is not checked, so zero or negative values are
            // kept as passed.
            Start = start;
            End = end;
            Distance = distance;
        }
    }
}
