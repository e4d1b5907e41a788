/*
 * Holds one persisted string value for a user-defined refnum argument, read from and written to
 * XML under the UdrArgumentValue element name. The value setter records each real change with the
 * transaction system, and Create is the parser's entry point that builds and initializes an
 * instance.
 */
namespace NationalInstruments.VI.SourceModel
{
    using System.Xml.Linq;
    using NationalInstruments.DynamicProperties;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SourceModel.Persistence;

    /// <summary>
    /// Element for a user-defined refnum argument value.
    /// </summary>
    public class UdrArgumentValue : UdrContent
    {
        private const string ElementName = "UdrArgumentValue";

        public static readonly PropertySymbol ValuePropertySymbol = Element.ExposeStaticProperty<UdrArgumentValue>(
            nameof(Value),
            obj => obj.Value,
            (obj, value) => obj.Value = (string)value,
            PropertySerializers.StringSerializer,
            string.Empty);

        private string? _value;

        /// <summary>
        /// Gets or sets the value property of the element.
        /// </summary>
        public string? Value
        {
            get => _value;
            set
            {
                // Assigning the same string again, or null over null, records nothing; the
                // comparison is by string value.
                if (_value != value)
                {
                    // The callback writes the field, not the property, so applying it does not
                    // pass through the setter and enlist another item.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(Value), _value, value, (v, _) => _value = v);
                    _value = value;
                }
            }
        }

        /// <summary>
        /// The attribute ties the UdrArgumentValue element in the parsable namespace to this
        /// factory, which constructs the element and then initializes it from the create info.
        /// </summary>
        [XmlParserFactoryMethod("UdrArgumentValue", VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static UdrArgumentValue Create(IElementCreateInfo elementCreateInfo)
        {
            var udrArgumentValue = new UdrArgumentValue();
            udrArgumentValue.Initialize(elementCreateInfo);
            return udrArgumentValue;
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);
    }
}
