using NationalInstruments.Dfir.Plugin;
using System;
using System.Threading.Tasks;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Dfir Transform to decompose EndOfLineNodes to Constants
    /// </summary>
    public class EndOfLineNodeDecomposition : IAsyncDfirTransform
    {
        private readonly string _endOfLineConstantValue;

        /// <summary>
        /// Initializes a new instance of the <see cref="EndOfLineNodeDecomposition"/> class.
        /// </summary>
        /// <param name="endOfLineConstantValue">The value of the constant replacing the EOLNode</param>
        public EndOfLineNodeDecomposition(string endOfLineConstantValue)
        {
            Verifier.VerifyArgumentIsNotNullOrEmpty(endOfLineConstantValue, nameof(endOfLineConstantValue));
            _endOfLineConstantValue = endOfLineConstantValue;
        }

        /// <summary>
        /// Replaces all EndOfLine nodes with string constants holding the end-of-line value.
        /// </summary>
        /// <param name="dfirRoot">DfirRoot for which EndOfLine nodes will be decomposed</param>
        /// <param name="cancellationToken">A compile cancellation token to terminate the transform execution early. </param>
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // The list is taken including the root itself and copied first, because each
            // replacement changes the graph during the loop.
            var endOfLineNodes = dfirRoot.GetAllNodesIncludingSelf().OfType<EndOfLineNode>().ToList();
            foreach (EndOfLineNode toReplace in endOfLineNodes)
            {
                DecompositionAssociator associator = DecompositionAssociator.Create();
                // The constant is created in the same diagram as the node it replaces, so its
                // wiring stays within that diagram.
                Constant constant = Constant.Create(toReplace.ParentDiagram, _endOfLineConstantValue, SolvaNia.String);
                // Only the output terminal is carried over, since the replacement constant has
                // nothing wired into it.
                associator.UpdateConnections(toReplace.OutputTerminal, constant.OutputTerminal);
                associator.UpdateNodes(toReplace, constant.ToEnumerable());
                // The end-of-line node is removed only after its connections and identity have
                // been passed to the constant.
                toReplace.RemoveFromGraphWithUnwire();
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
