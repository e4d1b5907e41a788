using NationalInstruments.Core;

namespace NationalInstruments.LabVIEW.DFIRTransforms
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Attribute tokens name for DFIR transforms.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DFIR", Justification = "TODO")]
    public static class DFIRTransformNodeMarkingToken
    {
        /// <summary>
        /// Sparse attribute token to mark nodes while performing DFIR transforms
        /// </summary>
        public const string TokenName = "DFIRTransformSemanticAnalysisNodeMarkingToken";
    }
}
