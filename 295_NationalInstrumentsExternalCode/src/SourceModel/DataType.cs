using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Xml.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted;

namespace NationalInstruments.ExternalCode.SourceModel
{
    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class VoidType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "VoidType";

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static VoidType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            // The constructor is private, so the factory is the only way to obtain an instance.
            // This guarantees that Initialize runs on every element, including ones created by the
            // XML parser.
            var cur = new VoidType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <inheritdoc/>
        public override bool IsValid => true;

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore() => SolvaNia.Void;

        /// <summary>
        /// The category passed to the base identifies the kind. It must stay consistent with the
        /// element name used for persistence.
        /// </summary>
        private VoidType() : base(ParameterDataTypeCategory.Void) { }

        /// <summary>
        /// Get the element name to use for this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }

    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class InstanceDataPointType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "InstanceDataPointType";

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static InstanceDataPointType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            // Like every type here, this is created only through its factory, so Initialize always
            // runs.
            var cur = new InstanceDataPointType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <inheritdoc/>
        public override bool IsValid => true;

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore() => NativeMethodParameterType.InstanceDataPointer;

        /// <summary>
        /// The category ties this class to the instance data pointer kind.
        /// </summary>
        private InstanceDataPointType() : base(ParameterDataTypeCategory.InstanceDataPointer) { }

        /// <summary>
        /// Get the element name to use for this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }

    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class NumericType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "NumericType";

        /// <summary>
        /// Gets the data type.
        /// </summary>
        public ParameterNumericType DataType { get; private set; }

        /// <summary>
        /// Gets the numeric passing mode.
        /// </summary>
        public ParameterNumericPassingMode PassingMode { get; private set; }

        /// <inheritdoc/>
        public override bool IsValid => true;

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static NumericType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var cur = new NumericType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="dataType">Data type.</param>
        /// <param name="passingMode">Numeric passing mode.</param>
        /// <param name="isConstant">Whether the parameter is constant.</param>
        /// <returns>The element.</returns>
        public static NumericType Create(ParameterNumericType dataType, ParameterNumericPassingMode passingMode = ParameterNumericPassingMode.Value, bool isConstant = false)
        {
            // The element is built through CreateDefault so that Initialize runs before the
            // caller's values replace the defaults. Numeric types are always valid, so the check
            // below cannot currently fail.
            var cur = CreateDefault(ElementCreateInfo.ForNew);
            cur.DataType = dataType;
            cur.PassingMode = passingMode;
            cur.Constant = isConstant;

            if (!cur.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }

            return cur;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            // The base initialization runs first, and then this type's defaults are applied on top
            // of it.
            base.Initialize(info);

            // These defaults match the defaults in DataTypePropertySymbol and
            // PassingModePropertySymbol. Change them together.
            DataType = ParameterNumericType.Int32;
            PassingMode = ParameterNumericPassingMode.Value;
        }

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            var retVal = DataType.ToValriTor();
            // In PointerToValue mode the native parameter becomes a pointer to the scalar. For
            // example, Int32 by pointer becomes a pointer to Int32. In Value mode the scalar type
            // is used unchanged.
            if (PassingMode == ParameterNumericPassingMode.PointerToValue)
            {
                retVal = retVal.MakePointer();
            }

