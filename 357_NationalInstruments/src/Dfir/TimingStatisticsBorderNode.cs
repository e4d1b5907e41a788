/*
 * Builds a timed loop border node whose only terminals are inputs, one for each entry of
 * TimingStatisticsTerminals.Terminals, and registers every new or copied instance with its parent
 * loop through AssociateTimingStatisticsBorderNode.
 */
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
namespace NationalInstruments.Dfir
{
    /// <summary>
    /// This node contains one input terminal for each piece of timing statistics.
    /// </summary>
    public sealed class TimingStatisticsBorderNode : BorderNode
    {
        /// <summary>
        /// The factory method for the TimingStatisticsBorderNode
        /// </summary>
        public static TimingStatisticsBorderNode Create(TimedLoop parentTimedLoop)
        {
            return new TimingStatisticsBorderNode(parentTimedLoop);
        }

        private TimingStatisticsBorderNode(TimedLoop parentTimedLoop)
            : base(parentTimedLoop)
        {
            // The base constructor has already received this same argument; the check runs before
            // the terminal creation and association below, which both use parentTimedLoop.
            Verifier.VerifyArgumentIsNotNull(parentTimedLoop, "parentTimedLoop");
            // No outer terminals are created; the inner input terminals take their types and names
            // from the same Terminals list, so the order of that list sets the terminal order.
            CreateStandardTerminals(
                Direction.Input,
                Enumerable.Empty<ValriTor>(),
                Enumerable.Empty<string>(),
                TimingStatisticsTerminals.Terminals.Select(t => t.DataType).ToList(),
                TimingStatisticsTerminals.Terminals.Select(i => i.Name));

            parentTimedLoop.AssociateTimingStatisticsBorderNode(this);
        }

        private TimingStatisticsBorderNode(
            TimedLoop newParentTimedLoop,
            TimingStatisticsBorderNode nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentTimedLoop, nodeToCopy, copyInfo)
        {
            newParentTimedLoop.AssociateTimingStatisticsBorderNode(this);
        }

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(
            Node newParentNode,
            NodeCopyInfo copyInfo)
        {
            // The cast assumes the copy target is a TimedLoop, so copying into any other kind of
            // parent throws InvalidCastException.
            return new TimingStatisticsBorderNode((TimedLoop)newParentNode, this, copyInfo);
        }
    }
}
