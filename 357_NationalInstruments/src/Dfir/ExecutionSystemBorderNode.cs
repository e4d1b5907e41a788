/*
 * Builds the border nodes that carry a timed loop's execution-system values, priority and
 * processor, across the loop boundary. CreateLeft makes an input node and CreateRight an output
 * node, and both go through one constructor. That constructor picks the left or right terminal
 * table from ExecutionSystemTerminals, splits its entries into left-side and right-side labels by
 * position flags, and creates standard terminals typed from the shared type list. Every instance,
 * whether created or copied, registers itself with its owning TimedLoop as the last step of
 * construction.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// DFIR node for the ExecutionSystemBorder.
    /// </summary>
    public sealed class ExecutionSystemBorderNode : BorderNode
    {
        /// <summary>
        /// Creates the left <see cref="ExecutionSystemBorderNode"/>.
        /// </summary>
        /// <param name="parentTimedLoop">The owning <see cref="TimedLoop"/>.</param>
        /// <returns>The created <see cref="ExecutionSystemBorderNode"/>.</returns>
        public static ExecutionSystemBorderNode CreateLeft(TimedLoop parentTimedLoop)
        {
            return new ExecutionSystemBorderNode(parentTimedLoop, Direction.Input);
        }

        /// <summary>
        /// Creates the right <see cref="ExecutionSystemBorderNode"/>.
        /// </summary>
        /// <param name="parentTimedLoop">The owning <see cref="TimedLoop"/>.</param>
        /// <returns>The created <see cref="ExecutionSystemBorderNode"/>.</returns>
        public static ExecutionSystemBorderNode CreateRight(TimedLoop parentTimedLoop)
        {
            return new ExecutionSystemBorderNode(parentTimedLoop, Direction.Output);
        }

        private ExecutionSystemBorderNode(TimedLoop parentTimedLoop, Direction direction)
            : base(parentTimedLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentTimedLoop, nameof(parentTimedLoop));

            // Input selects the left-border table and any other direction the right one.
            var terminalInfo = GetTerminalInfo(direction);

            // An entry whose position flags share any bit with LeftTerminals becomes an input
            // label, and one sharing a bit with RightTerminals an output label; an entry flagged
            // for both sides lands in both lists.
            var inputLabels = terminalInfo
                .Where(i => (i.TerminalPosition & TerminalPositions.LeftTerminals) > 0)
                .Select(i => i.Name);

            var outputLabels = terminalInfo
                .Where(i => (i.TerminalPosition & TerminalPositions.RightTerminals) > 0)
                .Select(i => i.Name);

            // The same list types both inputs and outputs; TypeList builds a new array on each
            // read, with Int32 for both priority and processor.
            var types = ExecutionSystemTerminals.TypeList;

            CreateStandardTerminals(
                direction,
                types,
                inputLabels,
                types,
                outputLabels);

            // Registration follows terminal creation, so the loop is handed a fully built node.
            parentTimedLoop.AssociateExecutionSystemBorderNode(this);
        }

        private ExecutionSystemBorderNode(
            TimedLoop parentTimedLoop,
            ExecutionSystemBorderNode nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(parentTimedLoop, nodeToCopy, copyInfo)
        {
            // A copy takes its terminals from the base copy constructor and registers with the new
            // loop rather than the source one.
            parentTimedLoop.AssociateExecutionSystemBorderNode(this);
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior =>
            RuntimeBehaviorFlags.CausesRuntimeSideEffects |
            RuntimeBehaviorFlags.ReliesOnRuntimeState;

        private static IList<TimedLoopBuiltInTerminalInfo> GetTerminalInfo(Direction direction)
        {
            if (direction == Direction.Input)
            {
                return ExecutionSystemTerminals.LeftBorderNodeTerminalInfo;
            }
            else
            {
                return ExecutionSystemTerminals.RightBorderNodeTerminalInfo;
            }
        }

        /// <inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a TimedLoop; any other node type makes this cast throw
            // InvalidCastException.
            return new ExecutionSystemBorderNode(
                (TimedLoop)newParentNode,
                this,
                copyInfo);
        }
    }
}