            return retVal;
        }

        /// <summary>
        /// The category ties this class to the numeric kind.
        /// </summary>
        private NumericType() : base(ParameterDataTypeCategory.Numeric) { }

        /// <summary>
        /// Property symbol of the data type value.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol =
            ExposeStaticProperty<NumericType>("DataType", obj => obj.DataType,
            (obj, value) => obj.DataType = (ParameterNumericType)value, PropertySerializers.CreateEnumSerializer<ParameterNumericType>(),
            ParameterNumericType.Int32);

        /// <summary>
        /// Property symbol of the passing mode.
        /// </summary>
        public static readonly PropertySymbol PassingModePropertySymbol =
            ExposeStaticProperty<NumericType>("PassingMode", obj => obj.PassingMode,
            (obj, value) => obj.PassingMode = (ParameterNumericPassingMode)value, PropertySerializers.CreateEnumSerializer<ParameterNumericPassingMode>(),
            ParameterNumericPassingMode.Value);

        /// <summary>
        /// Get the element name to use for this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }


    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class BooleanType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "BooleanType";

        /// <summary>
        /// Gets the data type.
        /// </summary>
        public ParameterBooleanType DataType { get; private set; }

        /// <summary>
        /// Gets the numeric passing mode.
        /// </summary>
        public ParameterNumericPassingMode PassingMode { get; private set; }

        /// <inheritdoc/>
        public override bool IsValid => true;

        /// <summary>
        /// Get the NI Type of the diagram parameter for this type.
        /// </summary>
        /// <returns>Diagram parameter.</returns>
        public override ValriTor DiagramParameterType() => SolvaNia.Boolean;

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            var retVal = DataType.ToValriTor();
            // This follows the numeric rule: PointerToValue adds one pointer level to the chosen
            // boolean representation.
            if (PassingMode == ParameterNumericPassingMode.PointerToValue)
            {
                retVal = retVal.MakePointer();
            }

            return retVal;
        }

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static BooleanType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var cur = new BooleanType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="dataType">Data type.</param>
        /// <param name="passingMode">Numeric passing mode.</param>
        /// <param name="isConstant">Whether the parameter is constant.</param>
        /// <returns>The element.</returns>
        public static BooleanType Create(ParameterBooleanType dataType, ParameterNumericPassingMode passingMode = ParameterNumericPassingMode.Value, bool isConstant = false)
        {
            // The element is built through CreateDefault so that Initialize runs first. The
            // caller's values then replace the defaults and are checked together.
            var cur = CreateDefault(ElementCreateInfo.ForNew);
            cur.DataType = dataType;
            cur.PassingMode = passingMode;
            cur.Constant = isConstant;

            if (!cur.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }

            return cur;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // These defaults match the property symbol defaults, so change them together.
            DataType = ParameterBooleanType.LVBoolean;
            PassingMode = ParameterNumericPassingMode.Value;
        }

        /// <summary>
        /// The category ties this class to the boolean kind.
        /// </summary>
        private BooleanType() : base(ParameterDataTypeCategory.Boolean) { }

        /// <summary>
        /// Property symbol of the data type expression.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol =
            ExposeStaticProperty<BooleanType>("DataType", obj => obj.DataType,
            (obj, value) => obj.DataType = (ParameterBooleanType)value, PropertySerializers.CreateEnumSerializer<ParameterBooleanType>(),
            ParameterBooleanType.LVBoolean);

        /// <summary>
        /// Property symbol of the passing mode.
        /// </summary>
        public static readonly PropertySymbol PassingModePropertySymbol =
            ExposeStaticProperty<BooleanType>("PassingMode", obj => obj.PassingMode,
            (obj, value) => obj.PassingMode = (ParameterNumericPassingMode)value, PropertySerializers.CreateEnumSerializer<ParameterNumericPassingMode>(),
            ParameterNumericPassingMode.Value);

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }

    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class ArrayType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "ArrayType";

        /// <summary>
        /// Gets the element data type expression.
        /// </summary>
        public ParameterNumericType ElementDataType { get; private set; }

        /// <summary>
        /// Gets the dimension expression.
        /// </summary>
        public uint Dimensions { get; private set; }

        /// <summary>
        /// Gets the format expression.
        /// </summary>
        public ParameterArrayFormat Format { get; private set; }

        /// <summary>
        /// Gets the minimum size expression.
        /// </summary>
        public string MinimumSize { get; private set; }

        /// <inheritdoc/>
        public override bool IsValid
        {
            get
            {
                // Zero dimensions is never a valid array, although a waveform does accept 0.
                if (Dimensions == 0)
                {
                    return false;
                }

                // A minimum size expression is only allowed when the array is passed as a
                // one-dimensional data pointer. Any other format, or more than one dimension,
                // makes a non-empty size invalid. For example, Format = ArrayDataPtr with
                // Dimensions = 2 and MinimumSize = "len" is rejected.
                if (!MinimumSize.IsEmpty() && (Format != ParameterArrayFormat.ArrayDataPtr || Dimensions != 1))
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static ArrayType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var cur = new ArrayType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="elementDataType">Element data type.</param>
        /// <param name="dimensions">Dimensions.</param>
        /// <param name="format">Format.</param>
        /// <param name="minimumSize">Minimum size expression.</param>
        /// <param name="isConstant">Whether the parameter is constant.</param>
        /// <returns>The element.</returns>
        public static ArrayType Create(ParameterNumericType elementDataType, uint dimensions, ParameterArrayFormat format, string minimumSize = null, bool isConstant = false)
        {
            // Creation starts from the defaults and then overwrites every field. Validation runs
            // only after all fields are set, because IsValid checks them in combination. An
            // invalid combination throws instead of returning an element.
            var cur = CreateDefault(ElementCreateInfo.ForNew);
            cur.ElementDataType = elementDataType;
            cur.Dimensions = dimensions;
            cur.Format = format;
            // Null is stored as the empty string, so IsValid and ArrayMinimumSize always see a
            // string. An omitted size means "no minimum size".
            cur.MinimumSize = minimumSize ?? string.Empty;
            cur.Constant = isConstant;

            if (!cur.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }

            return cur;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            ElementDataType = ParameterNumericType.Int32;
            // These defaults (Int32, one dimension, data pointer, no size) form a valid
            // combination and match the defaults declared in the property symbols below. Keep the
            // two in step.
            Dimensions = 1;
            Format = ParameterArrayFormat.ArrayDataPtr;
            MinimumSize = string.Empty;
        }

        /// <inheritdoc/>
        protected override string ArrayMinimumSize => Format == ParameterArrayFormat.ArrayDataPtr && Dimensions == 1 ? MinimumSize : string.Empty;

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            // The element type is wrapped first in an array of the requested rank and then in the
            // pointer form. For example, Int32 with Dimensions = 2 and ArrayDataPtr becomes a data
            // pointer to a 2D Int32 array.
            var type = ElementDataType.ToValriTor();
            // Dimensions is a uint, but MakeArray takes an int, so the value is cast here.
            type = type.MakeArray((int)Dimensions);
            // A format that is neither a handle pointer nor a data pointer leaves the plain array
            // type unwrapped.
            if (Format == ParameterArrayFormat.ArrayHandlePtr)
            {
                type = NativeMethodParameterType.MakeArrayHandlePointer(type);
            }
            else if (Format == ParameterArrayFormat.ArrayDataPtr)
            {
                type = NativeMethodParameterType.MakeArrayDataPointer(type);
            }

            return type;
        }

        /// <summary>
        /// The category ties this class to the array kind.
        /// </summary>
        private ArrayType() : base(ParameterDataTypeCategory.Array) { }

        /// <summary>
        /// Property symbol of the data type expression.
        /// </summary>
        public static readonly PropertySymbol ElementDataTypePropertySymbol =
            ExposeStaticProperty<ArrayType>("ElementDataType", obj => obj.ElementDataType,
            (obj, value) => obj.ElementDataType = (ParameterNumericType)value, PropertySerializers.CreateEnumSerializer<ParameterNumericType>(),
            ParameterNumericType.Int32);

        /// <summary>
        /// Property symbol of the dimension expression.
        /// </summary>
        public static readonly PropertySymbol DimensionsPropertySymbol =
            ExposeStaticProperty<ArrayType>("Dimensions", obj => obj.Dimensions,
            (obj, value) => obj.Dimensions = (uint)value, PropertySerializers.UnsignedIntegerSerializer,
            1);

        /// <summary>
        /// Property symbol of the format expression.
        /// </summary>
        public static readonly PropertySymbol FormatPropertySymbol =
            ExposeStaticProperty<ArrayType>("Format", obj => obj.Format,
            (obj, value) => obj.Format = (ParameterArrayFormat)value, PropertySerializers.CreateEnumSerializer<ParameterArrayFormat>(),
            ParameterArrayFormat.ArrayDataPtr);

        /// <summary>
        /// Property symbol of the minimum size expression.
        /// </summary>
        public static readonly PropertySymbol MinimumSizePropertySymbol =
            ExposeStaticProperty<ArrayType>("MinimumSize", obj => obj.MinimumSize,
            (obj, value) => obj.MinimumSize = (string)value, PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Get the element name to use for this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }

    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class StringType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "StringType";

        /// <summary>
        /// Gets the format expression.
        /// </summary>
        public ParameterStringType Format { get; private set; }

        /// <summary>
        /// Gets the minimum size expression.
        /// </summary>
        public string MinimumSize { get; private set; }

        /// <inheritdoc/>
        public override bool IsValid
        {
            get
            {
                // A minimum size is only meaningful for a C string pointer. With a Pascal string
                // or either handle format, a non-empty size makes the parameter invalid.
                if (!MinimumSize.IsEmpty() && Format != ParameterStringType.CStringPtr)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static StringType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var cur = new StringType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <param name="minimumSize">Minimum size expression.</param>
        /// <param name="isConstant">Whether the parameter is constant.</param>
        /// <returns>The element.</returns>
        public static StringType Create(ParameterStringType format, string minimumSize = null, bool isConstant = false)
        {
            // The element is built through CreateDefault so that Initialize runs first. The
            // caller's values then replace the defaults and are checked together.
            var cur = CreateDefault(ElementCreateInfo.ForNew);
            cur.Format = format;
            // Null becomes the empty string, so the default call passes validation for every
            // format.
            cur.MinimumSize = minimumSize ?? string.Empty;
            cur.Constant = isConstant;

            if (!cur.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }

            return cur;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            Format = ParameterStringType.CStringPtr;
            MinimumSize = string.Empty;
        }

        /// <inheritdoc/>        
        protected override string ArrayMinimumSize => Format == ParameterStringType.CStringPtr ? MinimumSize : string.Empty;

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            // Every string format maps to its own native type, and only StringHandlePtr adds a
            // pointer level on top of the handle. A value outside the four known formats throws
            // instead of producing a type.
            switch (Format)
            {
                case ParameterStringType.CStringPtr:
                    return NativeMethodParameterType.CString;
                case ParameterStringType.PStringPtr:
                    return NativeMethodParameterType.PascalString;
                case ParameterStringType.StringHandle:
                    return NativeMethodParameterType.StringHandle;
                case ParameterStringType.StringHandlePtr:
                    return NativeMethodParameterType.StringHandle.MakePointer();
                default:
                    // This is reached only by an enum value that is not one of the four listed
                    // formats.
                    throw new InvalidEnumArgumentException("Unknown string format");
            }
        }

        /// <summary>
        /// The category ties this class to the string kind.
        /// </summary>
        private StringType() : base(ParameterDataTypeCategory.String) { }

        /// <summary>
        /// Property symbol of the format expression.
        /// </summary>
        public static readonly PropertySymbol FormatPropertySymbol =
            ExposeStaticProperty<StringType>("Format", obj => obj.Format,
            (obj, value) => obj.Format = (ParameterStringType)value, PropertySerializers.CreateEnumSerializer<ParameterStringType>(),
            ParameterStringType.CStringPtr);

        /// <summary>
        /// Property symbol of the minimum size expression.
        /// </summary>
        public static readonly PropertySymbol MinimumSizePropertySymbol =
            ExposeStaticProperty<StringType>("MinimumSize", obj => obj.MinimumSize,
            (obj, value) => obj.MinimumSize = (string)value, PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Get the element name to use for this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }

    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class PathType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "PathType";

        /// <summary>
        /// Gets the format expression.
        /// </summary>
        public ParameterPathType Format { get; protected set; }

        /// <summary>
        /// Gets the minimum size expression.
        /// </summary>
        public string MinimumSize { get; protected set; }

        /// <inheritdoc/>
        public override bool IsValid
        {
            get
            {
                // As with strings, a minimum size is allowed only when the path is passed as a C
                // string pointer.
                if (!MinimumSize.IsEmpty() && Format != ParameterPathType.CStringPtr)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static PathType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var cur = new PathType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="format">Format.</param>
        /// <param name="minimumSize">Minimum size expression.</param>
        /// <param name="isConstant">Whether the parameter is constant.</param>
        /// <returns>The element.</returns>
        public static PathType Create(ParameterPathType format, string minimumSize = null, bool isConstant = false)
        {
            // The element is built through CreateDefault so that Initialize runs first. The
            // caller's values then replace the defaults and are checked together.
            var cur = CreateDefault(ElementCreateInfo.ForNew);
            cur.Format = format;
            // Null becomes the empty string so that IsValid sees no size.
            cur.MinimumSize = minimumSize ?? string.Empty;
            cur.Constant = isConstant;

            if (!cur.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }

            return cur;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            Format = ParameterPathType.CStringPtr;
            MinimumSize = string.Empty;
        }

        /// <inheritdoc/>        
        protected override string ArrayMinimumSize => Format == ParameterPathType.CStringPtr ? MinimumSize : string.Empty;

        /// <summary>
        /// Get the NI Type of the diagram parameter for this type.
        /// </summary>
        /// <returns>Diagram parameter.</returns>
        public override ValriTor DiagramParameterType() => SolvaNia.Path;

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore()
        {
            // A path passed as a C string uses the plain C string type. The Path and PathPtr
            // formats map to the adapt-to-type handle kinds, by value and by pointer to handle
            // respectively.
            switch (Format)
            {
                case ParameterPathType.CStringPtr:
                    return NativeMethodParameterType.CString;
                case ParameterPathType.Path:
                    return NativeMethodParameterType.AdaptToTypeHandleByValue;
                case ParameterPathType.PathPtr:
                    return NativeMethodParameterType.AdaptToTypePointerToHandle;
                default:
                    // This is reached only by a path format outside the three listed.
                    throw new InvalidEnumArgumentException("Unknown string format");
            }
        }

        /// <summary>
        /// The category ties this class to the path kind.
        /// </summary>
        private PathType() : base(ParameterDataTypeCategory.Path) { }

        /// <summary>
        /// Property symbol of the format expression.
        /// </summary>
        public static readonly PropertySymbol FormatPropertySymbol =
            ExposeStaticProperty<PathType>("Format", obj => obj.Format,
            (obj, value) => obj.Format = (ParameterPathType)value, PropertySerializers.CreateEnumSerializer<ParameterPathType>(),
            ParameterPathType.CStringPtr);

        /// <summary>
        /// Property symbol of the minimum size expression.
        /// </summary>
        public static readonly PropertySymbol MinimumSizePropertySymbol =
            ExposeStaticProperty<PathType>("MinimumSize", obj => obj.MinimumSize,
            (obj, value) => obj.MinimumSize = (string)value, PropertySerializers.StringSerializer,
            string.Empty);

        /// <summary>
        /// Get the element name to use for this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }

    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class WaveformType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "WaveformType";

        /// <summary>
        /// Gets the element data type expression.
        /// </summary>
        public ParameterWaveformType DataType { get; private set; }

        /// <summary>
        /// Gets the dimension expression.
        /// </summary>
        public uint Dimensions { get; private set; }

        /// <inheritdoc/>
        public override bool IsValid
        {
            get
            {
                // Only 0 and 1 dimensions are accepted. The default is 0, matching the Dimensions
                // property symbol.
                if (Dimensions > 1)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static WaveformType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var cur = new WaveformType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="dataType">Data type.</param>
        /// <param name="dimensions">Dimensions.</param>
        /// <param name="isConstant">Whether the parameter is constant.</param>
        /// <returns>The element.</returns>
        public static WaveformType Create(ParameterWaveformType dataType, uint dimensions, bool isConstant = false)
        {
            // The element is built through CreateDefault so that Initialize runs first. The
            // caller's values then replace the defaults and are checked together.
            var cur = CreateDefault(ElementCreateInfo.ForNew);
            cur.DataType = dataType;
            // Any value above 1 makes IsValid false, and the call throws.
            cur.Dimensions = dimensions;
            cur.Constant = isConstant;

            if (!cur.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }

            return cur;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            DataType = ParameterWaveformType.Single;
            // Single with 0 dimensions is the default. It passes IsValid and matches the property
            // symbol defaults.
            Dimensions = 0;
        }

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore() => DataType.ToValriTor().MakeArray((int)Dimensions);

        /// <summary>
        /// The category ties this class to the analog waveform kind.
        /// </summary>
        private WaveformType() : base(ParameterDataTypeCategory.Waveform) { }

        /// <summary>
        /// Property symbol of the data type expression.
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol =
            ExposeStaticProperty<WaveformType>("DataType", obj => obj.DataType,
            (obj, value) => obj.DataType = (ParameterWaveformType)value, PropertySerializers.CreateEnumSerializer<ParameterWaveformType>(),
            ParameterWaveformType.Single);

        /// <summary>
        /// Property symbol of the dimension expression.
        /// </summary>
        public static readonly PropertySymbol DimensionsPropertySymbol =
            ExposeStaticProperty<WaveformType>("Dimensions", obj => obj.Dimensions,
            (obj, value) => obj.Dimensions = (uint)value, PropertySerializers.UnsignedIntegerSerializer,
            0);

        /// <summary>
        /// Get the element name to use for this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }

    /// <summary>
    /// Parameter type (data type and other related fields) for a shared library call node parameter.
    /// </summary>
    public class DigitalWaveformType : SharedLibraryParameterDataType
    {
        /// <summary>
        /// Name of the parameter type 
        /// </summary>
        private const string ElementName = "DigitalWaveformType";

        /// <summary>
        /// Gets the dimension expression.
        /// </summary>
        public uint Dimensions { get; private set; }

        /// <inheritdoc/>
        public override bool IsValid
        {
            get
            {
                // As with analog waveforms, only 0 or 1 dimensions are valid.
                if (Dimensions > 1)
                {
                    return false;
                }

                return true;
            }
        }

        /// <summary>
        /// Create a new default instance.
        /// </summary>
        /// <param name="elementCreateInfo">For new or paste operations, information about the element placement.</param>
        /// <returns>The element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/ExternalCode")]
        public static DigitalWaveformType CreateDefault(IElementCreateInfo elementCreateInfo)
        {
            var cur = new DigitalWaveformType();
            cur.Initialize(elementCreateInfo);
            return cur;
        }

        /// <summary>
        /// Create a new instance.
        /// </summary>
        /// <param name="dimensions">Dimensions.</param>
        /// <param name="isConstant">Whether the parameter is constant.</param>
        /// <returns>The element.</returns>
        public static DigitalWaveformType Create(uint dimensions, bool isConstant = false)
        {
            // The element is built through CreateDefault so that Initialize runs first. The
            // caller's values then replace the defaults and are checked together.
            var cur = CreateDefault(ElementCreateInfo.ForNew);
            cur.Dimensions = dimensions;
            cur.Constant = isConstant;

            if (!cur.IsValid)
            {
                throw new ArgumentException("Invalid parameters!");
            }

            return cur;
        }

        /// <inheritdoc/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            // The default of 0 agrees with the default in DimensionsPropertySymbol.
            Dimensions = 0;
        }

        /// <summary>
        /// Get the NI Type of the native method call node parameter for this type.
        /// </summary>
        /// <returns>Native method call node parameter.</returns>
        protected override ValriTor NativeMethodCallParameterTypeCore() => SolvaNia.DigitalWaveform.MakeArray((int)Dimensions);

        /// <summary>
        /// The category ties this class to the digital waveform kind.
        /// </summary>
        private DigitalWaveformType() : base(ParameterDataTypeCategory.DigitalWaveform) { }

        /// <summary>
        /// Property symbol of the dimension expression.
        /// </summary>
        public static readonly PropertySymbol DimensionsPropertySymbol =
            ExposeStaticProperty<DigitalWaveformType>("Dimensions", obj => obj.Dimensions,
            (obj, value) => obj.Dimensions = (uint)value, PropertySerializers.UnsignedIntegerSerializer,
            0);

        /// <summary>
        /// Get the element name to use for this type.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.vendor.example/ExternalCode");
    }
}
