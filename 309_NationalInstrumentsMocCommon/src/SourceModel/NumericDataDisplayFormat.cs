using NationalInstruments.Controls;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <include file='Examples\NumericDataDisplayFormat.cs' path='Example/Member[@name="NumericDataDisplayFormatClass"]/*' />
    public class NumericDataDisplayFormat : DataDisplayFormat
    {
        private const string ElementName = "NumericDataDisplayFormat"; //$NON-NLS-1$

        /// <include file='Examples\NumericDataDisplayFormat.cs' path='Example/Member[@name="XmlElementName"]/*' />
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, XmlNamespaces.MocCommon); }
        }

        /// <summary>
        /// Factory method for element creation from XML and source text
        /// </summary>
        /// <param name="elementCreateInfo">The element create info.</param>
        /// <returns>A newly created numeric data display format.</returns>
        [XmlParserFactoryMethod(ElementName, XmlNamespaces.MocCommon)]
        public static NumericDataDisplayFormat Create(IElementCreateInfo elementCreateInfo)
        {
            // Parsing starts from decimal so an element whose XML omits RadixBase still has a
            // valid radix; Initialize then applies any stored value through the property symbol.
            var newElement = new NumericDataDisplayFormat(RadixBase.Decimal);
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        /// <summary>
        /// Factory method for element creation for NumericDataDisplayFormat.
        /// </summary>
        /// <param name="radixBase">The desired radix base.</param>
        /// <returns>The newly created NumericDataDisplayFormat.</returns>
        public static NumericDataDisplayFormat Create(RadixBase radixBase)
        {
            // Goes through the XML factory so a code-created format is initialized exactly as a
            // parsed one, then overrides the decimal default with the requested radix.
            var newElement = NumericDataDisplayFormat.Create(ElementCreateInfo.ForNew);
            newElement.RadixBase = radixBase;
            return newElement;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericDataDisplayFormat" /> class.
        /// </summary>
        /// <param name="radixBase">The desired radix base.</param>
        private NumericDataDisplayFormat(RadixBase radixBase)
        {
            RadixBase = radixBase;
        }

        /// <summary>
        /// Gets and sets the displayed radix.  Radix represents the means for number representation.
        /// </summary>
        /// <include file='Examples\NumericDataDisplayFormat.cs' path='Example/Member[@name="RadixBase"]/*' />
        public RadixBase RadixBase
        {
            get;
            // The setter is private; outside changes go through RadixBasePropertySymbol so they
            // run as property transactions.
            private set;
        }

        /// <summary>
        /// Check whether a radix can change for a specific data type.
        /// </summary>
        /// <param name="dataType">The data type to check the radix for.</param>
        /// <returns>True if the data type type support radix change in the front panel.</returns>
        public static bool CanChangeRadix(ValriTor dataType)
        {
            // Arrays are judged by their element type, so an array of integers allows a radix
            // change just as a single integer does.
            ValriTor nonArrayDataType = dataType.GetElementTypeIfArrayUsingEphemeral();
            // Only integers and fixed-point reals qualify; floating-point and non-numeric types
            // always return false.
            return nonArrayDataType.IsInteger() || nonArrayDataType.IsAnyRealFixedPoint();
        }

        /// <summary>
        /// Check if a ValriTor supporting this data display format.
        /// </summary>
        /// <param name="dataType">The ValriTor.</param>
        /// <returns>True if the ValriTor can support this data display format.</returns>
        public override bool SupportsDataType(ValriTor dataType)
        {
            return NumericDataDisplayFormat.CanChangeRadix(dataType);
        }

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return RadixBase.ToString();
        }

        /// <summary>
        /// Define RadixBase Property Symbol used for setting the value by property transaction.
        /// </summary>
        public static readonly PropertySymbol RadixBasePropertySymbol = Element.ExposeStaticProperty("RadixBase",
            (NumericDataDisplayFormat obj) => obj.RadixBase,
            (NumericDataDisplayFormat obj, object value) => obj.RadixBase = (RadixBase)value,
            PropertySerializers.CreateEnumSerializer<RadixBase>(),
            RadixBase.Decimal);
    }
}
