/*
 * Holds the saved settings of one terminal: its id and name, the declared data type and the one
 * from the last execution, the override kind from the last execution, several flags, and a value
 * that is kept only for constant terminals. Each property is exposed through a static
 * PropertySymbol that pairs its getter and setter with a serializer and a default, so the element
 * persistence layer can read and write it. The XML parser builds instances through Create, which
 * runs the private defaults constructor before Init applies the loaded state. GenerateObjectName
 * builds a display name from a terminal's owner.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.Common;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.Xml.Linq;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.CommonModel;

namespace NationalInstruments.VI.FloatToFixed
{
   /// <summary>
   /// Acts as its own data type owner, so the persistence layer reads and replaces DataType through
   /// the IDataTypeReferenceOwner methods below.
   /// </summary>
   public class FloatToFixedTerminal : UserSetting, IDataTypeReferenceOwner, IQueryValueProperty
    {
        private const string ElementName = "FloatToFixedTerminal";

        /// <summary>
        /// Each symbol's last argument is the default the persistence layer uses for that property,
        /// and it matches what the private constructor assigns.
        /// </summary>
        public static readonly PropertySymbol TerminalIdPropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(TerminalId), obj => obj.TerminalId, (obj, value) => obj.TerminalId = (ContentId)value, PropertySerializers.IdentifierSerializer, ContentId.EmptyId);
        public static readonly PropertySymbol TerminalNamePropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(TerminalName), obj => obj.TerminalName, (obj, value) => obj.TerminalName = (string)value, PropertySerializers.StringSerializer, string.Empty);
        public static readonly PropertySymbol DataTypePropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(DataType), obj => obj.DataType, (obj, value) => obj.DataType = (ValriTor)value, PropertySerializers.DataTypeSerializer, ValriTor.Unset);
        /// <summary>
        /// Initialize never assigns this property, so a new instance holds the enum's default value
        /// until it is set or loaded.
        /// </summary>
        public static readonly PropertySymbol DataTypeOverrideKindPropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(DataTypeOverrideKindInLastExecution),
                                              obj => obj.DataTypeOverrideKindInLastExecution, (obj, value) => obj.DataTypeOverrideKindInLastExecution = (TypeOverrideKind)value,
                                              PropertySerializers.CreateEnumSerializer<TypeOverrideKind>(), TypeOverrideKind.None);
        public static readonly PropertySymbol IsConstantTerminalPropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(IsConstantTerminal), obj => obj.IsConstantTerminal, (obj, value) => obj.IsConstantTerminal = (bool)value, PropertySerializers.BooleanSerializer, false);
        public static readonly PropertySymbol IsComplexPropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(IsComplex), obj => obj.IsComplex, (obj, value) => obj.IsComplex = (bool)value, PropertySerializers.BooleanSerializer, false);
        /// <summary>
        /// Unlike the other symbols, Value uses the untyped overload with a null default and is
        /// marked Transient.
        /// </summary>
        public static readonly PropertySymbol ValuePropertySymbol = Element.ExposeStaticProperty(nameof(Value), (FloatToFixedTerminal obj) => obj.Value, (obj, value) => obj.Value = value, PropertySerializers.DataValueSerializer, null, PropertySymbolAttributes.Transient);
        public static readonly PropertySymbol ObjectNamePropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(ObjectName), obj => obj.ObjectName, (obj, value) => obj.ObjectName = (string)value, PropertySerializers.StringSerializer, string.Empty);
        public static readonly PropertySymbol DataTypeInLastExecutionPropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(DataTypeInLastExecution),  obj => obj.DataTypeInLastExecution,(obj, value) => obj.DataTypeInLastExecution = (ValriTor)value, PropertySerializers.DataTypeSerializer, ValriTor.Unset);
        public static readonly PropertySymbol IsGoldenPropertySymbol = Element.ExposeStaticProperty<FloatToFixedTerminal>(nameof(IsGolden), obj => obj.IsGolden, (obj, value) => obj.IsGolden = (bool)value, PropertySerializers.BooleanSerializer, false);

        /// <summary>
        /// The element name and namespace given here must match XmlElementName, or saved terminals
        /// would not map back to this factory.
        /// </summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FloatToFixedTerminal Create(IElementCreateInfo elementCreateInfo)
        {
            //Always call the default constructor, the default constructor calls "Initialize" to set properties
            var terminal = new FloatToFixedTerminal();
            // Init runs after the constructor has set the defaults, so the values from
            // elementCreateInfo replace them rather than being overwritten.
            terminal.Init(elementCreateInfo);
            return terminal;
        }

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        private FloatToFixedTerminal()
        {
            // Gives every property a neutral start for the parser path, with no owning element
            // passed to the base class.
            Initialize(ContentId.EmptyId, string.Empty, false, false, ValriTor.Unset, ValriTor.Unset, string.Empty, false, null);
        }

        private void Initialize(ContentId terminalId, string terminalName, bool isGolden, bool isComplex, ValriTor dataType, ValriTor dataTypeInLastExecution, string objectName, bool isConstantTerminal, object value)
        {
            TerminalId = terminalId;
            TerminalName = terminalName;
            IsGolden = isGolden;
            IsComplex = isComplex;
            DataType = dataType;
            DataTypeInLastExecution = dataTypeInLastExecution;
            ObjectName = objectName;
            IsConstantTerminal = isConstantTerminal;
            // Value is cleared first and copied only for constant terminals. For example,
            // isConstantTerminal false with value 5 leaves Value null.
            Value = null;
            if(isConstantTerminal)
                Value = value;
        }

        /// <summary>
        /// Builds a non-constant terminal by forwarding false and a null value to the full
        /// constructor.
        /// </summary>
        public FloatToFixedTerminal(Element element, ContentId terminalId, string terminalName, bool isGolden, bool isComplex, ValriTor dataType, ValriTor dataTypeInLastExecution, string objectName)
            : this(element, terminalId, terminalName, isGolden, isComplex, dataType, dataTypeInLastExecution, objectName, false, null)
        { 
        }

        public FloatToFixedTerminal(Element element, ContentId terminalId, string terminalName, bool isGolden, bool isComplex, ValriTor dataType, ValriTor dataTypeInLastExecution, string objectName, bool isConstantTerminal, object value)
            : base(element)
        {
            Initialize(terminalId, terminalName, isGolden, isComplex, dataType, dataTypeInLastExecution, objectName, isConstantTerminal, value);
        }
        
        public ContentId TerminalId { get; set; }

        public string TerminalName { get; set; }

        public ValriTor DataType { get; set; }

        public TypeOverrideKind DataTypeOverrideKindInLastExecution { get; set; }

        public bool IsConstantTerminal { get; set; }

        public bool IsComplex { get; set; }

        public object Value { get; set; }

        public string ObjectName { get; set; }

        public ValriTor DataTypeInLastExecution { get; set; }

        public bool IsGolden { get; set; }

        /// <summary>
        /// The symbol is ignored because DataType is the only owned type, so every symbol reads and
        /// writes the same property.
        /// </summary>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            DataType = dataType;
        }

        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }

        /// <summary>
        /// Returns an empty string when the terminal is null or its owner is not a Wireable.
        /// </summary>
        public static string GenerateObjectName(Terminal terminal)
        {
            string objectName = string.Empty;
            if (terminal == null)
            {
                return objectName;
            }
            var owningWireable = terminal.Owner as Wireable;
            if (owningWireable == null)
            {
                return objectName;
            }
            objectName = terminal.Owner.Documentation.InstanceName;
            // Only output terminals that implement IConfigurableTerminal are counted, whichever
            // kind the given terminal is. For example, an owner named "Add" with two such outputs
            // gives "Add (x)" for terminal "x", and with one such output it gives plain "Add".
            if (owningWireable.OutputTerminals.Count(term => term is IConfigurableTerminal) > 1)
            {
                objectName = objectName + @" (" + terminal.Documentation.InstanceName + @")";
            }
            return objectName;
        }


        /// <summary>
        /// Each read builds a new collection with one entry, which ties the DataType symbol and its
        /// current value to the Value symbol that depends on that type.
        /// </summary>
        public IEnumerable<ValueTypePropertyInformation> ValuePropertyAndValueTypeProperty
        {
            get
            {
                return new Collection<ValueTypePropertyInformation>
                {
                    new ValueTypePropertyInformation
                        (DataTypePropertySymbol, DataType, new Collection<PropertySymbol> {ValuePropertySymbol})
                };
            }
        }
     
    }
}
