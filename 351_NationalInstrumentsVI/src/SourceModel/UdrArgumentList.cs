namespace NationalInstruments.VI.SourceModel
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Element for the argument list of a user-defined refnum.
    /// </summary>
    public class UdrArgumentList : UdrContent
    {
        private const string ElementName = "UdrArgumentList";

        public static readonly PropertySymbol IsBatchArgumentListPropertySymbol = Element.ExposeStaticProperty<UdrArgumentList>(
            nameof(IsBatchArgumentList),
            obj => obj.IsBatchArgumentList,
            (obj, value) => obj.IsBatchArgumentList = (bool)value,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Null until Initialize runs, so Components and Arguments must not be read before the
        /// element is initialized.
        /// </summary>
        private OwnerComponentCollection? _components;

        private bool _isBatchArgumentList;

        /// <summary>
        /// Gets or sets whether this is a batch argument list.
        /// </summary>
        public bool IsBatchArgumentList
        {
            get => _isBatchArgumentList;
            set
            {
                if (_isBatchArgumentList != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsBatchArgumentList), _isBatchArgumentList, value, (v, _) => _isBatchArgumentList = v);
                    _isBatchArgumentList = value;
                }
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Gets the argument elements in this list.
        /// </summary>
        public IEnumerable<UdrArgument> Arguments
        {
            get
            {
                // Filters Components to arguments only; any other component types in the list are
                // skipped.
                return Components.OfType<UdrArgument>();
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<Element>? Components => _components;

        /// <summary>
        /// Creates a user-defined refnum argument list.
        /// </summary>
        [XmlParserFactoryMethod("UdrArgumentList", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrArgumentList Create(IElementCreateInfo elementCreateInfo)
        {
            var udrArguments = new UdrArgumentList();
            udrArguments.Initialize(elementCreateInfo);
            return udrArguments;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // Created after base initialization so that the collection is owned by an initialized
            // element.
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Add an argument element to this list.
        /// </summary>
        /// <param name="argument">UdrArgument to add.</param>
        public void AddArgument(UdrArgument argument)
        {
            // Goes through AddComponent so the argument becomes owned by this list;
            // UdrArgument.OwningArgumentList casts Owner back to this type.
            AddComponent(argument);
        }
    }
}
