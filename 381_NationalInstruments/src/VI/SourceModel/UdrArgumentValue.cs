/*
 * Defines a model element that holds one string Value and is saved as an XML element named
 * UdrArgumentValue in the LabVIEW.VI namespace; the XML parser builds it through Create, and the
 * property symbol routes reads and writes of Value through the transactional setter.
 */
using System.ComponentModel.Composition;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;
using NationalInstruments.DataTypes;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a single argument in the argument list for a call node.
    /// </summary>
    public class UdrArgumentValue : UdrContent
    {
        #region Constructors

        public UdrArgumentValue()
        { }

        /// <summary>
        /// The parser finds this factory by the same element name and namespace that XmlElementName
        /// reports, so saved elements load back here.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        static public UdrArgumentValue Create(IElementCreateInfo elementCreateInfo)
        {
            var argument = new UdrArgumentValue();
            argument.Init(elementCreateInfo);
            return argument;
        }
        #endregion

        #region Property Definitions
        /// <summary>
        /// The serializer and getter/setter lambdas let the property system read and write Value by
        /// symbol, with string.Empty as the default.
        /// </summary>
        public static readonly PropertySymbol ValuePropertySymbol =
           Element.ExposeStaticProperty<UdrArgumentValue>(
               nameof(Value),
               property => property.Value,
               (obj, val) => obj.Value = (string)val,
               PropertySerializers.StringSerializer,
               string.Empty);

        #endregion

        #region Properties    
        string _value;

        public string Value
        {
            get { return _value; }
            set
            {
                // Equal values return early, so setting the same string adds no transaction item.
                if (_value != value)
                {
                    // The old and new values and the field-writing lambda go to the transaction
                    // before the field changes, so the old value is captured first.
                    TransactionRecruiter.EnlistPropertyItem<string>(
                        this,
                        nameof(Value),
                        _value,
                        value,
                        (v, _) => _value = v,
                        //The check of SetImplied() is removed, because this property should be serialized even when 
                        //its value is equal to the default value (namely string.Empty). 
                        TransactionHints.Semantic);
                    _value = value;
                }
            }
        }

        #endregion

        #region Element Name Constants

        private const string ElementName = "UdrArgumentValue";
        #endregion

        #region IUdrElement Overrides
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion
    }
}
