using NationalInstruments.CommonModel;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The usage of a terminal (written new: the create-constant commands and the batch rules read it; plug-in nodes
    /// take it from their terminal infos).
    /// </summary>
    public abstract partial class Terminal
    {
        private TerminalUsage _usage = TerminalUsage.Optional;

        /// <summary>Gets whether the terminal must be wired (its <see cref="Usage"/> is <see cref="TerminalUsage.Required"/>).</summary>
        public bool Required => Usage == TerminalUsage.Required;

        /// <summary>Gets or sets how the terminal is used by its node (<see cref="TerminalUsage.Optional"/> until it is set);
        /// a change is recorded in the transaction as the other terminal properties are.</summary>
        public TerminalUsage Usage
        {
            get
            {
                return _usage;
            }

            set
            {
                if (_usage != value)
                {
                    var oldValue = _usage;
                    _usage = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Usage), oldValue, value, (v, _) => _usage = v);
                }
            }
        }
    }
}
