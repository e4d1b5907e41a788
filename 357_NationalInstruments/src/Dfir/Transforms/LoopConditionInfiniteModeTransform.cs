/*
 * Replaces each loop condition in infinite mode with a continue-if-true condition that is wired to
 * a true Boolean constant. Execute collects the loop conditions from the whole block diagram and
 * passes each one to Decompose, which builds the replacement and then unwires and removes the
 * original.
 */
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Handles converting loop condition nodes when the loop mode is 'Inifinite'.
    /// </summary>
    public sealed class LoopConditionInfiniteModeTransform : IDfirTransform
    {
        /// <inheritdoc/>
        public void Execute(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked only once, before any change, so a cancelled compile leaves
            // the diagram untouched.
            if (cancellationToken.IsCancellationRequested)
            {
                return;
            }

            // ToList takes a snapshot first because Decompose adds and removes nodes while the
            // list is being walked.
            dfirRoot.BlockDiagram.GetAllNodes().OfType<LoopCondition>().ToList().ForEach(prim =>
            {
                Decompose(prim);
            });
        }

        private System.Collections.Generic.IEnumerable<Node> Decompose(LoopCondition loopCondition)
        {
            System.Collections.Generic.List<Node> result = new System.Collections.Generic.List<Node>();

            if (loopCondition.LoopConditionMode == LoopConditionType.Infinite)
            {
                LoopCondition continueIfTrue = new LoopCondition(loopCondition.ParentStructure as Loop, LoopConditionType.ContinueIfTrue);
                Terminal input = continueIfTrue.InputTerminal;
                // The constant is placed on the loop's first diagram.
                var booleanValue = NationalInstruments.Dfir.Constant.Create(loopCondition.ParentStructure.Diagrams.First(), true, NationalInstruments.DataTypes.SolvaNia.Boolean);
                WiringHelpers.WireTogether(booleanValue.OutputTerminal, input, SourceModelIdSource.NoSourceModelId);
                continueIfTrue.InputTerminal.DataType = NationalInstruments.DataTypes.SolvaNia.Boolean;

                loopCondition.RemoveFromGraphWithUnwire();

                result.AddRange(new Node[] { continueIfTrue });
            }

            // Holds the new condition, or nothing when the mode isn't infinite; Execute ignores
            // it.
            return result;
        }
    }
}
