using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Class that represents the left or right ear of a native timed loop.
    /// </summary>
    public sealed class NativeTimedLoopEar : BorderNode
    {
        /// <summary>
        /// Creates the left ear.
        /// </summary>
        /// <param name="parent">Native timed loop.</param>
        /// <returns>Resultant node.</returns>
        public static NativeTimedLoopEar CreateLeftEar(NativeTimedLoop parent)
        {
            // The constructor registers the ear with parent, so a second left ear for the same
            // loop throws InvalidOperationException.
            return new NativeTimedLoopEar(parent, Direction.Left);
        }

        /// <summary>
        /// Creates the right ear.
        /// </summary>
        /// <param name="parent">Native timed loop.</param>
        /// <returns>Resultant node.</returns>
        public static NativeTimedLoopEar CreateRightEar(NativeTimedLoop parent)
        {
            return new NativeTimedLoopEar(parent, Direction.Right);
        }

        /// <summary>
        /// Private constructor.
        /// </summary>
        /// <param name="parentStructure">The parent native timed loop.</param>
        /// <param name="direction">Direction.</param>
        private NativeTimedLoopEar(Structure parentStructure, Direction direction)
            : base(parentStructure)
        {
            Direction = direction;
            // Each ear gets one input and one output terminal, both typed with the timed loop
            // private data type.
            CreateStandardTerminals(direction, 1, 1, NativeTimedLoopPrivateData.Type);

            // Registration happens last so the ear is fully set up before the loop stores it.
            ParentTimedLoop.AssociateTimedLoopEar(this);
        }

        /// <summary>
        /// Copy constructor for implementation of CopyNodeInto.
        /// </summary>
        /// <param name="newParentStructure">Value to user to assign to our ParentStructure.</param>
        /// <param name="nodeToCopy">BorderNode to base this one on.</param>
        /// <param name="copyInfo">Copy information.</param>
        private NativeTimedLoopEar(Structure newParentStructure, BorderNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentStructure, nodeToCopy, copyInfo)
        {
            // Registering a copied ear with the new parent loop sets that loop's LeftEar or
            // RightEar. If the loop already has an ear on that side, this throws.
            Direction = nodeToCopy.Direction;

            ParentTimedLoop.AssociateTimedLoopEar(this);
        }

        /// <summary> Returns the parent structure for this ear, cast to a timed loop. </summary>
        private NativeTimedLoop ParentTimedLoop
        {
            get
            {
                // This cast throws InvalidCastException if the ear sits on any structure other
                // than a NativeTimedLoop.
                return (NativeTimedLoop)ParentStructure;
            }
        }

		/// <summary>
		/// Whether this ear is the left ear
		/// </summary>
		public bool IsLeftEar
		{
			get
			{
				// Any direction other than Left counts as the right ear.
				return Direction == Direction.Left;
			}
		}

        /// <summary>
        /// The runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState | RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.NonDeterministic;

        /// <summary>
        /// Dispatches to the visitor's VisitTimedLoopEar method if the
        /// visitor is INodeVisitorNativeTargetExtensions
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorNativeTargetExtensions timedLoopEarSpecificVisitor)
            {
                timedLoopEarSpecificVisitor.VisitNativeTimedLoopEar(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <summary>
        /// Merges the source model ids of each source (the timed loop's built-in border nodes this ear replaces) after the
        /// ear's own ids and after those of each of its terminals, as the decomposition does for the ear's property nodes.
        /// </summary>
        public void MergeSourceModelIdsForNodeAndTerminals(IEnumerable<DfirElement> sources)
        {
            foreach (var source in sources)
            {
                MergeSourceModelIdsAfter(source);
                foreach (var terminal in Terminals)
                {
                    terminal.MergeSourceModelIdsAfter(source);
                }
            }
        }

		#region Private/Protected

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The new parent must be a Structure; the constructor then also requires it to be a
            // NativeTimedLoop.
            return new NativeTimedLoopEar((Structure)newParentNode, this, copyInfo);
        }

        #endregion
    }
}
