using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using System.Linq;

namespace NationalInstruments.Vireo.Compiler.Transforms
{
    /// <summary>
    /// <see cref="PolymorphicDecomposer.NeedsSpecializationToDecompose(Node)"/> includes whether or not any of the inputs can 
    /// be constants. Since Vireo doesn't support constants, we need to insert constants so that aggregate comparison gets
    /// behaviour properly specialized
    /// </summary>
    public class PolymorphicDecomposer : IDfirTransform
    {
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Selects nodes with aggregate comparison turned off that mix cluster and non-cluster
            // inputs, for example a cluster compared with a scalar. ToList is needed because
            // decomposing them changes the diagram.
            foreach (var node in dfirRoot.BlockDiagram.GetAllNodes().Where(node => { return node is IHasCompareAggregatesProperty && !((IHasCompareAggregatesProperty)node).CompareAggregates && node.InputTerminals.Any(terminal => terminal.DataType.IsOrContainsCluster()) && node.InputTerminals.Any(terminal => !terminal.DataType.IsOrContainsCluster()); }).ToList())
            {
                PolymorphicDecomposerCore.DecomposePolymorphicOperator(node);
            }
        }
    }
}
