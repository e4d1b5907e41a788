using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Class representing a DisableStructure.
    /// </summary>
    public sealed class DisableStructure : Structure
    {
        /// <summary>
        /// Default frame name because clients require the name but the name cannot be changed
        /// </summary>
        private static readonly string _defaultFrameName = "DefaultFrame";

        /// <summary>
        /// Active frame name because clients require the name but the name cannot be changed
        /// </summary>
        private static readonly string _activeFrameName = "ActiveFrame";

        /// <summary>
        /// Our collection of disable frames. Permanently corresponding, position-wise, to our Diagrams.
        /// </summary>
        private readonly List<DisableFrame> _frames;

        /// <summary>
        /// frame that is active at runtime
        /// </summary>
        private DisableFrame _activeFrame;

        /// <summary>
        /// default frame specified by the developer. set to null if unspecified.
        /// </summary>
        private DisableFrame _defaultFrame;

        /// <summary>
        /// Constructor used to create a DisableStructure.
        /// </summary>
        /// <param name="parentDiagram">Diagram that contains this node.</param>
        /// <param name="isConditionalDisableStructure">Indicates whether this Structure will be a Conditional Disable Structure.</param>
        private DisableStructure(Diagram parentDiagram, bool isConditionalDisableStructure)
             : base(parentDiagram)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // Frames are added by Create after construction, so the list starts empty and must
            // stay index-aligned with Diagrams.
            _frames = new List<DisableFrame>();
            _defaultFrame = null;
            _activeFrame = null;
            IsConditionalDisableStructure = isConditionalDisableStructure;
        }

        /// <summary>
        /// Private constructor for copy operations
        /// </summary>
        /// <param name="newParentDiagram">new parent diagram</param>
        /// <param name="nodeToCopy">node to copy</param>
        /// <param name="copyInfo">copy information</param>
        private DisableStructure(Diagram newParentDiagram, DisableStructure nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // The copy constructor leaves the frames empty because CopyNodeInto fills them after
            // the diagrams have been cloned.
            _frames = new List<DisableFrame>();
            _defaultFrame = null;
            _activeFrame = null;
        }

        /// <summary>
        /// Copy this node into a new parent container
        /// </summary>
        /// <param name="newParentNode">new parent node</param>
        /// <param name="copyInfo">copy information</param>
        /// <returns>new node</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            var newNode = new DisableStructure((Diagram)newParentNode, this, copyInfo);
            // The diagrams are cloned first so that the frames cloned below can attach to the
            // matching diagram at the same position.
            newNode.CloneDiagrams(this, copyInfo);
            newNode.CloneBorderNodes(this, copyInfo);
            newNode.CopyContents(this, copyInfo);
            // The frames are cloned in source order, so the frame at index i in the copy pairs
            // with the frame at index i in the source.
            newNode.CloneDisableFrames(this, copyInfo);
            newNode.IsConditionalDisableStructure = IsConditionalDisableStructure;

            if (DefaultFrame != null)
            {
                // The default frame is mapped by index rather than by reference, because the
                // source frame belongs to the source structure and the setter rejects frames from
                // another structure.
                newNode.DefaultFrame = newNode.Frames[DefaultFrame.FrameIndex];
            }
            if (ActiveFrame != null)
            {
                // The active frame is also mapped by index. The setter would reject the original
                // frame because its diagram's parent is a different node.
                newNode.ActiveFrame = newNode.Frames[ActiveFrame.FrameIndex];
            }

            return newNode;
        }

        /// <summary>
        /// Clone our DisableFrames into another DisableStructure, relying on the CopyNodeInto method of
        /// the frames to correctly hook up subdiagram clones and numbering.
        /// </summary>
        /// <param name="structureToCopy">structure to copy</param>
        /// <param name="copyInfo">copy information</param>
        private void CloneDisableFrames(DisableStructure structureToCopy, NodeCopyInfo copyInfo)
        {
            for (int i = 0; i < structureToCopy.Frames.Count; i++)
            {
                var newFrame = structureToCopy.Frames[i].CopyNodeInto(this, copyInfo);
                // Insert at i behaves like Add here because the list starts empty and i grows by
                // one each pass.
                _frames.Insert(i, newFrame);
            }
        }

        /// <summary>
        /// Name of the DefaultFrame property.
        /// </summary>
        public string DefaultFrameName
        {
            get { return _defaultFrameName; }
        }

        /// <summary>
        /// Name of the ActiveFrame property.
        /// </summary>
        public string ActiveFrameName
        {
            get { return _activeFrameName; }
        }

        /// <summary>
        /// Get or set the default DisableFrame. This is non-default if it is null.
        /// </summary>
        public DisableFrame DefaultFrame
        {
            get { return _defaultFrame; }
            set
            {
                // Null is allowed and means no default frame. Only non-null frames are checked for
                // ownership.
                if (value != null)
                {
                    Verifier.Verify(value, value.Diagram.ParentNode == this, ExceptionGenerator.ArgumentMessage, "value", "The DisableFrame is not in this disable structure.");
                }
                _defaultFrame = value;
                NotifyPropertyChange(DefaultFrameName);
            }
        }

        /// <summary>
        /// Get or set the active DisableFrame
        /// </summary>
        public DisableFrame ActiveFrame
        {
            get { return _activeFrame; }
            set
            {
                // Unlike DefaultFrame, the active frame can never be cleared back to null through
                // this setter.
                Verifier.VerifyArgumentIsNotNull(value, "value");
                Verifier.Verify(value, value.Diagram.ParentNode == this, ExceptionGenerator.ArgumentMessage, "value", "The DisableFrame is not in this disable structure.");
                _activeFrame = value;
                NotifyPropertyChange(ActiveFrameName);
            }
        }

        /// <summary>
        /// Get a collection of DisableFrames in this DisableStructure
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<DisableFrame> Frames
        {
            get
            {
                return _frames.AsReadOnly();
            }
        }

        /// <summary>
        /// Gets a collection of DisableConditions in this DisableStructure.
        /// </summary>
        public System.Collections.ObjectModel.ReadOnlyCollection<DisableCondition> DisableConditions
        {
            get
            {
                // This builds a new snapshot list on every call, so later frame or condition
                // changes are not reflected in a list already returned.
                return Frames.Select(f => f.DisableCondition).ToList().AsReadOnly();
            }
        }

        /// <summary>
        /// Gets or sets whether this DisableStructure is a ConditionalDisableStructure.
        /// </summary>
        public bool IsConditionalDisableStructure { get; internal set; }

        /// <summary>
        /// Accept a NodeVisitor for implementing the visitor pattern.
        /// </summary>
        /// <param name="visitor">Visitor to accept.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitDisableStructure(this);
        }

        /// <summary>
        /// Accept an asynchronous NodeVisitor for implementing the visitor pattern.
        /// </summary>
        /// <param name="visitor">Visitor to accept.</param>
        public override Task AcceptVisitorAsync(INodeVisitor visitor)
        {
            return visitor.VisitDisableStructureAsync(this);
        }

        /// <summary>
        /// Creates a new disable structure with the given number of frames. The first frame uses the
        /// diagram created by the base creation routine, the others are created below.
        /// </summary>
        /// <param name="parentDiagram">Diagram that will hold this DisableStructure.</param>
        /// <param name="numberDiagrams">The number of frames in this DisableStructure.</param>
        /// <param name="isConditionalDisableStructure">Indicates whether this Structure will be a Conditional Disable Structure.</param>
        /// <returns>A disable structure with the requested frames and associated diagrams</returns>
        public static DisableStructure Create(Diagram parentDiagram, int numberDiagrams, bool isConditionalDisableStructure)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // At least one frame is required because frame 0 reuses the diagram that the base
            // structure already created.
            Verifier.Verify(numberDiagrams, numberDiagrams >= 1, ExceptionGenerator.ArgumentMessage, "numberDiagrams", "Invalid number of diagrams specified for creation.");
            DisableStructure disableStructure = new DisableStructure(parentDiagram, isConditionalDisableStructure);
            // The first frame gets a condition built with true, and every later frame gets one
            // built with false through CreateFrame(). For example, Create(d, 3, ...) gives frames
            // whose conditions are built with true, false and false.
            var defaultCondition = new DisableCondition(true);
            // Frame 0 wraps the existing Diagrams[0] instead of creating a new diagram, which
            // keeps frame and diagram indices aligned.
            disableStructure.CreateFrameFor(disableStructure.Diagrams[0], defaultCondition);
            for (int i = 0; i < numberDiagrams - 1; ++i)
            {
                disableStructure.CreateFrame();
            }
            return disableStructure;
        }

        /// <summary>
        /// Creates a new disable structure which will initially contain 2 frames,because one frame is created
        /// implicitly by the base creation routine, and the other is created below.
        /// </summary>
        /// <param name="parentDiagram">Diagram that will hold this DisableStructure.</param>
        /// <param name="isConditionalDisableStructure">Indicates whether this Structure will be a Conditional Disable Structure.</param>
        /// <returns>A disable structure with two frames and associated diagrams</returns>
        public static DisableStructure Create(Diagram parentDiagram, bool isConditionalDisableStructure)
        {
            // The default is two frames: the one over the base diagram plus one more.
            int defaultNumberDiagrams = 2;
            return Create(parentDiagram, defaultNumberDiagrams, isConditionalDisableStructure);
        }

        private void CreateFrameFor(Diagram diagram, DisableCondition condition)
        {
            var newFrame = new DisableFrame(this, condition, diagram);
            _frames.Add(newFrame);
            NotifyPropertyChange("DisableFrame");
        }

        /// <summary>
        /// Creates a new frame in the disable structure.
        /// </summary>
        /// <returns>a new disable frame</returns>
        public DisableFrame CreateFrame()
        {
            return CreateFrame(new DisableCondition(false));
        }

        /// <summary>
        /// Creates a new frame in the disable structure with the specified condition
        /// </summary>
        /// <param name="condition">the condition for this frame</param>
        /// <returns>a new disable frame</returns>
        public DisableFrame CreateFrame(DisableCondition condition)
        {
            Verifier.VerifyArgumentIsNotNull(condition, "condition");

            // A new diagram is created for each frame, so frames and Diagrams grow together and
            // stay aligned by position.
            Diagram newDiagram = CreateDiagram();
            DisableFrame newFrame = new DisableFrame(this, condition, newDiagram);
            _frames.Add(newFrame);
            NotifyPropertyChange("DisableFrame");
            return newFrame;
        }

        /// <summary>
        /// Method to remove a frame at a specified index value.
        /// </summary>
        /// <param name="frameIndex"></param>
        internal void RemoveFrame(int frameIndex)
        {
            Verifier.Verify(frameIndex, frameIndex >= 0 && (frameIndex < Frames.Count), ExceptionGenerator.ArgumentOutOfRange, "frameIndex");
            // The default and active references are cleared before removal so that they cannot
            // point at a frame that is no longer in the structure.
            if (DefaultFrame != null && DefaultFrame.FrameIndex == frameIndex)
            {
                DefaultFrame = null;
            }
            if (ActiveFrame != null && ActiveFrame.FrameIndex == frameIndex)
            {
                _activeFrame = null;
                NotifyPropertyChange(ActiveFrameName);
            }
            // The frame and its diagram are removed at the same index to keep the positional
            // correspondence.
            _frames.RemoveAt(frameIndex);
            RemoveDiagram(frameIndex);
            NotifyPropertyChange("DisableFrame");
        }

        private DisableFrame ModifyFrameCondition(int frameIndex, DisableCondition newCondition)
        {
            Verifier.Verify(frameIndex, frameIndex >= 0 && (frameIndex < Frames.Count), ExceptionGenerator.ArgumentOutOfRange, "frameIndex");
            Verifier.VerifyArgumentIsNotNull(newCondition, "newCondition");
            Frames[frameIndex].DisableCondition = newCondition;
            return Frames[frameIndex];
        }

        /// <summary>
        /// Determine whether a node is functionally equivalent to this one.
        /// </summary>
        /// <param name="compareAgainst">Node to compare against.</param>
        /// <returns>True if the nodes are functionally equivalent.</returns>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // The base equivalence check passed, so the cast assumes compareAgainst is also a
            // DisableStructure.
            var other = (DisableStructure)compareAgainst;

            if (Frames.Count != other.Frames.Count)
            {
                return false;
            }

            // The default and active frames are compared by their conditions, not by index or
            // identity.
            if (DefaultFrame != null && other.DefaultFrame != null)
            {
                if (!DefaultFrame.DisableCondition.Equals(other.DefaultFrame.DisableCondition))
                {
                    return false;
                }
            }
            else if ((DefaultFrame == null) ^ (other.DefaultFrame == null))
            {
                return false;
            }

            if (ActiveFrame != null && other.ActiveFrame != null)
            {
                if (!ActiveFrame.DisableCondition.Equals(other.ActiveFrame.DisableCondition))
                {
                    return false;
                }
            }
            else if ((ActiveFrame == null) ^ (other.ActiveFrame == null))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Updates the ActiveFrame
        /// </summary>
        public void UpdateActiveFrame()
        {
            // The diagnostic out values are discarded here. Only the side effect on ActiveFrame is
            // wanted.
            bool identicalExpression;
            bool multipleTrueConditions;
            bool missingActiveFrameAndNoDefault;
            bool invalidCondition;
            DisableFrame defaultFrame;
            UpdateActiveFrameCore(out identicalExpression, out multipleTrueConditions, out missingActiveFrameAndNoDefault, out invalidCondition, out defaultFrame);
        }

        /// <summary>
        /// Updates the ActiveFrame of a DisableStructure and identifies DfirMessages in the process.
        /// </summary>
        public IEnumerable<DfirMessage> UpdateActiveFrameAndIdentifyDfirMessages()
        {
            bool identicalExpression;
            bool multipleTrueConditions;
            bool missingActiveFrameAndNoDefault;
            bool invalidCondition;
            DisableFrame defaultFrame;
            UpdateActiveFrameCore(out identicalExpression, out multipleTrueConditions, out missingActiveFrameAndNoDefault, out invalidCondition, out defaultFrame);

            var messages = new List<DfirMessage>();

            if (multipleTrueConditions)
            {
                messages.Add(StructureSpecificUserMessages.DisableMultipleTrueConditions);
            }
            if (missingActiveFrameAndNoDefault)
            {
                messages.Add(IsConditionalDisableStructure ?
                    StructureSpecificUserMessages.DisableMissingActiveFrameAndNoDefault :
                    StructureSpecificUserMessages.DisableMissingActiveFrame);
            }
            if (identicalExpression)
            {
                messages.Add(StructureSpecificUserMessages.DisableIdenticalExpression);
            }
            if (invalidCondition)
            {
                messages.Add(StructureSpecificUserMessages.DisableInvalidExpression);
            }
            // A conditional structure with no default frame is always reported, even when some
            // condition evaluates true.
            if (defaultFrame == null && IsConditionalDisableStructure)
            {
                messages.Add(StructureSpecificUserMessages.ConditionalDisableNoDefault);
            }

            return messages;
        }

        private void UpdateActiveFrameCore(
            out bool identicalExpression,
            out bool multipleTrueConditions,
            out bool missingActiveFrameAndNoDefault,
            out bool invalidCondition,
            out DisableFrame defaultFrame)
        {
            var frames = Frames;
            defaultFrame = DefaultFrame;

            DisableFrame newActiveFrame;

            var buildSpec = DfirRoot.BuildSpec;
            // Without a build spec, conditions are evaluated against an empty table created by
            // SymbolTable.Create.
            var symbols = buildSpec != null ?
                new SymbolTable(buildSpec.CompilerSymbols.GetConditionalDisableSymbols()) :
                SymbolTable.Create();

            CheckDisableFrames(frames, defaultFrame, symbols, out missingActiveFrameAndNoDefault, out multipleTrueConditions, out identicalExpression, out invalidCondition, out newActiveFrame);

            // The first true frame wins. Otherwise the default frame is used. If neither exists,
            // ActiveFrame keeps its previous value.
            if (newActiveFrame != null)
            {
                ActiveFrame = newActiveFrame;
            }
            else if (defaultFrame != null)
            {
                ActiveFrame = defaultFrame;
            }
        }

        private static void CheckDisableFrames(
            IList<DisableFrame> frames,
            DisableFrame defaultFrame,
            SymbolTable symbols,
            out bool missingActiveFrameAndNoDefault,
            out bool multipleTrueConditions,
            out bool identicalExpression,
            out bool hasInvalidConditionForNonDefaultFrame,
            out DisableFrame activeFrame)
        {
            missingActiveFrameAndNoDefault = false;
            multipleTrueConditions = false;
            identicalExpression = false;
            activeFrame = null;
            hasInvalidConditionForNonDefaultFrame = false;
            // Conditions are evaluated in frame order, so "first true" means the lowest frame
            // index.
            var conditions = frames.Select(f => f.DisableCondition).ToList();

            for (int i = 0, count = conditions.Count; i < count; i++)
            {
                var condition = conditions[i];
                // Evaluation updates the condition's state in place, which the checks on the
                // following lines then read.
                condition.EvaluateConditionUsingCompilerSymbols(symbols);
                // An invalid condition on the default frame is not reported. That frame can still
                // become active if its condition also evaluates true.
                if (!condition.IsValidCondition && frames[i] != defaultFrame)
                {
                    hasInvalidConditionForNonDefaultFrame = true;
                }
                else if (condition.EvaluatesToTrue)
                {
                    if (activeFrame == null)
                    {
                        activeFrame = frames[i];
                    }
                    else
                    {
                        // Later true frames only set the flag. The first true frame stays the
                        // active one.
                        multipleTrueConditions = true;
                    }
                }
            }

            // A missing active frame is only reported when there is also no default frame to fall
            // back on.
            missingActiveFrameAndNoDefault = (activeFrame == null) && (defaultFrame == null);
        }
    }
}
