using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// An element that is content of a definition, with an identifier that is unique within its model: the identifier
    /// is handed out when the content joins a model without one (or with one the model gives another content), and the
    /// content is found by it there.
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
            // A content made in another identifier space (an embedded definition's) whose identifier the tree already
            // gives another content takes a new one, as a content without one does; one a parse read keeps its file's.
            var dictionary = TransactionRecruiter.IdentifierDictionary;
            if (_identifier.IsDefault() || (dictionary.HoldsOther(this) && Persistence.ParsedElementServices.Of(this) == null))
            {
                _identifier = dictionary.CreateUniqueIdentifier();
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
