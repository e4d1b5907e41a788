namespace NationalInstruments.SourceModel
{
    // Written new: the facade of a wireable (a node or a docked constant), the name of the UI form it takes (a literal's "Enum", "Array",
    // "DockedConstantFacade", ...); the view model providers choose its view model by it, and the model's
    // subclasses override it to derive it from their components.
    public abstract partial class Wireable
    {
        private string _facade;

        /// <summary>
        /// Gets or sets the facade; null when it has none. Setting it is recorded in the open transaction.
        /// </summary>
        public virtual string Facade
        {
            get
            {
                return _facade;
            }

            set
            {
                if (_facade != value)
                {
                    var oldValue = _facade;
                    _facade = value;
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Facade), oldValue, value, (v, _) => _facade = v);
                }
            }
        }
    }
}
