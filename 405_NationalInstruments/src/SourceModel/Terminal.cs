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

        /// <summary>Gets the documentation of the terminal, from its owner's resources.</summary>
        public override IDocumentation Documentation => StaticDocumentation.RetrieveForTerminal(Owner, this);
    }
}
