namespace NationalInstruments.SourceModel
{
    // Moved up from WireableTerminal (309's create-constants commands ask any terminal of a node whether it is shown).
    public abstract partial class Terminal
    {
        private bool _visible = true;

        /// <summary>Gets or sets whether the terminal is shown (and can be wired).</summary>
        public virtual bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                if (_visible != value)
                {
                    var oldValue = _visible;
                    _visible = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Visible), oldValue, value, (v, _) => _visible = v);
                }
            }
        }
    }
}
