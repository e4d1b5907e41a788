using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>The content's symbols that its subclasses name (written new).</summary>
    public abstract partial class Content
    {
        /// <summary>
        /// The symbol of a wireable's <see cref="Wireable.Facade"/> (named "Facade"; written when set; other contents have
        /// none, so it is never written for them). 309's literals
        /// keep it out of their files (they derive it from their components), 212's comparison reads it.
        /// </summary>
        public static readonly PropertySymbol FacadePropertySymbol = ExposeStaticProperty<Content>(
            nameof(Wireable.Facade),
            content => (content as Wireable)?.Facade,
            (content, value) =>
            {
                if (content is Wireable wireable)
                {
                    wireable.Facade = (string)value;
                }
            },
            Persistence.PropertySerializers.StringSerializer,
            null);
    }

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
