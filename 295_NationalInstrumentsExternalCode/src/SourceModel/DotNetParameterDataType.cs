/*
 * Wraps a single ValriTor as a parameter data type and returns it as both the method-call and the
 * diagram parameter type. It also exposes the value through a property symbol for serialization
 * and through the data-type owner get and set pair. Changes made through the ParameterType setter
 * are enlisted in the current transaction. The XML element name and namespace used for persistence
 * match the parser factory attribute on the first Create.
 */
using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    internal class DotNetParameterDataType : ParameterDataType, IDataTypeReferenceOwner
    {
        public static readonly PropertySymbol ParameterTypeSymbol = ExposeStaticProperty(
            "ParameterType",
            (DotNetParameterDataType obj) => obj.ParameterType,
            (obj, value) => obj.ParameterType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer, ValriTor.Unset);

        private const string ElementName = "DotNetParameterType";

        private ValriTor _parameterType;

        public ValriTor ParameterType
        {
            get
            {
                return _parameterType;
            }
            set
            {
                // Setting an equal value returns early, so no transaction item is recorded.
                if (!_parameterType.Equals(value))
                {
                    var oldType = _parameterType;
                    _parameterType = value;
                    // The field is assigned before enlisting. The undo callback writes the field
                    // directly rather than going through the setter, so restoring a value does not
                    // enlist a new item.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "ParameterType",
                        oldType,
                        value,
                        (ValriTor v, TransactionItemCallbackReason _) => _parameterType = v,
                        TransactionHints.Semantic);
                }
            }
        }

        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://schemas.vendor.example/LabVIEW.NativeBackEndCompiler"); }
        }

        [XmlParserFactoryMethod(ElementName, "http://schemas.vendor.example/LabVIEW.NativeBackEndCompiler")]
        public static DotNetParameterDataType Create(IElementCreateInfo info)
        {
            var result = new DotNetParameterDataType();
            result.Initialize(info);
            return result;
        }

        public static DotNetParameterDataType Create(IElementCreateInfo info, ValriTor dataType)
        {
            var result = new DotNetParameterDataType();
            result.Initialize(info);
            // Writes the field directly, bypassing the setter, so no transaction item is recorded
            // for the initial type.
            result._parameterType = dataType;
            return result;
        }

        public override ValriTor MethodCallParameterType()
        {
            return _parameterType;
        }

        public override ValriTor DiagramParameterType()
        {
            return _parameterType;
        }

        /// <summary>
        /// The symbol is ignored because this element owns only one type, so any symbol sets
        /// ParameterType through the transacted setter.
        /// </summary>
        public virtual void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            ParameterType = dataType;
        }

        public virtual ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return ParameterType;
        }

    }
}
