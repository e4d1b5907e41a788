using System;
using System.ComponentModel.Composition;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// Object that represents a timed loop. A timed loop is always a while loop that
    /// executes until a condition is met (same as while loop) and repetition is based
    /// on a DT Structure on the Left.
    /// </summary>
    public sealed class NativeTimedLoop : Loop
    {
        /// <summary>
        /// The default TimingSource Name if no timing source is specified or the terminal is unwired.
        /// </summary>
        public static readonly string DefaultTimingSource = TimedLoopEnums.TimingSource1kHzName;

        /// <summary>
        /// The default TimingSource Type if no timing source is specified or the terminal is unwired.
        /// </summary>
        public static readonly string DefaultTimingSourceType = "1";

        /// <summary>
        /// These fields are not readonly because CreateFromLoopWithoutCopyingContents overwrites
        /// them after construction with the values passed in defaultTiming.
        /// </summary>
        private string _alarmName;
        private string _defaultSourceName;
        private string _defaultSourceType;
        private bool _isSourceWired;
        private bool _isStructureNameWired;
        /// <summary>
        /// _type is set only in a constructor. When the copy constructor is given a loop that is
        /// not a NativeTimedLoop, it keeps its default enum value.
        /// </summary>
        private readonly NativeTimedStructureType _type;

        /// <summary> Create a TimedLoop instance. </summary>
        /// <param name="parentDiagram"> Diagram to which to add node. </param>
        /// <returns> Newly created TimedLoop node. </returns>
        public static NativeTimedLoop Create(Diagram parentDiagram)
        {
            // With no settings given, the loop uses the alarm name "alarm" and the 1 kHz default
            // timing source, and both the source and structure name terminals count as unwired.
            return Create(parentDiagram, "alarm", DefaultTimingSource, DefaultTimingSourceType);
        }

        /// <summary> Create a TimedLoop Instance. </summary>
        /// <param name="parentDiagram">Diagram to which to add node.</param>
        /// <param name="alarmName"> TimedLoopAlarm Name </param>
        /// <param name="defaultSourceName"> The initial Timing Source Name </param>
        /// <param name="defaultSourceType"> The initial Timing Source Type </param>
        /// <returns> Newly Created TimedLoop </returns>
        public static NativeTimedLoop Create(Diagram parentDiagram, string alarmName, string defaultSourceName, string defaultSourceType)
        {
            return Create(parentDiagram, alarmName, defaultSourceName, defaultSourceType, false, false);
        }

        /// <summary> Create a Timed Loop Instance. </summary>
        /// <param name="parentDiagram"> Diagram to which to add node.</param>
        /// <param name="alarmName">TimedLoopAlarm Name </param>
        /// <param name="defaultSourceName">The initial Timing Source Name </param>
        /// <param name="defaultSourceType">The initial Timing Source Type </param>
        /// <param name="isSourceWired">Whether the source terminal is wired or not</param>
        /// <param name="isStructureNameWired">Whether the structure name terminal is wired or not</param>
        /// <returns>Newly Created TimedLoop</returns>
        public static NativeTimedLoop Create(Diagram parentDiagram, string alarmName, string defaultSourceName, string defaultSourceType, bool isSourceWired, bool isStructureNameWired)
        {
            // Every loop made through these factories is TimedLoopNoFrames; no factory here takes
            // another structure type.
            var timedLoop = new NativeTimedLoop(parentDiagram, alarmName, defaultSourceName, defaultSourceType, isSourceWired, isStructureNameWired, NativeTimedStructureType.TimedLoopNoFrames);

            // The ears must be created after the loop exists, because each ear's constructor
            // registers itself with the loop through AssociateTimedLoopEar. Creating an ear twice
            // throws.
            NativeTimedLoopEar.CreateLeftEar(timedLoop);
            NativeTimedLoopEar.CreateRightEar(timedLoop);

            return timedLoop;
        }

		/// <summary>
		/// Used for implementing copy in the child nodes. This function clones everything, except
		/// the actual contents of the loop (the diagrams, border nodes, etc.).
		/// </summary>
        /// <param name="loopToClone">The loop to clone</param>
		/// <param name="newParentDiagram">Diagram to which to add node.</param>
		/// <param name="copyInfo">Copy information.</param>
        /// <param name="defaultTiming">Default timing source info</param>
		/// <returns>Newly created node.</returns>
		public static NativeTimedLoop CreateFromLoopWithoutCopyingContents(Loop loopToClone, Diagram newParentDiagram, NodeCopyInfo copyInfo, NativeTimedLoopDefaultTimingSourceInfo defaultTiming)
        {
            // When loopToClone is not a NativeTimedLoop, the copy constructor leaves the timing
            // fields null or false. They are filled in from defaultTiming below.
            var timedLoop = new NativeTimedLoop(newParentDiagram, loopToClone, copyInfo);

            // Diagrams are cloned before border nodes so that the cloned border nodes have
            // diagrams to attach to. The loop's contents are not copied here.
            timedLoop.CloneDiagrams(loopToClone, copyInfo);
            timedLoop.CloneBorderNodes(loopToClone, copyInfo);

            // Ears only exist after cloning if the source was a NativeTimedLoop. For any other
            // loop they are created here, and checking the left ear alone assumes the two ears are
            // always present or absent together.
            if (timedLoop.LeftEar == null)
            {
                NativeTimedLoopEar.CreateLeftEar(timedLoop);
                NativeTimedLoopEar.CreateRightEar(timedLoop);
            }

            // The timing settings always come from defaultTiming, even when the source was a
            // NativeTimedLoop with its own values, so the caller decides the final settings.
            timedLoop._alarmName = defaultTiming.AlarmName;
            timedLoop._defaultSourceName = defaultTiming.DefaultSourceName;
            timedLoop._defaultSourceType = defaultTiming.DefaultSourceType;
            timedLoop._isSourceWired = defaultTiming.IsSourceWired;
            timedLoop._isStructureNameWired = defaultTiming.IsStructureNameWired;

            return timedLoop;
        }

        /// <summary> Private constructor for creation of TimedLoop. </summary>
        /// <param name="parentDiagram"> Diagram to which to add node. </param>
        /// <param name="alarmName"> The alarm name to associate to the loop. </param>
        /// <param name="defaultSourceName"> The initial Timing Source Name </param>
        /// <param name="defaultSourceType"> The initial Timing Source Type </param>
        /// <param name="isSourceWired">Whether the source terminal is wired or not</param>
        /// <param name="isStructureNameWired">Whether the structure name terminal is wired or not</param>
        /// <param name="type">Native Timed Structure type</param>
        private NativeTimedLoop(Diagram parentDiagram, string alarmName, string defaultSourceName, string defaultSourceType, bool isSourceWired, bool isStructureNameWired, NativeTimedStructureType type)
            : base(parentDiagram, LoopConditionType.Error)
        {
            // The loop condition is always LoopConditionType.Error, whatever arguments are passed.
            _alarmName = alarmName;
            _defaultSourceName = defaultSourceName;
            _defaultSourceType = defaultSourceType;
            _isSourceWired = isSourceWired;
            _isStructureNameWired = isStructureNameWired;
            _type = type;
        }

        /// <summary>
        /// Copy constructor for implementation of CopyNodeInto.
        /// </summary>
        /// <param name="newParentDiagram">Value to user to assign to our ParentDiagram.</param>
        /// <param name="nodeToCopy">TimedLoop node to base this one on.</param>
        /// <param name="copyInfo">Copy information.</param>
        private NativeTimedLoop(Diagram newParentDiagram, Loop nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Timing settings are copied only from another NativeTimedLoop; from a plain Loop they
            // stay at their defaults.
            if (nodeToCopy is NativeTimedLoop nodeToCopyAsNativeTimedLoop)
            {
                _alarmName = nodeToCopyAsNativeTimedLoop.AlarmName;
                _defaultSourceName = nodeToCopyAsNativeTimedLoop.DefaultSourceName;
                _defaultSourceType = nodeToCopyAsNativeTimedLoop.DefaultSourceType;
                _isSourceWired = nodeToCopyAsNativeTimedLoop.IsSourceWired;
                _isStructureNameWired = nodeToCopyAsNativeTimedLoop.IsStructureNameWired;
                _type = nodeToCopyAsNativeTimedLoop.StructureType;
            }
        }

        /// <summary>
        /// Function to associate a Timed Loop Ear with the Timed Loop.
        /// </summary>
        /// <param name="ear">Timed Loop Ear.</param>
        /// <exception cref="InvalidOperationException">
        /// Thrown when an ear is double associated
        /// </exception>
        internal void AssociateTimedLoopEar(NativeTimedLoopEar ear)
        {
            // A loop holds at most one left and one right ear. A second registration on the same
            // side throws instead of silently replacing the earlier ear.
            if (ear.IsLeftEar)
            {
                if (LeftEar != null)
                {
                    throw new InvalidOperationException("Unexpected double set of Left TimedLoopEar");
                }

                LeftEar = ear;
            }
            else
            {
                if (RightEar != null)
                {
                    throw new InvalidOperationException("Unexpected double set of Right TimedLoopEar");
                }

                RightEar = ear;
            }
        }

        /// <summary>
        /// Reference to Right Ear for Loop structure to its Ear object.
        /// </summary>
        /// <returns> TimedLoopEar node on the Right </returns>
        public NativeTimedLoopEar RightEar { get; private set; }

        /// <summary>
        /// Reference to Left Ear for Loop structure to its Ear object.
        /// </summary>
        /// <returns> TimedLoopEar node on the Left </returns>
        public NativeTimedLoopEar LeftEar { get; private set; }

        /// <summary>
        /// Name of the alarm that corresponds to terminating the loop.
        /// The associated timing source is stopped when this alarm terminates the loop.
        /// This should match the alarm name of LeftEar.
        /// </summary>
        /// <returns> Alarm Name of the timed loop </returns>
        public string AlarmName
        {
            get
            {
                return _alarmName;
            }
        }

        /// <summary>
        /// The default timing source name which we fall back on when the loop has its source unwired.
        /// </summary>
        /// <returns> The default timing source name which we fall back on in case its not wired</returns>
        public string DefaultSourceName
        {
            get
            {
                return _defaultSourceName;
            }
        }

        /// <summary>
        /// The default timing source category which we fall back on when the loop has its source unwired.
        /// </summary>
        /// <returns> The default timing source category which we fall back on in case its not wired. This will be one of the categories in the TimingSourceCategories enum.</returns>
        public string DefaultSourceType
        {
            get
            {
                return _defaultSourceType;
            }
        }

        /// <summary>
        /// Whether the source terminal is wired or not.
        /// A wired terminal does not have its source set to None or left unwired by inferencing.
        /// We need this field so that we can infer the loop's timing source.
        /// </summary>
        public bool IsSourceWired
        {
            get
            {
                return _isSourceWired;
            }
        }

        /// <summary>
        /// Whether the structure name terminal is wired or not.
        /// If the structure name terminal is wired, we might have non-dataflow nodes in our node map/collection,
        /// only in this case we shouldn't infer the timing source (when the structure name terminal is unwired,
        /// we will only have actor-based nodes in our node map/collection and inferencing is useful).
        /// We need this field to know whether the structure name terminal was wired/unwired.
        /// </summary>
        public bool IsStructureNameWired
        {
            get
            {
                return _isStructureNameWired;
            }
        }

        /// <summary>
        /// The type of Structure this is.  This may be TimedLoopNoFrames or TimedSequence
        /// </summary>
        public NativeTimedStructureType StructureType
        {
            get
            {
                return _type;
            }
        }

        /// <summary>
        /// The runtime behavior of the node.
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.Stateful;

        #region Node public and protected properties

        /// <summary>
        /// Dispatches to the visitor's VisitTimedLoop method if the
        /// visitor is INodeVisitorNativeTargetExtensions
        /// </summary>
        /// <param name="visitor">visitor</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            if (visitor is INodeVisitorNativeTargetExtensions timedLoopSpecificVisitor)
            {
                timedLoopSpecificVisitor.VisitNativeTimedLoop(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

		/// <summary>
		/// Dispatches to the visitor's VisitNativeTimedLoopAsync method if the
		/// visitor is INodeVisitorNativeTargetExtensions.
		/// </summary>
		/// <param name="visitor">Visitor to accept.</param>
		/// <returns>A <see cref="Task"/> representing the node's visit operation.</returns>
		public override Task AcceptVisitorAsync(INodeVisitor visitor)
		{
			if (visitor is INodeVisitorNativeTargetExtensions derivedVisitor)
			{
				return derivedVisitor.VisitNativeTimedLoopAsync(this);
			}

			return base.AcceptVisitorAsync(visitor);
		}

        #endregion

        /// <summary>
        /// Node specific comparison.
        /// </summary>
        /// <param name="compareAgainst">Node to compare against.</param>
        /// <returns>True if the nodes are functionally equivalent.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            if (!(compareAgainst is NativeTimedLoop timedLoop))
            {
                return false;
            }

            // Both the timing settings and the structure type must match. Ears and contents are
            // left to the base comparison.
            return timedLoop.AlarmName == AlarmName
                && timedLoop.DefaultSourceName == DefaultSourceName
                && timedLoop.DefaultSourceType == DefaultSourceType
                && timedLoop.IsSourceWired == IsSourceWired
                && timedLoop.IsStructureNameWired == IsStructureNameWired
                && timedLoop.StructureType == StructureType;
        }

		#region Private/Protected

        /// <inheritdoc />
		protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var newTimedLoop = new NativeTimedLoop((Diagram)newParentNode, this, copyInfo);

            // The order matters: diagrams first, then border nodes (this includes the ears, which
            // register themselves with the new loop), then the contents that sit on those
            // diagrams.
            newTimedLoop.CloneDiagrams(this, copyInfo);
            newTimedLoop.CloneBorderNodes(this, copyInfo);
            newTimedLoop.CopyContents(this, copyInfo);
            return newTimedLoop;
        }

        #endregion
    }
}
