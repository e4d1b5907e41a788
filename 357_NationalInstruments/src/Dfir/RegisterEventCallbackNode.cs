using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;
using NationalInstruments.Compiler;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// A ChunkedRegisterEventCallbackNode.
    /// </summary>
    /// <image src="NationalInstruments.Dfir/ChunkedRegisterEventCallbackNode.bmp"/>
    public sealed class RegisterEventCallbackNode : Node
    {
        /// <summary>
        /// Layout: reference in, error in, reference out, error out, then three inputs per chunk.
        /// </summary>
        private const int NumberOfFixedTerminals = 4;
        private const int NumberOfFixedInputTerminals = 2;
        private const int NumberOfTerminalsPerChunk = 3;

        private RegisterEventCallbackNode(Diagram parent, int numberOfChunks)
            : base(parent)
        {
            // At least one chunk is required; zero or negative throws.
            Verifier.Verify(numberOfChunks, numberOfChunks > 0, ExceptionGenerator.ArgumentOutOfRange, nameof(numberOfChunks));

            // Creation order fixes indices 0 to 3 used by the terminal properties below.
            this.CreateTerminal(NationalInstruments.Dfir.Direction.Input, DfirTypes.EventCallbackReference);
            this.CreateTerminal(NationalInstruments.Dfir.Direction.Input, SolvaNia.Error);
            this.CreateTerminal(NationalInstruments.Dfir.Direction.Output, DfirTypes.EventCallbackReference);
            this.CreateTerminal(NationalInstruments.Dfir.Direction.Output, SolvaNia.Error);

            for (int i = 0; i < numberOfChunks; i++)
            {
                AddChunk();
            }

            // Starts empty even though chunks exist; callers must add one entry per chunk before
            // the chunk getters index it.
            RegisterEventCallbackChunkInfoList = new List<RegisterEventCallbackChunkInfo>();
        }

        private RegisterEventCallbackNode(Diagram newParentDiagram, RegisterEventCallbackNode nodeToCopy,
                                          NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            ParametersProvider = nodeToCopy.ParametersProvider;
            // Copies the list so the clone and the original can change their entries separately;
            // the entries themselves are shared.
            RegisterEventCallbackChunkInfoList =
                new List<RegisterEventCallbackChunkInfo>(nodeToCopy.RegisterEventCallbackChunkInfoList);
        }

        /// <summary>
        /// Creates a new instance of the Chunked Register Event Callback in the specifed parent.
        /// </summary>
        /// <param name="parentDiagram">The parent diagram.</param>
        /// <param name="numberOfChunks">The number of chunks.</param>
        /// <param name="parametersProvider">The provider for node specific parameters of this node.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="parentDiagram"/> is null.</exception>
        /// <returns>A new node.</returns>
        public static RegisterEventCallbackNode Create(Diagram parentDiagram, int numberOfChunks, IRegisterEventCallbackNodeCallbackVIParametersProvider parametersProvider)
        {
            // Only the diagram is checked; a null parameters provider is accepted.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, nameof(parentDiagram));

            var result = new RegisterEventCallbackNode(parentDiagram, numberOfChunks);
            result.ParametersProvider = parametersProvider;
            return result;
        }

        /// <summary>
        /// A list of information corresponding to each chunk of the node.
        /// </summary>
        public ICollection<RegisterEventCallbackChunkInfo> RegisterEventCallbackChunkInfoList { get; }

        /// <summary>
        /// Gets the selected event associated with the index of the chunk.
        /// </summary>
        /// <param name="chunkIndex">The index of the chunk</param>
        /// <returns>The selected event.</returns>
        public ValriTor GetSelectedEvent(int chunkIndex)
        {
            // The range check uses the terminal-derived chunk count, so the chunk info list must
            // be at least that long or ElementAt throws.
            Verifier.Verify(chunkIndex, chunkIndex >= 0 && chunkIndex < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunkIndex));

            return RegisterEventCallbackChunkInfoList.ElementAt(chunkIndex).SelectedEvent;
        }

        /// <summary>
        /// Gets whether the panel is locked until the handler of the chunk finishes.
        /// </summary>
        /// <param name="chunkIndex">The index of the chunk.</param>
        /// <returns>Whether the panel is locked until the handler finishes.</returns>
        public bool GetLockPanelUntilHandlerFinish(int chunkIndex)
        {
            Verifier.Verify(chunkIndex, chunkIndex >= 0 && chunkIndex < NumberOfChunks, ExceptionGenerator.ArgumentOutOfRange, nameof(chunkIndex));

            return RegisterEventCallbackChunkInfoList.ElementAt(chunkIndex).LockPanelUntilHandlerFinish;
        }

        #region Terminals

        /// <summary>
        /// Gets the terminal for the event source reference.
        /// </summary>
        public Terminal ReferenceInTerminal
        {
            get { return this.Terminals[0]; }
        }

        /// <summary>
        /// Gets the terminal for the passthrough reference.
        /// </summary>
        public Terminal ReferenceOutTerminal
        {
            get { return this.Terminals[2]; }
        }

        /// <summary>
        /// Gets the terminal for the error wire.
        /// </summary>
        public Terminal ErrorInTerminal
        {
            get { return this.Terminals[1]; }
        }

        /// <summary>
        /// Gets the terminal for the passthrough error.
        /// </summary>
        public Terminal ErrorOutTerminal
        {
            get { return this.Terminals[3]; }
        }

        /// <summary>
        /// Gets all of the fixed terminals on this node.
        /// </summary>
        public IEnumerable<Terminal> FixedTerminals
        {
            // The first four terminals are always the fixed ones, because the constructor creates
            // them before any chunk.
            get { return this.Terminals.Take(NumberOfFixedTerminals); }
        }

        /// <summary>
        /// Gets all of the variable/growable terminals on this node.
        /// </summary>
        public IEnumerable<Terminal> GrowableTerminals
        {
            get { return this.Terminals.Skip(NumberOfFixedTerminals); }
        }

        /// <summary>
        /// Gets the event source terminal on a specific chunk
        /// </summary>
        /// <image src="NationalInstruments.Dfir/ChunkedRegisterEventCallbackNode.event_source_reference_in_url_in.png"/>
        /// <image src="NationalInstruments.Dfir/ChunkedRegisterEventCallbackNode.event_source_reference_in_ocurrence_in.png"/>
        public Terminal GetEventSourceTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));

            // Indexes inputs only, past the two fixed inputs; e.g. chunk 1 is input 2 + 3 = 5. An
            // out-of-range chunk throws from ElementAt.
            return this.Terminals.Where(t => t.IsInput).ElementAt(NumberOfFixedInputTerminals + chunk*NumberOfTerminalsPerChunk);
        }

        /// <summary>
        /// Gets the vi reference terminal on a specific chunk
        /// </summary>
        /// <image src="NationalInstruments.Dfir/ChunkedRegisterEventCallbackNode.vi_ref_in_url_in.png"/>
        /// <image src="NationalInstruments.Dfir/ChunkedRegisterEventCallbackNode.vi_ref_in_ocurrence_in.png"/>
        public Terminal GetVIReferenceTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));

            // Second input of the chunk; e.g. chunk 1 is input 6.
            return this.Terminals.Where(t => t.IsInput).ElementAt(NumberOfFixedInputTerminals + 1 + chunk*NumberOfTerminalsPerChunk);
        }

        /// <summary>
        /// Gets the terminal for the variadic user parameter on a specific chunk
        /// </summary>
        /// <image src="NationalInstruments.Dfir/ChunkedRegisterEventCallbackNode.user_parameter_in_url_in.png"/>
        /// <image src="NationalInstruments.Dfir/ChunkedRegisterEventCallbackNode.user_parameter_in_ocurrence_in.png"/>
        public Terminal GetUserParameterTerminal(int chunk)
        {
            Verifier.Verify(chunk, chunk >= 0, ExceptionGenerator.ArgumentOutOfRange, nameof(chunk));

            // Third input of the chunk; e.g. chunk 1 is input 7.
            return this.Terminals.Where(t => t.IsInput).ElementAt(NumberOfFixedInputTerminals + 2 + chunk*NumberOfTerminalsPerChunk);
        }
        #endregion

        #region RuntimeBehavior

        /// <summary>
        /// Gets the runtime behavior of this node.
        /// </summary>
        /// <returns>The runtime behavior flags.</returns>
        /// <remarks>Scheduling relies on this method to determine if a node is "dead-code" or not.</remarks>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // Side effects keep scheduling from dropping the node as dead code even when its
                // outputs are unwired.
                return RuntimeBehaviorFlags.CausesRuntimeSideEffects | RuntimeBehaviorFlags.ReliesOnRuntimeState;
            }
        }
        #endregion

        #region Cloning

        /// <summary>
        /// Create a copy of this Node in the specified parent diagram.
        /// </summary>
        /// <param name="newParentNode">The new node that will be the parent of the copied node.</param>
        /// <param name="copyInfo">Additional copy information, such as <see cref="NodeCopyInfo.DiagramCopyInfo"/>.</param>
        /// <returns>A node created by copying the current node.</returns> 
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new RegisterEventCallbackNode((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region Visitors

        /// <summary>
        /// Accepts the visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitRegisterEventCallbackNode(this);
        }

        #endregion

        #region ChunkedNode methods

        /// <summary>
        /// Gets the number of chunks.
        /// </summary>
        public int NumberOfChunks
        {
            // Derived from input count; e.g. 8 inputs gives (8 - 2) / 3 = 2 chunks. Adding inputs
            // outside AddChunk would skew it.
            get { return ((Terminals.Count(x => x.IsInput) - NumberOfFixedInputTerminals) / NumberOfTerminalsPerChunk); }
        }

        /// <summary>
        /// Gets or sets the provider for node specific parameters of this node. 
        /// </summary>
        public IRegisterEventCallbackNodeCallbackVIParametersProvider ParametersProvider { get; private set; }

        /// <summary>
        /// Adds an additional input terminal chunk.
        /// </summary>
        public void AddChunk()
        {
            // Three inputs per chunk in this order: event source, VI reference, user parameter;
            // the chunk getters rely on this order.
            this.CreateTerminal(NationalInstruments.Dfir.Direction.Input, SolvaNia.Void);
            this.CreateTerminal(NationalInstruments.Dfir.Direction.Input, DfirTypes.VIReference);
            this.CreateTerminal(NationalInstruments.Dfir.Direction.Input, SolvaNia.Variant);

            // Does not add a chunk info entry; the list must be kept in step separately.
            NotifyPropertyChange(nameof(NumberOfChunks));
        }
        #endregion
    }

    /// <summary>
    /// Information corresponding to each chunk of the RegisterEventCallbackNode
    /// </summary>
    public sealed class RegisterEventCallbackChunkInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RegisterEventCallbackChunkInfo"/> class.
        /// </summary>
        /// <param name="selectedEvent">The selected event.</param>
        /// <param name="lockPanelUntilHandlerFinish">Whether the panel should be locked until the handler finishes executing.</param>
        public RegisterEventCallbackChunkInfo(ValriTor selectedEvent, bool lockPanelUntilHandlerFinish)
        {
            SelectedEvent = selectedEvent;
            LockPanelUntilHandlerFinish = lockPanelUntilHandlerFinish;
        }

        /// <summary>
        /// The selected event type.
        /// </summary>
        public ValriTor SelectedEvent { get; set; }

        /// <summary>
        /// Whether the panel should be locked while the event handler executes.
        /// </summary>
        public bool LockPanelUntilHandlerFinish { get; set; }
    }
}
