using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element that is content of a definition, with an identifier that is unique within its model: the identifier
    /// is handed out when the content joins a model without one (or to the content that held the one it joins with), and
    /// the content is found by it there.
    /// </summary>
    public abstract partial class Content : Element
    {
        /// <summary>
        /// The symbol of <see cref="Identifier"/> (named "Id"), through which the property lists of a content reach its
        /// identifier; the generic generator doesn't write it, since a content's own properties may take the name.
        /// </summary>
        public static readonly PropertySymbol IdentifierPropertySymbol = ExposeStaticProperty<Content>(
            "Id", content => content.Identifier, (content, value) => content.Identifier = (ContentId)value, Persistence.PropertySerializers.IdentifierSerializer,
            default(ContentId), PropertySymbolAttributes.DoNotPersist);

        private ContentId _identifier;

        /// <summary>
        /// Gets or sets the identifier of the content.
        /// </summary>
        public ContentId Identifier
        {
            get
            {
                return _identifier;
            }

            set
            {
                if (_identifier != value)
                {
                    var dictionary = Rooted ? TransactionRecruiter.IdentifierDictionary : null;
                    dictionary?.Unregister(this);
                    var oldValue = _identifier;
                    _identifier = value;
                    dictionary?.Register(this);
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Identifier), oldValue, value, (v, _) => _identifier = v);
                }
            }
        }

        /// <inheritdoc />
        private protected override void OnAttachingToTree(IElementServices services)
        {
            var dictionary = TransactionRecruiter.IdentifierDictionary;
            if (_identifier.IsDefault())
            {
                _identifier = dictionary.CreateUniqueIdentifier();
            }
            else if (!(TransactionRecruiter is NullRecruiter) && dictionary.GetOther(this) is Content holder)
            {
                // The joining content takes its identifier (one read from a file, or one given in another identifier
                // space, as an embedded definition's made outside the model), and the content that held it a new one.
                holder.Identifier = dictionary.CreateUniqueIdentifier();
            }
            dictionary.Register(this);
        }

        /// <inheritdoc />
        private protected override void OnDetachingFromTree(IElementServices services)
        {
            TransactionRecruiter.IdentifierDictionary.Unregister(this);
            TransactionRecruiter.IdentifierDictionary.ContentRemoved(this);
        }
    }
}
