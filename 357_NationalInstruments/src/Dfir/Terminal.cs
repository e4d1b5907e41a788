using System;
using System.Diagnostics;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents one DFIR Terminal. A terminal has a direction (In, Out, or InOut), a type, and possibly
    /// a connection to another terminal.
    /// </summary>
    [DebuggerDisplay("Terminal: ID={UniqueId}, Direction={Direction}, DataType={DataType}, IsConnected={IsConnected}, Usage={Usage}, ParentNode={ParentNode}")]
    public sealed class Terminal : DfirElement
    {
        /// <summary>
        /// The predicates are cached in static fields so callers filtering terminal lists reuse one
        /// delegate each and no lambda is allocated per call.
        /// </summary>
        private static readonly System.Func<Terminal, bool> _isInputPredicate = t => t.IsInput;
        private static readonly System.Func<Terminal, bool> _isOutputPredicate = t => t.IsOutput;
        private static readonly System.Func<Terminal, bool> _isBidirectionalPredicate = t => t.IsBidirectional;
        private static readonly System.Func<Terminal, bool> _isConnectedPredicate = t => t.IsConnected;
        private static readonly System.Func<Terminal, bool> _isConnectedInputPredicate = t => t.IsConnectedInput;
        private static readonly System.Func<Terminal, bool> _isConnectedOutputPredicate = t => t.IsConnectedOutput;

        /// <summary>
        /// Null means no identifier was set; the Identifier getter then builds a default from
        /// SourceIdForDebugging.
        /// </summary>
        private string _identifier;
        private DataTypes.ValriTor _dataType;

        /// <summary>
        /// Constructor for Terminal.
        /// </summary>
        /// <param name="parentNode">Specifies Node which contains Terminal.</param>
        /// <param name="index">Specifies index of Terminal.</param>
        /// <param name="direction">Specifies Direction of Terminal.</param>
        /// <param name="dataType">Specifies data type of Terminal.</param>
        /// <param name="identifier">Specifies identifier of Terminal.</param>
        internal Terminal(Node parentNode, int index, Dfir.Direction direction, DataTypes.ValriTor dataType, string identifier)
            : this(parentNode, index, direction, Dfir.TerminalUsage.NotItem, dataType, identifier)
        {
        }

        /// <summary>
        /// Constructor for Terminal.
        /// </summary>
        /// <param name="parentNode">Specifies Node which contains Terminal.</param>
        /// <param name="index">Specifies index of Terminal.</param>
        /// <param name="direction">Specifies Direction of Terminal.</param>
        /// <param name="usage">Specifies usage of Terminal.</param>
        /// <param name="dataType">Specifies data type of Terminal.</param>
        /// <param name="identifier">Specifies identifier of Terminal.</param>
        private Terminal(Node parentNode, int index, Dfir.Direction direction, Dfir.TerminalUsage usage, DataTypes.ValriTor dataType, string identifier)
        {
            // A terminal with no parent node is rejected, because DfirRoot, ParentDiagram and
            // notifications all go through ParentNode.
            Verifier.VerifyArgumentIsNotNull(parentNode, nameof(parentNode));
            // Index must be zero or more; it is the position in the parent's terminal array and is
            // used by RemoveFromNode.
            Verifier.Verify(index, index >= 0, ExceptionGenerator.ArgumentOutOfRange, nameof(index));

            this.Index = index;
            this.ParentNode = parentNode;
            Direction = direction;
            // The constructor sets the type without raising a property change, since the parent
            // should not be notified about a terminal that is still being built.
            SetDataTypeWithoutNotification(dataType);
            Usage = usage;
            Identifier = identifier;
            // Source model ids are taken from the parent node, so SourceIdForDebugging, and with
            // it the default identifier, follows the node.
            this.SetSourceModelIds(parentNode);

            // Must be called from here to handle the case of RootStructure. Since it's construction we don't need to send a
            // notification so instead we call the method that ignores the notification.
            ParentChangedUpdateDfirRoot(ParentNode.DfirRoot);
        }

        /// <summary>
        /// The copy gets the same index, direction, usage, type and identifier, but it is never
        /// connected. The private constructor also gives it a fresh UniqueId from the new parent's
        /// root.
        /// </summary>
        internal Terminal(Node parentNode, Terminal copy)
            : this(parentNode, copy.Index, copy.Direction, copy.Usage, copy.DataType, copy.Identifier)
        {
        }

        /// <summary>
        /// Removes this terminal from its containing node and disconnects it.
        /// </summary>
        /// <remarks>Does not recalculate terminal indexes or remove attributes.</remarks>
        internal void RemoveFromNode()
        {
            // Disconnect runs first so the peer terminal does not keep a link to a terminal that
            // is no longer on a node.
            Disconnect();

            // NOTE: We intentionally *do not* update indexes of following terminals, or remove the attributes for this terminal and following terminals.
            // This is left to the caller.
            ParentNode.RemoveTerminalAtIndex(Index);
        }

        #region Public APIs

        /// <summary> Gets the DFIR root of this DfirElement. </summary>
        public override DfirRoot DfirRoot
        {
            // The root always comes from the parent node, so it follows when the node moves to
            // another root.
            get { return ParentNode.DfirRoot; }
        }

        /// <summary>
        /// Gets or sets the name of the Terminal (long form).
        /// This is used for diagnostic purposes.
        /// </summary>
        /// <remarks> If none is set, a default identifier will be automatically assigned that will uniquely identify the terminal from a diagnostic standpoint on this node. </remarks>
        public string Identifier
        {
            // The default identifier is computed on each read and never stored, so it follows
            // later changes to SourceIdForDebugging. With no source id it is the empty string.
            get { return _identifier ?? GetDefaultTerminalIdentifier(); }
            set { _identifier = value; }
        }

        /// <summary>
        /// Gets or sets the data type of the Terminal.
        /// </summary>
        public DataTypes.ValriTor DataType
        {
            get { return _dataType; }
            set
            {
                // A notification is raised only when the type really changes. Writing back the
                // same type does not notify.
                if (SetDataTypeWithoutNotification(value))
                {
                    NotifyPropertyChange(nameof(DataType));
                }
            }
        }

        /// <summary>
        /// Gets or sets the usage of the Terminal.
        /// </summary>
        public Dfir.TerminalUsage Usage { get; set; }

        /// <summary>
        /// Gets or sets the direction of the Terminal. For example Input, Output,
        /// or Bidirectional.
        /// </summary>
        public Dfir.Direction Direction { get; set; }

        /// <summary>
        /// Gets the terminal this one is connected to, or null if not connected.
        /// </summary>
        public Terminal ConnectedTerminal { get; private set; }

        /// <summary>
        /// Gets the index of the Terminal from its parent's terminal array.
        /// </summary>
        public int Index { get; internal set; }

        /// <summary>Gets the terminal's name, as its node names the terminal at its index.</summary>
        public string Name => ParentNode.GetTerminalNameByIndex(Index);

        /// <summary>
        /// Gets the First DFIR structure or Diagram that contains the Terminal.
        /// </summary>
        public Diagram ParentDiagram
        {
            get
            {
                // A border node belongs to two diagrams, inside and outside the structure. The
                // diagram is chosen through the structure or diagram associated with this
                // particular terminal.
                if (ParentNode is BorderNode borderNode)
                {
                    Node associatedStructureOrDiagram = borderNode.GetAssociatedStructureOrDiagram(this);

                    // In rare cases (e.g. bugs in our software) we can get a lost terminal that doesn't have an associated structure or diagram.
                    // Return null in this case.
                    if (associatedStructureOrDiagram == null)
                    {
                        return null;
                    }

                    // When the association is a structure node rather than a diagram, the answer
                    // is the diagram containing that structure.
                    return associatedStructureOrDiagram as Diagram ?? associatedStructureOrDiagram.ParentDiagram;
                }

                return ParentNode.ParentDiagram;
            }
        }

        /// <summary>
        /// Gets the node that contains this terminal. (I.e. if this terminal is a For Node's N Terminal, this
        /// property would return the For Node)
        /// </summary>
        public Node ParentNode { get; private set; }

        /// <summary>
        /// Gets the unique ID of the Terminal.
        /// </summary>
        public int UniqueId { get; internal set; }

        /// <summary>
        /// Gets whether the Terminal direction is Input.
        /// </summary>
        public bool IsInput
        {
            get
            {
                return this.Direction == Dfir.Direction.Input;
            }
        }

        /// <summary>
        /// Gets whether the Terminal direction is Output.
        /// </summary>
        public bool IsOutput
        {
            get
            {
                return this.Direction == Dfir.Direction.Output;
            }
        }

        /// <summary>
        /// Gets whether the Terminal's direction is bidirectional.
        /// </summary>
        public bool IsBidirectional
        {
            get
            {
                return this.Direction == Dfir.Direction.Bidirectional;
            }
        }

        /// <summary>
        /// Determines whether the terminal is connected to another terminal.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return ConnectedTerminal != null;
            }
        }

        /// <summary>
        /// Convenience property to check if a terminal is not only connected but an input.
        /// </summary>
        public bool IsConnectedInput
        {
            get
            {
                return this.IsConnected && this.IsInput;
            }
        }

        /// <summary>
        /// Convenience property to check if a terminal is not only connected but an output
        /// </summary>
        public bool IsConnectedOutput
        {
            get
            {
                return this.IsConnected && this.IsOutput;
            }
        }

        /// <summary>
        /// Predicate that returns whether a terminal is an input.
        /// </summary>
        public static System.Func<Terminal, bool> IsInputPredicate
        {
            get
            {
                return _isInputPredicate;
            }
        }

        /// <summary>
        /// Predicate that returns whether a terminal is an output.
        /// </summary>
        public static System.Func<Terminal, bool> IsOutputPredicate
        {
            get
            {
                return _isOutputPredicate;
            }
        }

        /// <summary>
        /// Predicate that returns whether a terminal is bidirectional.
        /// </summary>
        public static System.Func<Terminal, bool> IsBidirectionalPredicate
        {
            get
            {
                return _isBidirectionalPredicate;
            }
        }

        /// <summary>
        /// Predicate that returns whether a terminal is connected.
        /// </summary>
        public static System.Func<Terminal, bool> IsConnectedPredicate
        {
            get
            {
                return _isConnectedPredicate;
            }
        }

        /// <summary>
        /// Predicate that returns whether a terminal is connected and an input.
        /// </summary>
        public static System.Func<Terminal, bool> IsConnectedInputPredicate
        {
            get
            {
                return _isConnectedInputPredicate;
            }
        }

        /// <summary>
        /// Predicate that returns whether a terminal is connected and an output.
        /// </summary>
        public static System.Func<Terminal, bool> IsConnectedOutputPredicate
        {
            get
            {
                return _isConnectedOutputPredicate;
            }
        }

        /// <summary>
        /// The unconstrained AttributeManager class provides its clients with the ability to store arbitrary data in each Node. Clients can
        /// define how the data is stored by using the AttributeToken constructor. Once tokens are created, clients can use SetAttribute with a DfirNode
        /// to store data, and GetAttribute with that same DfirNode to retrieve it.
        /// </summary>
        /// <typeparam Name="T">The AttributeContainer used to performing gets and sets with the corresponding AttributeToken.</typeparam>
        /// <param Name="token">Specifies a token that is being used to attach data to Nodes</param>
        /// <returns>The data corrosponding to the given token that is currently attached to this node, or the default value if nothing is attached.</returns>
        public T GetAttribute<T>(AttributeToken<T> token) where T : new()
        {
            return token.GetAttribute(this);
        }

        /// <summary>
        /// The unconstrained AttributeManager class provides its clients with the ability to store arbitrary data in each Node. Clients can
        /// define how the data is stored by using the AttributeToken constructor. Once tokens are created, clients can use SetAttribute with a DfirNode
        /// to store data, and GetAttribute with that same DfirNode to retrieve it.
        /// </summary>
        /// <typeparam Name="T">The AttributeContainer used to performing gets and sets with the corresponding AttributeToken.</typeparam>
        /// <param Name="token">Specifies a token that is being used to attach data to Nodes.</param>
        /// <returns>The data corresponding to the given token that is currently attached to this node, or the default value if nothing is attached.</returns>
        public T GetAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            return token.GetAttribute(this);
        }

        /// <summary>
        /// Queries whether an attribute token has any storage attached to this DFIR object.
        /// AttributeManager operations that consume CPU and memory resources will not be performed if check is false.
        /// </summary>
        /// <param name="token">Specifies token query storage for.</param>
        /// <returns>A boolean indicating whether storage is attached to this DFIR object for the given token.</returns>
        public bool HasAttributeStorage(BaseAttributeTokenCore token)
        {
            return token.HasAttributeStorage(this);
        }

         /// <summary>
        /// The unconstrained AttributeManager class provides its clients the ability to store arbitrary data in each Node. Clients can
        /// define how the data is stored by using the AttributeToken constructor. Once tokens are created, clients can use SetAttribute with a Node
        /// to store data, and GetAttribute with that same Node to retrieve it.
        /// </summary>
        /// <typeparam Name="T">The data type of the Attribute being accessed.</typeparam>
        /// <param Name="token">Specifies the token that is being used to attach data to Nodes.</param>
        /// <param Name="value">Specifies the data to attach.</param>
        public void SetAttribute<T>(AttributeToken<T> token, T value) where T : new()
        {
            token.SetAttribute(this, value);
        }

        /// <summary>
        /// The unconstrained AttributeManager class provides its clients with the ability to store arbitrary data in each Node. Clients can
        /// define how the data is stored by using the AttributeToken constructor. Once tokens are created, clients can use SetAttribute with a DfirNode
        /// to store data, and GetAttribute with that same DfirNode to retrieve it.
        /// </summary>
        /// <typeparam Name="T">The AttributeContainer used to perform sets with the corresponding AttributeToken.</typeparam>
        /// <param Name="token">Specifies the token that is being used to attach data to Nodes.</param>
        /// <param Name="value">Specifies the data to attach.</param>
        public void SetAttribute<T>(SparseAttributeToken<T> token, T value) where T : new()
        {
            token.SetAttribute(this, value);
        }


        /// <summary>
        /// Clears the data corresponding to the given token that is currently attached to this node, if any. Future calls to GetAttribute with
        /// the same token and this node will return the default value.
        /// </summary>
        /// <typeparam Name="T">The type of Attribute being accessed.</typeparam>
        /// <param Name="token">Specifies a token that is being used to attach data to the node.</param>
        public void ClearAttribute<T>(AttributeToken<T> token) where T : new()
        {
            token.ClearAttribute(this);
        }

        /// <summary>
        /// Clears the data corresponding to the given token that is currently attached to this node, if any. Future calls to GetAttribute with
        /// the same token and this node will return the default value.
        /// </summary>
        /// <typeparam Name="T">The type of Attribute being accessed.</typeparam>
        /// <param Name="token">Specifies a token that is being used to attach data to the node.</param>
        public void ClearAttribute<T>(SparseAttributeToken<T> token) where T : new()
        {
            token.ClearAttribute(this);
        }

        /// <summary> Connect this terminal to the specified terminal. </summary>
        /// <param name="terminal">Terminal to connect this terminal to.</param>
        public void ConnectTo(Terminal terminal)
        {
            // This is checked first because the wire and diagram checks below read
            // terminal.ParentNode.
            Verifier.VerifyArgumentIsNotNull(terminal, nameof(terminal));
            var left = this.ParentNode;
            var right = terminal.ParentNode;

            // Help the developer by checking that exactly one of the terminals is owned by a wire
            Verifier.Verify(
                terminal,
                !(left is Wire) ^ !(right is Wire),
                ExceptionGenerator.ArgumentMessage,
                nameof(terminal),
                "Exactly one of the terminals must be owned by a Wire.");

            // Help the developer by checking that the terminals are lexically on the same diagram
            Verifier.Verify(
                terminal,
                ReferenceEquals(ParentDiagram, terminal.ParentDiagram),
                ExceptionGenerator.ArgumentMessage,
                nameof(terminal),
                "Both of the terminals must be on the same diagram.");

            ConnectToAndNotify(terminal);
        }

        /// <summary>
        /// If this terminal is connected, returns that wire. Otherwise returns null.
        /// </summary>
        public Wire GetWireIfConnected()
        {
            if (ConnectedTerminal != null)
            {
                // One side of a connection is always a Wire (ConnectTo enforces this). If this
                // terminal's own parent is not the wire, the peer's parent must be, so the cast is
                // expected to succeed.
                return (ParentNode as Wire) ?? (Wire)ConnectedTerminal.ParentNode;
            }

            return null;
        }

        /// <summary>
        /// Disconnects the terminal from whatever it's connected to.
        /// </summary>
        public void Disconnect()
        {
            if (IsConnected)
            {
                // The peer's back link is cleared first, while ConnectedTerminal still refers to
                // the peer. Swapping these two lines would lose the reference and leave a dangling
                // link on the peer.
                ConnectedTerminal.ConnectedTerminal = null;
                ConnectedTerminal = null;
            }
        }

        #endregion

        #region Internals

        /// <summary>
        /// The change notification goes to whichever side is the input, so it fires on the sink's
        /// parent node: this one when it is an input, otherwise the peer.
        /// </summary>
        internal void ConnectToAndNotify(Terminal terminal)
        {
            ConnectToInternal(terminal);
            if (IsInput)
            {
                NotifyPropertyChange(nameof(ConnectedTerminal));
            }
            else
            {
                terminal.NotifyPropertyChange(nameof(ConnectedTerminal));
            }
        }

        /// <summary>
        /// Connecting to the terminal it is already linked to does nothing. Otherwise both
        /// terminals drop any old links first, so the link stays symmetric and each end has at most
        /// one peer.
        /// </summary>
        internal void ConnectToInternal(Terminal terminal)
        {
            if (!ReferenceEquals(ConnectedTerminal, terminal))
            {
                Disconnect();
                terminal.Disconnect();
                ConnectedTerminal = terminal;
                terminal.ConnectedTerminal = this;
            }
        }

        /// <summary>
        /// Given two terminals, swap the one that is the proper source. So if you've got two input parameters it will swap the inputParameterTerminal and the outputParameterTerminal so that the one with a proper output is in the outputParamTerminal argument. 
        /// </summary>
        /// <param name="sourceTerminal">parameter that may be swapped to the proper source location</param>
        /// <param name="sinkTerminal">parameter that may be swapped to the proper output location</param>
        /// <returns>Returns whether a swap occurred</returns>
        public static bool SwapSourceFirst(ref Terminal sourceTerminal, ref Terminal sinkTerminal)
        {
            // Help the developer by checking that the terminals are not the same terminal
            Verifier.Verify(
                sinkTerminal,
                !ReferenceEquals(sourceTerminal, sinkTerminal),
                ExceptionGenerator.ArgumentMessage,
                nameof(sinkTerminal),
                "You cannot wire a terminal to itself. Source and sink must be distinct terminals.");

            //Now figure out which is the source terminal
            var swapOutputToSource = false;
            // Output, Bidirectional and any other direction leave the order as given. Only an
            // Input source, or an Unset/Unknown source facing an Output, is swapped.
            switch (sourceTerminal.Direction)
            {
                case Dfir.Direction.Input:
                {
                    // The sinkTerminal better not also be an input
                    Verifier.Verify(
                        sinkTerminal,
                        sinkTerminal.IsOutput,
                        ExceptionGenerator.ArgumentMessage,
                        nameof(sinkTerminal),
                        "Trying to wire two input terminals or two output terminals.");
                    // An Input source paired with an Output sink is reversed, so after the swap
                    // sourceTerminal is the Output.
                    swapOutputToSource = true;
                    break;
                }

                case Dfir.Direction.Unknown:
                {
                    // With an undetermined source direction, the pair is swapped only if the sink
                    // is definitely an Output. Otherwise the order is kept.
                    if (sinkTerminal.IsOutput)
                    {
                        swapOutputToSource = true;
                    }

                    break;
                }
            }

            if (swapOutputToSource)
            {
                Terminal tempTerminal = sourceTerminal;
                sourceTerminal = sinkTerminal;
                sinkTerminal = tempTerminal;
            }

            return swapOutputToSource;
        }

        private bool SetDataTypeWithoutNotification(DataTypes.ValriTor value)
        {
            // An unset type is rejected both at construction and on every assignment through
            // DataType.
            DataTypes.ValriTorVerifier.VerifyTypeArgumentIsNotUnset(value, nameof(value));

            // We should not set the data type if this operation means nothing should change,
            // since AbstractNodeContentItem.WriteValue is keyed to data type change notifications to update the wired control inside the node
            if (_dataType != value)
            {
                this._dataType = value;

                return true;
            }

            return false;
        }

        internal void NotifyPropertyChange(string propertyChanged)
        {
            ParentNode.NotifyPropertyChange(propertyChanged);
        }

        /// <summary>
        /// This runs when the terminal moves to a new root. The UniqueId must be refreshed before
        /// any attributes are transferred, because attribute storage is keyed to the terminal's id.
        /// </summary>
        internal void ParentChangedUpdateDfirRoot(DfirRoot newDfirRoot)
        {
            // Update the UniqueId before transferring attributes!
            if (newDfirRoot != null)
            {
                // Each root hands out its own ids, so a terminal moved between roots always
                // receives a new id.
                UniqueId = newDfirRoot.GetNextTerminalUniqueId();
            }
            else
            {
                // this makes it easy to find bugs with attribute storage for stale/outdated terminals. If the terminal
                // has no dfir root, then it is obsolete and, thus, it's UniqueId is set to -1.
                UniqueId = -1;
            }
        }

        #endregion

        #region Helper Methods

        private string GetDefaultTerminalIdentifier()
        {
            if (!SourceIdForDebugging.IsEmpty)
            {
                // For example, a source id that prints as "42" gives the identifier "terminal42".
                return "terminal" + SourceIdForDebugging;
            }
            return String.Empty;
        }

        /// <summary>
        /// Usage, identifier and connection are ignored. Type modifiers are also ignored when types
        /// are compared.
        /// </summary>
        internal bool IsFunctionallyEquivalentTo(Terminal other)
        {
            return Direction == other.Direction &&
               DataType.EqualsWithoutModifiers(other.DataType);
        }

        #endregion
    }
}
