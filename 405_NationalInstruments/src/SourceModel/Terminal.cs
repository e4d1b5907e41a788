using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A terminal of an element: its identifier among its owner's terminals, and its documentation.
    /// </summary>
    public abstract partial class Terminal : Content
    {
        private string _terminalIdentifier = string.Empty;

        /// <summary>
        /// Gets or sets the identifier of the terminal among its owner's terminals.
        /// </summary>
        public string TerminalIdentifier
        {
            get
            {
                return _terminalIdentifier;
            }

            set
            {
                var newValue = value ?? string.Empty;
                if (_terminalIdentifier != newValue)
                {
                    var oldValue = _terminalIdentifier;
                    _terminalIdentifier = newValue;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(TerminalIdentifier), oldValue, newValue, (v, _) => _terminalIdentifier = v);
                }
            }
        }

        /// <summary>
        /// Gets the terminal's description: the name of the parameter or port it stands for, which is its identifier unless
        /// a kind of terminal says otherwise (351's and 238's method calls name their ports and documentation by it).
        /// </summary>
        public virtual string Description => TerminalIdentifier;

        /// <summary>
        /// Reports an error found on the terminal (351's method-call terminals report a malformed value read from a file so):
        /// the message is made on the terminal, names the element that found the problem, and goes where the terminal's
        /// messages go (<see cref="Element.ReportMessage(Message)"/>).
        /// </summary>
        /// <param name="category">The category of the error.</param>
        /// <param name="originatingSource">The element the error comes from, or null.</param>
        /// <param name="descriptor">What is reported.</param>
        /// <param name="arguments">The arguments of the descriptor's text.</param>
        /// <returns>The message.</returns>
        public Message ReportError(string category, Element originatingSource, MessageDescriptor descriptor, params string[] arguments)
        {
            var message = new Message(this, originatingSource, MessageSeverity.Error, category, descriptor, arguments);
            ReportMessage(message);
            return message;
        }

        private Terminal _connectedTerminal;

        /// <summary>
        /// Gets or sets the terminal this one is connected to (a wire's terminal and a node's terminal are connected to
        /// each other); setting it connects both ends and drops their former connections.
        /// </summary>
        public Terminal ConnectedTerminal
        {
            get
            {
                return _connectedTerminal;
            }

            set
            {
                if (_connectedTerminal == value)
                {
                    return;
                }
                if (value == null)
                {
                    ClearConnectedTerminal();
                    return;
                }
                _connectedTerminal?.SetConnectedTerminal(null);
                value._connectedTerminal?.SetConnectedTerminal(null);
                SetConnectedTerminal(value);
                value.SetConnectedTerminal(this);
            }
        }

        /// <summary>
        /// Breaks the connection between this terminal and the one it is connected to (setting
        /// <see cref="ConnectedTerminal"/> to null does it through here); a terminal of a kind whose disconnection
        /// needs more (a cable checked again) adds that.
        /// </summary>
        protected virtual void ClearConnectedTerminal()
        {
            _connectedTerminal?.SetConnectedTerminal(null);
            SetConnectedTerminal(null);
        }

        /// <summary>Gets whether the terminal is connected.</summary>
        public bool Connected => _connectedTerminal != null;

        private void SetConnectedTerminal(Terminal terminal)
        {
            var oldValue = _connectedTerminal;
            _connectedTerminal = terminal;
            TransactionRecruiter.EnlistPropertyItem(this, nameof(ConnectedTerminal), oldValue, terminal, (v, _) => _connectedTerminal = v);
        }

        private Direction _direction = Direction.Unknown;

        /// <summary>Gets or sets the direction data flows through the terminal (unknown until it is set).</summary>
        public virtual Direction Direction
        {
            get
            {
                return _direction;
            }

            set
            {
                if (_direction != value)
                {
                    var oldValue = _direction;
                    _direction = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Direction), oldValue, value, (v, _) => _direction = v);
                }
            }
        }

        private ValriTor _dataType;

        /// <summary>Gets or sets the data type of the terminal (<see cref="ValriTor.Unset"/> until it is set).</summary>
        public virtual ValriTor DataType
        {
            get
            {
                return _dataType;
            }

            set
            {
                if (_dataType != value)
                {
                    var oldValue = _dataType;
                    _dataType = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(DataType), oldValue, value, (v, _) => _dataType = v);
                }
            }
        }

        /// <summary>Gets the element the terminal belongs to (a wireable's terminal, or a wire's end).</summary>
        public Connectable Connectable => Owner as Connectable;

        /// <summary>Gets the wireable terminal (of a node or a constant) this terminal is connected to, or null: for a wire's
        /// end, its <see cref="WireTerminal.ConnectedWireableTerminal"/>.</summary>
        public WireableTerminal ConnectedWireableTerminal
            => this is WireTerminal wireTerminal ? wireTerminal.ConnectedWireableTerminal : ConnectedTerminal as WireableTerminal;

        /// <summary>Gets the direction opposite to a direction (input for output and back; the others stay).</summary>
        public static Direction GetOppositeDirection(Direction direction)
        {
            switch (direction)
            {
                case Direction.Input:
                    return Direction.Output;
                case Direction.Output:
                    return Direction.Input;
                default:
                    return direction;
            }
        }

        /// <summary>Gets the documentation of the terminal, from its owner's resources.</summary>
        public override IDocumentation Documentation => (Owner as Node)?.CreateDocumentationForTerminal(this) ?? StaticDocumentation.RetrieveForTerminal(Owner, this);
    }
}
