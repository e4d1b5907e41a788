using System.Xml.Linq;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.ExternalCode.DotNetInterface.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// This class stores the information about the .NET enum
    /// </summary>
    internal class DotNetEnumParameterDataType : DotNetParameterDataType
    {
        #region Constructor and static creation methods
        /// <summary>
        /// Must match the name in the XmlParserFactoryMethod attribute below, or saved enum
        /// parameter types will not parse.
        /// </summary>
        private const string ElementName = "DotNetEnumParameterType";

        #region Properties

        /// <summary>
        /// This property symbol is used to get/set the .NET enum type on the parameter type.
        /// </summary>
        public static readonly PropertySymbol EnumParameterTypeSymbol = Element.ExposeStaticProperty<DotNetEnumParameterDataType>(
            "ParameterEnumType",
            (obj) => obj.ParameterEnumType,
            (obj, value) => obj.ParameterEnumType = (ValriTor)value,
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        /// <summary>
        /// Gets the .NET enum type
        /// </summary>
        public ValriTor ParameterEnumType { get; private set; }
        #endregion

        /// <summary>
        /// Gets the Xml element name for this instance. If the specific instance has a corresponding factory
        /// method registered with <see cref="ParserFactoryMethodRuntimeRegistry"/>, the name
        /// returned from this property must match the name defined in the attribute on the factory method.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler"); }
        }

        /// <summary>
        /// Constructor for Serializer only.
        /// </summary>
        private DotNetEnumParameterDataType()
        {
        }

        private DotNetEnumParameterDataType(ValriTor underlyingType)
        {
            // ParameterType holds the wire data type; the .NET enum type is kept apart in
            // ParameterEnumType.
            ParameterType = underlyingType;
        }

        /// <summary>
        /// Factory method for creating a DotNetEnumParameterDataType parameter from its serialized form.
        /// </summary>
        /// <param name="info">Information about the element that wil be created, such as it's
        /// XmlAttribute values and owning Document.</param>
        /// <returns>The created DotNetEnumParameterType element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.NativeBackEndCompiler")]
        public static DotNetEnumParameterDataType CreateDotNetEnumParameterDataType(IElementCreateInfo info)
        {
            // Parser path: ParameterEnumType stays unset until Initialize restores it from the
            // serialized property.
            var ret = new DotNetEnumParameterDataType();
            ret.Initialize(info);
            return ret;
        }

        /// <summary>
        /// Static creation method for a DotNetEnumParameterDataType element, which is a subclass of the DotNetParameterDataType.
        /// </summary>
        /// <param name="info">Information about the element that will be created.</param>
        /// <param name="enumType">The .NET enum data type for the parameter.</param>
        /// <param name="dataType">The data type for the element.</param>
        /// <returns>The created DotNetEnumParameterDataType.</returns>
        public static DotNetEnumParameterDataType Create(IElementCreateInfo info, ValriTor enumType, ValriTor dataType)
        {
            var dotNetDataType = new DotNetEnumParameterDataType(dataType);
            dotNetDataType.Initialize(info);
            // The enum type is set after Initialize, so the value from the enumType argument is
            // the one kept.
            dotNetDataType.ParameterEnumType = enumType;
            return dotNetDataType;
        }
        #endregion

        #region CurrentOwnedType

        /// <summary>
        /// Sets the data type for an owned parameter with the
        /// specified symbol.
        /// </summary>
        /// <param name="dataType">The data type to set.</param>
        /// <param name="symbol">The symbol of the owned parameter.</param>
        public override void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            // Only the enum symbol is handled here; all other owned types go to the base parameter
            // data type.
            if (symbol.Equals(EnumParameterTypeSymbol))
            {
                ParameterEnumType = dataType;
            }
            else
            {
                base.SetOwnedDataType(dataType, symbol);
            }
        }

        /// <summary>
        /// Gets the owned data type for the specified parameter.
        /// </summary>
        /// <param name="symbol">The symbol of the owned parameter.</param>
        /// <returns>The specified data type.</returns>
        public override ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return symbol.Equals(EnumParameterTypeSymbol) ? ParameterEnumType : base.GetOwnedDataType(symbol);
        }

        /// <summary>
        /// Determines whether or not a ring should be created for the .NET enum.
        /// </summary>
        /// <returns>Returns true if the enum type is an enumeration and the parameter type is not.</returns>
        internal bool ShouldCreateRingForDotNetEnum()
        {
            // Arrays are unwrapped to their element type on both sides, so an array of enums is
            // judged like a single enum.
            var ptype = ParameterType.IsArray() ? ParameterType.GetElementType() : ParameterType;
            var paraEnumType = ParameterEnumType.IsArray() ? ParameterEnumType.GetElementType() : ParameterEnumType;
            // A ring is wanted only when the .NET side is an enum but the wire type is not; if the
            // wire type is already an enumeration, no ring is made.
            return paraEnumType.IsEnumeration() && !ptype.IsEnumeration();
        }
        #endregion
    }
}
