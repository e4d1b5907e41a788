using System;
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
    public class UdrArgument : UdrContent, IDataTypeReferenceOwner
    {
        #region Property Definitions

        /// <summary>
        /// Hints to the rest of the system how the argument should be dropped on the block diagram (Numeric, Boolean, etc.)
        /// </summary>
        public static readonly PropertySymbol DataFormatPropertySymbol = Element.ExposeStaticProperty<UdrArgument>(
             nameof(DataFormat),
             foo => foo.DataFormat,
             (foo, val) => foo.DataFormat = (string)val,
             PropertySerializers.StringSerializer,
             string.Empty);

        /// <summary>
        /// The LVTypeName
        /// </summary>
        public static readonly PropertySymbol DataTypePropertySymbol = Element.ExposeStaticProperty<UdrArgument>(
            nameof(DataType),
            foo => foo.DataType,
            (foo, val) => foo.DataType = (ValriTor)val,
            PropertySerializers.DataTypeSerializer,
            ValriTor.Unset);

        public static readonly PropertySymbol PassByReferencePropertySymbol =
            Element.ExposeStaticProperty<UdrArgument>(
            nameof(PassByReference),
            foo => foo.PassByReference,
            (foo, val) => foo.PassByReference = (bool)val,
            PropertySerializers.BooleanSerializer,
            false);

        /// <summary>
        /// Represents the value of an EnumConstantValue argument at design time.  Sadly this cannot be serialized as an
        /// EnumConstant value, because internally enum constant values are UInt32 or UInt64.
        /// </summary>
        public static readonly PropertySymbol ValuePropertySymbol =
           Element.ExposeStaticProperty<UdrArgument>(
               nameof(Value),
               foo => foo.Value,
               (foo, val) => foo.Value = (string)val,
               PropertySerializers.StringSerializer,
               string.Empty);

        #endregion

        #region Fields

        private string _dataFormat = string.Empty;
        private string _value = string.Empty;

        #endregion

        #region Constructors

        public UdrArgument()
        { }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        static public UdrArgument Create(IElementCreateInfo elementCreateInfo)
        {
            var argument = new UdrArgument();
            argument.Init(elementCreateInfo);
            return argument;
        }
        #endregion

        #region Properties

        public string DataFormat
        {
            get { return _dataFormat; }
            set
            {
                if (_dataFormat != value)
                {
                    // The enlisted item records the old and new values with a setter, so undo and
                    // redo restore the field; the field itself is assigned immediately afterwards.
                    TransactionRecruiter.EnlistPropertyItem<string>(
                        this,
                        nameof(DataFormat),
                        _dataFormat,
                        value,
                        (v, _) => _dataFormat = v,
                        //The check of SetImplied() is removed, because this property should be serialized even when 
                        //its value is equal to the default value (namely string.Empty). 
                        TransactionHints.Semantic);
                    _dataFormat = value;
                }
            }
        }

        public ValriTor DataType
        {
            get { return _dataType; }
            set
            {
                // Equal values enlist nothing, so setting the same type creates no undo entry.
                if (_dataType != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<ValriTor>(
                        this,
                        nameof(DataType),
                        _dataType,
                        value,
                        (v, _) => _dataType = v,
                        //The check of SetImplied() is removed, because this property should be serialized even when 
                        //its value is equal to the default value. 
                        TransactionHints.Semantic);
                    _dataType = value;
                }
            }
        }
        private ValriTor _dataType;

        /// <summary>
        /// Indicates whether the passed-in argument should be forced to LVRef.
        /// </summary>
        public bool PassByReference
        {
            get { return _passByReference; }
            set
            {
                if (_passByReference != value)
                {
                    TransactionRecruiter.EnlistPropertyItem<bool>(
                        this,
                        nameof(PassByReference),
                        _passByReference,
                        value,
                        (v, _) => _passByReference = v,
                        //The check of SetImplied() is removed, because this property should be serialized even when 
                        //its value is equal to the default value (namely false). 
                        TransactionHints.Semantic);
                    _passByReference = value;
                }
            }
        }
        private bool _passByReference;

        public string Value
        {
            get { return _value; }
            set
            {
                if (_value != value)
                {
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

        #region Utilities
        /// <summary>
        /// Gets the argument list that owns this argument. For use by extensions only.
        /// </summary>
        public UdrArgumentList OwningArgumentList => (UdrArgumentList)Owner;
        #endregion  

        #region Element Name Constants

        private const string ElementName = "UdrArgument";
        #endregion

        #region IUdrElement Overrides
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }
        #endregion

        #region IDataTypeReferenceOwner
        /// <summary>
        /// The symbol argument is ignored because DataType is the only data type owned here.
        /// </summary>
        public void SetOwnedDataType(ValriTor dataType, PropertySymbol symbol)
        {
            DataType = dataType;
        }

        public ValriTor GetOwnedDataType(PropertySymbol symbol)
        {
            return DataType;
        }
        #endregion

        ///<summary>Determines if an argument is an api provided argument or is a custom argument. </summary>
        public bool IsCustomArgument => UdrIdentifier.StartsWith("Argument_", StringComparison.Ordinal);

        /// <summary>
        /// Every property-ID argument also matches "Argument_", so it is always a custom argument
        /// as well.
        /// </summary>
        public bool IsCustomPropertyIDArgument => UdrIdentifier.StartsWith("Argument_PropertyID", StringComparison.Ordinal);
    }
}
