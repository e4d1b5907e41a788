/*
 * Literal behavior for variant constants, saved as a VariantBehavior element in the MocCommon
 * namespace and built by the XML parser factory Create. It exposes the SizeToContent,
 * ShowInnerType and ShowData flags as static PropertySymbols with the boolean serializer and
 * shared defaults. Each setter acts only on a real change and enlists the old value and a
 * field-writing lambda with the transaction recruiter.
 */
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    public class VariantBehavior : LiteralBehavior, IVariantBehavior
    {
        /// <summary>
        /// Protected so that instances come from Create, which runs Initialize straight after
        /// construction.
        /// </summary>
        protected VariantBehavior()
        {
        }

        /// <summary>
        /// The symbol and the field initializer share SizeToContentDefaultValue, so the registered
        /// default (true) matches the initial value.
        /// </summary>
        public static readonly PropertySymbol SizeToContentSymbol = Element.ExposeStaticProperty<VariantBehavior>(
            "SizeToContent",
            obj => obj.SizeToContent,
            (obj, value) => obj.SizeToContent = (bool)value,
            PropertySerializers.BooleanSerializer,
            SizeToContentDefaultValue);

        private bool _sizeToContent = SizeToContentDefaultValue;
        private const bool SizeToContentDefaultValue = true;

        public bool SizeToContent
        {
            get { return _sizeToContent; }
            set
            {
                if (_sizeToContent != value)
                {
                    var oldValue = _sizeToContent;
                    _sizeToContent = value;
                    // The field is set before enlisting. The restore lambda writes the field
                    // directly rather than calling this setter, so restoring a value does not
                    // enlist again.
                    TransactionRecruiter.EnlistPropertyItem(
                        this, "SizeToContent", oldValue, value, (v, _) => _sizeToContent = v, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// ShowInnerType defaults to false, while the other two flags default to true.
        /// </summary>
        public static readonly PropertySymbol ShowInnerTypeSymbol = Element.ExposeStaticProperty<VariantBehavior>(
            "ShowInnerType",
            obj => obj.ShowInnerType,
            (obj, value) => obj.ShowInnerType = (bool)value,
            PropertySerializers.BooleanSerializer,
            ShowInnerTypeDefaultValue);

        public bool ShowInnerType
        {
            get { return _showInnerType; }
            set
            {
                if (_showInnerType != value)
                {
                    var oldValue = _showInnerType;
                    _showInnerType = value;
                    // Works the same way as SizeToContent: the enlisted lambda writes
                    // _showInnerType directly.
                    TransactionRecruiter.EnlistPropertyItem(
                        this, "ShowInnerType", oldValue, value, (v, _) => _showInnerType = v, TransactionHints.Visual);
                }
            }
        }

        public static readonly PropertySymbol ShowDataSymbol = Element.ExposeStaticProperty<VariantBehavior>(
            "ShowData",
            obj => obj.ShowData,
            (obj, value) => obj.ShowData = (bool)value,
            PropertySerializers.BooleanSerializer,
            ShowDataDefaultValue);

        private bool _showData = ShowDataDefaultValue;
        private const bool ShowDataDefaultValue = true;

        public bool ShowData
        {
            get { return _showData; }
            set
            {
                if (_showData != value)
                {
                    var oldValue = _showData;
                    _showData = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this, "ShowData", oldValue, value, (v, _) => _showData = v, TransactionHints.Visual);
                }
            }
        }

        /// <summary>
        /// Value used to determine what Data value should be used with constructor literal behavior
        /// </summary>
        public override bool ShouldSetDataFromDataType
        {
            // Variants always take their Data from the data type when built by the constructor
            // literal behavior.
            get { return true; }
        }

        /// <summary>
        /// Its initializer uses a constant, so the field can sit after the property that reads it.
        /// </summary>
        private bool _showInnerType = ShowInnerTypeDefaultValue;

        private const bool ShowInnerTypeDefaultValue = false;

        public override XName XmlElementName
        {
            // Must match the name and namespace given to XmlParserFactoryMethod on Create so that
            // a saved element is parsed back into this type.
            get { return XName.Get(ElementName, "http://www.ni.com/MocCommon"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/MocCommon")]
        public static VariantBehavior Create(IElementCreateInfo elementCreateInfo)
        {
            var variantBehavior = new VariantBehavior();
            variantBehavior.Initialize(elementCreateInfo);
            return variantBehavior;
        }

        private const string ElementName = "VariantBehavior";

        public override string Facade
        {
            get { return "Variant"; }
        }

        public override SMSize MinimumSize
        {
            // The smallest size allowed is 40 wide and 15 high.
            get { return new SMSize(40, 15); }
        }
    }
}
