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

        /// <summary>Gets whether the terminal must stay shown (a kind of terminal whose decoration can't be cleared from
        /// its element says so; 267's text-code terminal variables); false by default.</summary>
        /// <returns>Whether it must stay shown.</returns>
        public virtual bool MustStayVisible()
        {
            return false;
        }
    }
}
