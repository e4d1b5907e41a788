using System;
using System.ComponentModel;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using static NationalInstruments.SourceModel.Persistence.PropertySerializers;
using ValriTor = NationalInstruments.DataTypes.ValriTor;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Represents the refnum data type parameter.
    /// </summary>
    public abstract class RefnumBase : NamedTypeBase
    {
        /// <summary>
        /// Gets passing mode of this refnum type.
        /// </summary>
        public abstract ParameterRefnumPassingMode PassingMode { get; }

        /// <summary>
        /// Initialize.
        /// </summary>
        protected RefnumBase() : base(ParameterDataTypeCategory.UserDefinedRefnum)
        {
        }
    }

    /// <summary>
    /// Represents a refnum parameter data type.
    /// </summary>
    public class RefnumType : RefnumBase
    {
        private const string ElementName = "Refnum";

        /// <summary>
        /// Gets passing mode of this refnum type.
        /// </summary>
        public override ParameterRefnumPassingMode PassingMode
        {
            // Fixed for this class; the passing mode is chosen by which subclass is created.
            get { return ParameterRefnumPassingMode.RefnumObject; }
        }

        /// <summary>
        /// A boolean flag for whether this instance is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // No settings here can conflict, so every instance is valid.
                return true;
            }
        }

        /// <summary>
        /// Create a new instance of the type by calling the default constructor.
        /// </summary>
        /// <param name="elementCreateInfo">Create info.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static RefnumType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var result = new RefnumType();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Create a new instance of the type.
        /// </summary>
        /// <param name="target">Dependency target.</param>
        /// <param name="isConstant">Should the parameter be const.</param>
        /// <returns>Result.</returns>
        public static RefnumType Create(QualifiedName target, bool isConstant = false)
        {
            // Validity is checked only for consistency with the other factories; it cannot fail
            // for this type.
            var result = CreateDefault(ElementCreateInfo.ForNew);
            result.SetDependency(target);
            result.Constant = isConstant;
            if (!result.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }
            return result;
        }

        #region Code Generation

        /// <summary>
        /// Get the MethodCallParameter type of this parameter data type.
        /// </summary>
        /// <returns>The ValriTor for this data type.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            // Object refnums always pass as a handle by value.
            return NativeMethodParameterType.AdaptToTypeHandleByValue;
        }

        #endregion

        /// <summary>
        /// Gets the Xml element name for this class.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/ExternalCode"); }
        }
    }

    /// <summary>
    /// Refnum type for refnum passing mode "Session".
    /// Represents a refnum parameter data type.
    /// </summary>
    public class RefnumSessionType : RefnumBase
    {
        private const string ElementName = "RefnumSession";

        /// <summary>
        /// Gets passing mode of this refnum type.
        /// </summary>
        public override ParameterRefnumPassingMode PassingMode
        {
            get { return ParameterRefnumPassingMode.Session; }
        }

        /// <summary>
        /// An enumeration that determines in which format is the refnum passed by the local application to shared library.
        /// </summary>
        public ParameterNumericType DataType { get; private set; }

        /// <summary>
        /// A boolean flag for whether this instance is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Sessions may pass only as a pointer-sized unsigned integer or as a 32-bit
                // unsigned integer.
                return DataType == ParameterNumericType.UnsignedPointerSizedInt || DataType == ParameterNumericType.UInt32;
            }
        }

        /// <summary>
        /// The default value of the DataType property.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol =
            ExposeStaticProperty<RefnumSessionType>(
                "DataType",
                obj => obj.DataType,
                (obj, value) => obj.DataType = (ParameterNumericType)value,
                CreateEnumSerializer<ParameterNumericType>(),
                ParameterNumericType.UnsignedPointerSizedInt);

        /// <summary>
        /// Initialize this element.
        /// </summary>
        /// <param name="info">Create info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Matches the default of DataTypePropertySymbol.
            DataType = ParameterNumericType.UnsignedPointerSizedInt;
        }

        /// <summary>
        /// Create a new instance of the type by calling the default constructor.
        /// </summary>
        /// <param name="elementCreateInfo">Create info.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static RefnumSessionType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var result = new RefnumSessionType();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Create a new instance of the type.
        /// </summary>
        /// <param name="target">Dependency target.</param>
        /// <param name="dataType">Refnum passing type.</param>
        /// <param name="isConstant">Should the parameter be constant.</param>
        /// <returns>Result.</returns>
        public static RefnumSessionType Create(QualifiedName target, ParameterNumericType dataType, bool isConstant = false)
        {
            var result = CreateDefault(ElementCreateInfo.ForNew);
            result.SetDependency(target);
            result.DataType = dataType;
            result.Constant = isConstant;
            if (!result.IsValid)
            {
                // Thrown when dataType is neither UnsignedPointerSizedInt nor UInt32.
                throw new ArgumentException("Invalid parameters!");
            }
            return result;
        }

        #region Code Generation

        /// <summary>
        /// Get the MethodCallParameter type of this parameter data type.
        /// </summary>
        /// <returns>The ValriTor for this data type.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            // The native type follows directly from the chosen numeric type, so a valid instance
            // yields either a pointer-sized or a 32-bit unsigned integer.
            return DataType.ToValriTor();
        }

        #endregion

        /// <summary>
        /// Gets the Xml element name for this class.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/ExternalCode"); }
        }
    }

    /// <summary>
    /// Refnum type for refnum passing mode "Name".
    /// Represents a refnum parameter data type.
    /// </summary>
    public class RefnumNameType : RefnumBase
    {
        private const string ElementName = "RefnumName";

        /// <summary>
        /// Gets passing mode of this refnum type.
        /// </summary>
        public override ParameterRefnumPassingMode PassingMode
        {
            get { return ParameterRefnumPassingMode.Name; }
        }

        /// <summary>
        /// An enumeration that determines in which format is the refnum passed by the local application to shared library.
        /// </summary>
        public ParameterStringType Format { get; private set; }

        /// <summary>
        /// A boolean flag for whether this instance is valid.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // Names may pass only as a C string pointer or as a string handle.
                return Format == ParameterStringType.CStringPtr || Format == ParameterStringType.StringHandle;
            }
        }

        /// <summary>
        /// The default value of the Format property.
        /// </summary>
        public static readonly PropertySymbol FormatPropertySymbol =
            ExposeStaticProperty<RefnumNameType>(
                "Format",
                obj => obj.Format,
                (obj, value) => obj.Format = (ParameterStringType)value,
                CreateEnumSerializer<ParameterStringType>(),
                ParameterStringType.CStringPtr);

        /// <summary>
        /// Initialize this element.
        /// </summary>
        /// <param name="info">Create info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Matches the default of FormatPropertySymbol.
            Format = ParameterStringType.CStringPtr;
        }

        /// <summary>
        /// Create a new instance of the type by calling the default constructor.
        /// </summary>
        /// <param name="elementCreateInfo">Create info.</param>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static RefnumNameType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var result = new RefnumNameType();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Create a new instance of the type.
        /// </summary>
        /// <param name="target">Dependency target.</param>
        /// <param name="format">String format of the passed data.</param>
        /// <param name="isConstant">Should the parameter be const.</param>
        /// <returns>Result.</returns>
        public static RefnumNameType Create(QualifiedName target, ParameterStringType format, bool isConstant = false)
        {
            var result = CreateDefault(ElementCreateInfo.ForNew);
            result.SetDependency(target);
            result.Format = format;
            result.Constant = isConstant;
            if (!result.IsValid)
            {
                // Thrown when format is neither CStringPtr nor StringHandle.
                throw new ArgumentException("Invalid parameters!");
            }
            return result;
        }

        #region Code Generation

        /// <summary>
        /// Get the MethodCallParameter type of this parameter data type.
        /// </summary>
        /// <returns>The ValriTor for this data type.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            // Covers exactly the two formats IsValid accepts; any other value throws.
            switch (Format)
            {
                case ParameterStringType.CStringPtr: return NativeMethodParameterType.CString;
                case ParameterStringType.StringHandle: return NativeMethodParameterType.StringHandle;
                default: throw new InvalidEnumArgumentException("Unknown refnum name format");
            }
        }

        #endregion

        /// <summary>
        /// Gets the Xml element name for this class.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.vendor.example/ExternalCode"); }
        }
    }
}
