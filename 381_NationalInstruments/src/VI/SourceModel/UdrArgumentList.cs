using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Wrapper for all User-Defined Refnum arguments.
    /// </summary>
    public class UdrArgumentList : UdrContent
    {
        /// <summary>
        /// The XName to serialize.
        /// </summary>
        private const string ElementName = "UdrArgumentList";

        /// <summary>
        /// Owns all User-Defined Refnum arguments.
        /// </summary>
        private OwnerComponentCollection _components;

        /// <summary>
        /// Indicates whether this is a batch argument list.
        /// A batch argument list has child arguments that are only batchable, while
        /// a non-batch argument list has arguments that have a single BatchType option.
        /// </summary>
        private bool _isBatchArgumentList;

        /// <summary>
        /// Gets or sets whether this is a batch argument list.
        /// A batch argument list has child arguments that are only batchable, while
        /// a non-batch argument list has arguments that have a single BatchType option.
        /// </summary>
        public bool IsBatchArgumentList
        {
            get => _isBatchArgumentList;
            set
            {
                // Equal values return early so that no undo entry is recorded for a change that
                // does nothing.
                if (_isBatchArgumentList == value)
                {
                    return;
                }

                // The old and new values go to the transaction first, and the lambda is what undo
                // and redo call to put a value back; it writes the field directly so the property
                // setter does not enlist a second item.
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(IsBatchArgumentList),
                    _isBatchArgumentList,
                    value,
                    (v,reason) => _isBatchArgumentList = v,
                    TransactionHints.Semantic);
                // The field is set only after enlisting, so the transaction has captured the
                // previous value before it is overwritten.
                _isBatchArgumentList = value;
            }
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Gets all User-Defined Refnum arguments.
        /// </summary>
        public IEnumerable<UdrArgument> Arguments => Components.OfType<UdrArgument>();

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _components;

        /// <summary>
        /// Factory method that creates a <see cref="UdrArgumentList"/> from an <see cref="IElementCreateInfo" />.
        /// </summary>
        /// <param name="elementCreateInfo">Wrapper for element initialization information.</param>
        /// <returns>A new <see cref="UdrArgumentList"/> instance.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public new static UdrArgumentList Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction and Init are split so the XML parser can build an instance and then run
            // the base initialization before the component collection exists.
            var instance = new UdrArgumentList();
            instance.Init(elementCreateInfo);
            return instance;
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            // The collection is created after base.Init, so Components is null until Init has run;
            // any access before that will fail.
            _components = new OwnerComponentCollection(this);
        }

        /// <summary>
        /// Adds a User-Defined Refnum argument.
        /// </summary>
        /// <param name="argument">The argument to add.</param>
        public void AddArgument(UdrArgument argument)
        {
            // Going through AddComponent lets the base class handle ownership of the argument;
            // Arguments then sees it only when it is a UdrArgument.
            AddComponent(argument);
        }

        /// <summary>
        /// Property symbol for the <see cref="IsBatchArgumentList" /> property.
        /// </summary>
        public static readonly PropertySymbol IsBatchArgumentListPropertySymbol = Element.ExposeStaticProperty<UdrArgumentList>(
            nameof(IsBatchArgumentList),
            dialog => dialog.IsBatchArgumentList,
            (dialog, value) => dialog.IsBatchArgumentList = (bool) value,
            PropertySerializers.BooleanSerializer,
            false);
    }
}
