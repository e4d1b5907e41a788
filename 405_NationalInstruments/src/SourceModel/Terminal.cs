namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// A terminal of an element: its identifier among its owner's terminals, and its documentation.
    /// </summary>
    public abstract class Terminal : Content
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
                _connectedTerminal?.SetConnectedTerminal(null);
                value?._connectedTerminal?.SetConnectedTerminal(null);
                SetConnectedTerminal(value);
                value?.SetConnectedTerminal(this);
            }
        }

        /// <summary>Gets whether the terminal is connected.</summary>
        public bool Connected => _connectedTerminal != null;

        private void SetConnectedTerminal(Terminal terminal)
        {
            var oldValue = _connectedTerminal;
            _connectedTerminal = terminal;
            TransactionRecruiter.EnlistPropertyItem(this, nameof(ConnectedTerminal), oldValue, terminal, (v, _) => _connectedTerminal = v);
        }

        /// <summary>Gets the documentation of the terminal, from its owner's resources.</summary>
        public override IDocumentation Documentation => StaticDocumentation.RetrieveForTerminal(Owner, this);
    }
}
