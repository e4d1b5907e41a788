using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    // Written new (no part declares it): the cluster rule of the model of computation's documents; the type and
    // control definitions and the literal builder diagram add it to their rules, and the VI's cluster rule derives
    // from it. It is the panel's cluster rule, told which cluster children are literals (constants on a diagram).

    /// <summary>
    /// The cluster batch rule for the model of computation's documents, where a cluster may hold literals.
    /// </summary>
    public class MocClusterModelBatchRule : ClusterModelBatchRule
    {
        /// <inheritdoc />
        protected override bool IsLiteral(IViewElement viewElement)
        {
            return viewElement is ILiteralModel;
        }
    }
}
