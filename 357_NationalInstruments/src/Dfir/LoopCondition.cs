using System.Linq;
using System;
using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A node representing the loop condition on a <see cref="Loop"/>. The condition should be set to the terminal on
    /// the input side of this node.
    /// </summary>
    public sealed class LoopCondition : BorderNode
    {
        private LoopConditionType _loopConditionMode;

        internal LoopCondition(Loop parentLoop, LoopConditionType conditionType)
            : base(parentLoop)
        {
            Verifier.VerifyArgumentIsNotNull(parentLoop, "parentLoop");
            // An undefined enum value is only logged here. It does not stop construction.
            Log.Assert(3101822989u, Enum.IsDefined(typeof(LoopConditionType), conditionType), "LoopCondition assertion failure");

            // The condition has only an inner terminal, which carries a Boolean.
            CreateStandardTerminals(Direction.Output, 0, 1, SolvaNia.Boolean);
            LoopConditionMode = conditionType;
            parentLoop.AssociateLoopCondition(this);
        }

        // Copy CTor
        private LoopCondition(Loop newParentLoop, LoopCondition nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentLoop, nodeToCopy, copyInfo)
        {
            LoopConditionMode = nodeToCopy.LoopConditionMode;
            newParentLoop.AssociateLoopCondition(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new LoopCondition((Loop)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Returns the <see cref="Terminal"/> that the user will wire to to indicate the loop condition.
        /// </summary>
        public Terminal InputTerminal { get { return Terminals.First(); } }

        /// <summary>
        /// The loop condition mode of this condition node.
        /// </summary>
        public LoopConditionType LoopConditionMode
        {
            get
            {
                return _loopConditionMode;
            }
            set
            {
                _loopConditionMode = value;
            }
        }

        /// <summary>
        /// Whether the loop is forever running. When set to true the compiler will strip away all wire branches and
        /// accessors placed outside of the loop.
        /// </summary>
        public bool IsForeverRunning()
        {
            // default conditions mean forever running
            // continue if false is hard-coded to be running forever
            // continue if true can be running forever with a constant true
            if (LoopConditionMode != LoopConditionType.ContinueIfFalse &&
                LoopConditionMode != LoopConditionType.ContinueIfTrue)
            {
                return true;
            }

            // An unwired condition terminal counts as running forever.
            if (!InputTerminal.IsConnected)
            {
                return true;
            }

            Terminal source = WiringHelpers.GetUltimateSourceTerminal(InputTerminal);
            // If no ultimate source can be found, the loop is treated as one that can stop.
            if (source == null)
            {
                return false;
            }

            if (source.ParentNode is Constant)
            {
                Constant input = source.ParentNode as Constant;

                // Only a constant that can never end the loop counts here: false in
                // continue-if-false mode, true in continue-if-true mode.
                if (LoopConditionMode == LoopConditionType.ContinueIfFalse && input.Value as bool? == false)
                {
                    return true;
                }
                
                if (LoopConditionMode == LoopConditionType.ContinueIfTrue && input.Value as bool? == true)
                {
                    return true;
                }
            }

            // A wired value that is not such a constant can end the loop.
            return false;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitLoopCondition(this);
        }

        /// <summary>
        /// Determines equivalence between two loop conditions
        /// ignoring external references.
        /// </summary>
        /// <param name="compareAgainst">The condition to compare against.</param>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            var condition = compareAgainst as LoopCondition;
            // This assumes the base check already rejected nodes that are not a LoopCondition;
            // otherwise condition would be null.
            return (LoopConditionMode == condition.LoopConditionMode);
        }

        #region IDecomposableNode Members

        /// <summary>
        /// Load condition runtime sync time must occur at boundary for querying or setting the loop index.
        /// </summary>
        public bool SynchronizeAtNodeBoundaries { get { return true; } }

        /// <summary>
        /// always decompose after semantic analysis
        /// </summary>
        public DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            // The decomposition is always deferred until after semantic analysis, whatever the
            // target.
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        #endregion
    }
}
