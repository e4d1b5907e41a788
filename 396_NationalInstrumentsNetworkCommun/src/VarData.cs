using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace NationalInstruments.NetworkCommunication.LogosXT.DSC
{
    /// <summary>
    /// Represents a LabVIEW variant type
    /// </summary>
    public sealed class VarData : ISerializable, IComparable<VarData>, IEquatable<VarData>
    {
        /// <summary>
        /// Flag to designate data type in public Flags property
        /// </summary>
        public const uint DataTypeBits = 0x0000FFFF;

        /// <summary>
        /// Flag to designate numeric type in public Flags property
        /// </summary>
        public const uint NumericTypeBits = 0x000F0000;

        /// <summary>
        /// Flag to designate subtype in public Flags property
        /// </summary>
        public const uint SubtypeBits = 0xFFFF0000;

        /// <summary>
        /// Flag to designate that the VarData has a nonstandard binary form
        /// </summary>
        public const ushort TypeHasGuts = 0x1000;

        /// <summary>
        /// Flag to designate that the VarData is a sequence
        /// </summary>
        public const ushort TypeIsSequence = 0x2000;

        private VarDataType _dataType;
        private ushort _subtype;
        private object _value;

        /// <summary>
        /// Static initializer to create a variant of type VarDataType.Break.
        /// </summary>
        /// <returns>A variant of type VarDataType.Break</returns>
        public static VarData MakeBreak()
        {
            return new VarData(VarDataType.Break, null);
        }

        /// <summary>
        /// Static initializer to create a variant of type VarDataType.Pulse.
        /// </summary>
        /// <returns>A variant of type VarDataType.Pulse</returns>
        public static VarData MakePulse()
        {
            return new VarData(VarDataType.Pulse, null);
        }

        /// <summary>
        /// Static initializer to create an empty dictionary variant.
        /// </summary>
        /// <returns>A variant of type VarDataType.Dictionary</returns>
        public static VarData MakeEmptyDictionary()
        {
            return new VarData(new SortedDictionary<VarData, VarData>());
        }

        /// <summary>
        /// Static initializer to create an empty vector variant.
        /// </summary>
        /// <returns>A variant of type VarDataType.Vector</returns>
        public static VarData MakeEmptyVector()
        {
            return new VarData(new List<VarData>());
        }

        /// <summary>
        /// Initialize an empty VarData instance
        /// </summary>
        public VarData()
        {
            Clear();
        }

        /// <summary>
        /// Initialize a VarData instance by copying another VarData instance
        /// </summary>
        /// <param name="that">The VarData value to copy</param>
        public VarData(VarData that)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(that, "that");
            CopyFrom(that);
        }

        /// <summary>
        /// Initialize a VarData instance to its default value for the type passed in.
        /// </summary>
        /// <param name="type">The VarDataType to use</param>
        /// <param name="subtype">The subtype to use, or VarDataNumericSubtype.Dbl for any non-numeric subtype</param>
        public VarData(VarDataType type, VarDataNumericSubtype subtype)
        {
            MakeDefault(type);
            _subtype = (byte)subtype;
        }

        /// <summary>
        /// Initialize a VarData instace to the type and value passed in
        /// </summary>
        /// <param name="type">The VarDataType to use</param>
        /// <param name="value">The value to set the VarData instance to</param>
        private VarData(VarDataType type, object value)
        {
            Assign(type, value);
        }

        /// <summary>
        /// Initialize a double-precision floating-point VarData instance to the value passed in
        /// </summary>
        /// <param name="value">The value to set the VarData instance to</param>
        public VarData(double value)
            : this(VarDataNumericSubtype.Dbl, value)
        {
        }

        /// <summary>
        /// Initialize a VarData instance to the subtype and value passed in
        /// </summary>
        /// <param name="subtype">The subtype</param>
        /// <param name="value">The value to set the VarData instance to</param>
        public VarData(VarDataNumericSubtype subtype, double value)
            : this(VarDataType.Numeric, value)
        {
            _subtype = (byte)subtype;
        }

        /// <summary>
        /// Initialize a VarData instance to a 64-bit id
        /// </summary>
        /// <param name="id64">The value to set the VarData to</param>
        public VarData(UInt64 id64)
            : this(VarDataType.Id64, id64)
        {
        }

        /// <summary>
        /// Initialize a VarData instance to a boolean value
        /// </summary>
        /// <param name="value">The value to set the VarData instance to</param>
        public VarData(bool value)
            : this(VarDataType.Logical, value)
        {
        }

        /// <summary>
        /// Initialize a VarData instance to a Unicode string value
        /// </summary>
        /// <param name="value">The value to set the VarData instance to</param>
        public VarData(string value)
            : this(VarDataType.Unicode, value)
        {
        }

        /// <summary>
        /// Initialize a VarData instance to a string value
        /// </summary>
        /// <param name="value">The value to set the VarData instance to</param>
        /// <param name="encodeAsAnsi">true for an byte-encoded ANSI string, false for a UTF16 string</param>
        public VarData(string value, bool encodeAsAnsi)
        {
            if (encodeAsAnsi)
            {
                DSCArgumentValidation.DSCVerifyArgumentIsNotNull(value, "value");
                Encoding coder = LittleEndian.AnsiEncodingForPlatform;
                byte[] arr = coder.GetBytes(value);
                Assign(VarDataType.Ansi, arr);
            }
            else
            {
                Assign(VarDataType.Unicode, value);
            }
        }

        /// <summary>
        /// Initialize a VarData instance to an absolute time value
        /// </summary>
        /// <param name="value">The value to set the VarData instance to</param>
        public VarData(AbsTime value)
            : this(VarDataType.AbsTime, value)
        {
        }

        /// <summary>
        /// Initialize a VarData instance to an absolute time value
        /// </summary>
        /// <param name="value">The value to set the VarData instance to</param>
        /// <param name="encodeAsRelativeTime">true for a relative time</param>
        public VarData(AbsTime value, bool encodeAsRelativeTime)
            : this(encodeAsRelativeTime ? VarDataType.RelativeTime : VarDataType.AbsTime, value)
        {
        }

        /// <summary>
        /// Initialize a VarData instance to raw byte value
        /// </summary>
        /// <param name="rawValue">The value to set the VarData instance to</param>
        public VarData(IList<byte> rawValue)
            : this(VarDataType.Raw, rawValue.ToArray())
        {
        }

        /// <summary>
        /// Initialize a VarData instance to raw byte value
        /// </summary>
        /// <param name="rawValue">The value to set the VarData instance to</param>
        /// <param name="encodeAsAnsiString">true for Ansi, false for raw byte stream</param>
        public VarData(IList<byte> rawValue, bool encodeAsAnsiString) 
            : this(encodeAsAnsiString ? VarDataType.Ansi : VarDataType.Raw, rawValue.ToArray())
        {
        }

        /// <summary>
        /// Initialize a VarData instance to a vector of other VarData
        /// </summary>
        /// <param name="vector">The value to set the VarData instance to</param>
        public VarData(IList<VarData> vector)
            : this(VarDataType.Vector, vector)
        {
        }

        /// <summary>
        /// Initialize a VarData to a dictionary of VarData
        /// </summary>
        /// <param name="dictionary">The value to set the VarData instance to</param>
        public VarData(IDictionary<VarData, VarData> dictionary)
            : this(VarDataType.Dictionary, dictionary)
        {
        }

        /// <summary>
        /// Initialize a VarData instance to a FlexData
        /// </summary>
        /// <param name="fd">The value to set the VarData instance to</param>
        public VarData(FlexData fd)
            : this(VarDataType.FlexData, fd)
        {
        }

        #region Instance Fields

        /// <summary>
        /// Change the type and value of this instance
        /// </summary>
        /// <param name="type">The VarDataType to use</param>
        /// <param name="value">The value to set the VarData instance to</param>
        private void Assign(VarDataType type, object value)
        {
            ValidateType(type, value);
            _value = value;
            _dataType = type;
            _subtype = 0;
        }

        /// <summary>
        /// The VarDataType of this VarData instance
        /// </summary>
        public VarDataType DataType
        {
            get { return _dataType; }
        }

        /// <summary>
        /// The subtype of this VarData instance
        /// </summary>
        public ushort Subtype
        {
            get { return _subtype; }
        }

        /// <summary>
        /// Gets the type of numeric representation
        /// </summary>
        /// <returns>The type of numeric representation. Returns VarDataNumericSubtype.Dbl if DataType != VarDataType.Numeric</returns>
        public VarDataNumericSubtype NumericType
        {
            get { return IsType(VarDataType.Numeric) ? (VarDataNumericSubtype)_subtype : VarDataNumericSubtype.Dbl; }
        }

        /// <summary>
        /// A raw set of flags that comes from the data type and the subtype
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags", Justification = "If you can think of a better name I'd like to hear it.")]
        public uint Flags
        {
            get
            {
                return (((uint)_subtype) << 16) | (ushort)_dataType;
            }
            private set
            {
                _dataType = (VarDataType)(ushort)(value & DataTypeBits);
                _subtype = (ushort)((value & SubtypeBits) >> 16);
            }
        }

        #endregion

        #region Instance Properties

        /// <summary>
        /// Is this VarData instance is of type VarDataType.Null?
        /// </summary>
        public bool IsNull
        {
            get { return IsType(VarDataType.Null); }
        }

        /// <summary>
        /// Returns the number of sub-elements in a Vector or Dictionary, 0 otherwise
        /// </summary>
        public int SubElementCount
        {
            get
            {
                if (IsType(VarDataType.Vector))
                {
                    return ((IList<VarData>)_value).Count;
                }

                if (IsType(VarDataType.Dictionary))
                {
                    return ((IDictionary<VarData, VarData>)_value).Count;
                }

                return 0;
            }
        }

        /// <summary>
        /// Returns an eumerable that iterates over the elements in a VarDataType.Vector, empty for other types
        /// </summary>
        public IEnumerable<VarData> VectorElements
        {
            get
            {
                return IsType(VarDataType.Vector)
                    ? (IEnumerable<VarData>)_value
                    : new List<VarData>();
            }
        }

        /// <summary>
        /// Returns an eumerable that iterates over the elements in a VarDataType.Dictionary, empty for other types
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "No")]
        public IEnumerable<KeyValuePair<VarData, VarData>> DictionaryElements
        {
            get
            {
                return IsType(VarDataType.Dictionary)
                    ? (IEnumerable<KeyValuePair<VarData, VarData>>)_value
                    : new List<KeyValuePair<VarData, VarData>>();
            }
        }

        /// <summary>
        /// Returns an eumerable that iterates over the keys in a VarDataType.Dictionary, empty for other types
        /// </summary>
        public IEnumerable<VarData> DictionaryKeys
        {
            get
            {
                return IsType(VarDataType.Dictionary)
                    ? ((IDictionary<VarData, VarData>)_value).Keys
                    : new List<VarData>();
            }
        }

        /// <summary>
        /// Returns an eumerable that iterates over the values in a VarDataType.Dictionary, empty for other types
        /// </summary>
        public IEnumerable<VarData> DictionaryValues
        {
            get
            {
                return IsType(VarDataType.Dictionary)
                    ? ((IDictionary<VarData, VarData>)_value).Values
                    : new List<VarData>();
            }
        }

        /// <summary>
        /// Compare DataType member for type matching
        /// </summary>
        /// <param name="type">LabVIEW simple type</param>
        /// <returns>true if DataType is the same as the argument; false otherwise</returns>
        public bool IsType(VarDataType type)
        {
            return DataType == type;
        }

        /// <summary>
        /// Gets the raw value object.
        /// </summary>
        /// <value>The raw value object.</value>
        public object RawValue
        {
            get { return _value; }
        }

        /// <summary>
        /// get the raw value
        /// </summary>
        /// <typeparam name="TRawValueType">The type to convert to</typeparam>
        /// <returns>The raw value converted to the requested type</returns>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "I don't see any better way to provide this interface")]
        public TRawValueType GetRawValueAs<TRawValueType>()
        {
            if (typeof(TRawValueType) == typeof(FlexData))
            {
                return (TRawValueType)(object)ConvertToFlexData();
            }
        
            TRawValueType targetValue;

            switch (_dataType)
            {
                case VarDataType.Undefined:
                case VarDataType.Null:
                case VarDataType.Break:
                case VarDataType.Pulse:
                    throw new UnableToConvertException("can't convert to type with no data");
                case VarDataType.Numeric:
                    try
                    {
                        targetValue = (TRawValueType)System.Convert.ChangeType(_value, typeof(TRawValueType), CultureInfo.CurrentCulture);
                    }
                    catch (InvalidCastException cast)
                    {
                        throw new UnableToConvertException("failed to coerce numeric type", cast);
                    }
				    break;
			    case VarDataType.Vector:
			    case VarDataType.Dictionary:
				    //protected list types
				    throw new UnableToConvertException("raw access is forbidden for collection types");
                case VarDataType.Ansi:
                    if (typeof(TRawValueType) == typeof(string))
                    {
                        return (TRawValueType)(object)ToString();
                    }
                    return CastValueToType<TRawValueType>();
                default:
                    return CastValueToType<TRawValueType>();
            }

            return targetValue;
        }
        #endregion

        private TRawValueType CastValueToType<TRawValueType>()
        {
            try
            {
                return (TRawValueType)_value;
            }
            catch (InvalidCastException cast)
            {
                throw new UnableToConvertException("invalid conversion", cast);
            }
        }

        /// <summary>
        /// Converts the VarData to a FlexData.
        /// </summary>
        /// <returns>An instance of a FlexData containing data of the same type that's in this VarData.</returns>
        public FlexData ConvertToFlexData()
        {
            switch (DataType)
            {
                case VarDataType.Undefined:
                case VarDataType.Null:
                case VarDataType.Break:
                case VarDataType.Pulse:
                    //Void situations
                    FlexData fdVoid = new FlexData();
                    fdVoid.SetVoid();
                    return fdVoid;
                case VarDataType.Logical:
                    return new FlexData(GetRawValueAs<bool>());
                case VarDataType.Ansi:
                    return new FlexData(GetRawValueAs<string>(), FlexDataType.AnsiString);
                case VarDataType.Unicode:
                    return new FlexData(GetRawValueAs<string>(), FlexDataType.Utf16String);
                case VarDataType.Id64:
                    return new FlexData(GetRawValueAs<ulong>());
                case VarDataType.Raw:
                    FlexData fdRaw = new FlexData();
                    fdRaw.SetOneByteVector((byte[])_value, FlexDataType.Binary);
                    return fdRaw;
                case VarDataType.RelativeTime:
                case VarDataType.AbsTime:
                    return new FlexData((AbsTime)_value);
                case VarDataType.Numeric:
                    switch (NumericType)
                    {
                        case VarDataNumericSubtype.I8:
                            return new FlexData(GetRawValueAs<sbyte>());
                        case VarDataNumericSubtype.U8:
                            return new FlexData(GetRawValueAs<byte>());
                        case VarDataNumericSubtype.I16:
                            return new FlexData(GetRawValueAs<short>());
                        case VarDataNumericSubtype.U16:
                            return new FlexData(GetRawValueAs<ushort>());
                        case VarDataNumericSubtype.I32:
                            return new FlexData(GetRawValueAs<int>());
                        case VarDataNumericSubtype.U32: // [FALLTHRU]
                        case VarDataNumericSubtype.BitArray32:
                            return new FlexData(GetRawValueAs<UInt32>());
                        case VarDataNumericSubtype.Sgl:
                            return new FlexData(GetRawValueAs<float>());
                        case VarDataNumericSubtype.Dbl: // [FALLTHRU]
                        default:    // Unknown case, doing conversion to a Dbl FlexData
                            return new FlexData(GetRawValueAs<Double>());
                    }

                case VarDataType.FlexData:
                    return new FlexData((FlexData)_value);
            }

            throw new UnableToConvertException(string.Format(
                CultureInfo.InvariantCulture,
                "Conversion to FlexData from {0} is not supported",
                DataType));
        }

        /// <summary>
        /// Converts the FlexData packet (contained in a VarData instance) back to a useful variant without FlexData.
        /// </summary>
        /// <param name="varFlexData">The VarData instance that contains a FlexData.</param>
        /// <returns>A native VarData type</returns>
        public static VarData ConvertVarFlexDataToNativeType(VarData varFlexData)
        {
            if (varFlexData.IsType(VarDataType.FlexData))
            {
                FlexData fData = (FlexData)varFlexData._value;

                if (fData.HasAttributes)
                {
                    throw new UnableToConvertException("Conversion of FlexData packets containing attributes is not supported");
                }

                switch (fData.FlexType)
                {
                    case FlexDataType.Void:                    // [FALLTHRU]
                    case FlexDataType.Empty:
                    	// Void VarData, default type and nothing to set
                    	return new VarData();
                    case FlexDataType.EightByteFloatingPoint:
                        return new VarData(VarDataNumericSubtype.Dbl, fData.NumericAsFloatingPoint);
                    case FlexDataType.FourByteFloatingPoint:
                        return new VarData(VarDataNumericSubtype.Sgl, fData.NumericAsFloatingPoint);
                    case FlexDataType.FourByteSignedInteger:
                        return new VarData(VarDataNumericSubtype.I32, fData.NumericAsFloatingPoint);
                    case FlexDataType.TwoByteSignedInteger:
                        return new VarData(VarDataNumericSubtype.I16, fData.NumericAsFloatingPoint);
                    case FlexDataType.OneByteSignedInteger:
                        return new VarData(VarDataNumericSubtype.I8, fData.NumericAsFloatingPoint);
                    case FlexDataType.FourByteUnsignedInteger:
                  		return new VarData(VarDataNumericSubtype.U32, fData.NumericAsFloatingPoint);
                    case FlexDataType.TwoByteUnsignedInteger:
                    	return new VarData(VarDataNumericSubtype.U16, fData.NumericAsFloatingPoint);
                    case FlexDataType.OneByteUnsignedInteger:
                    	return new VarData(VarDataNumericSubtype.U8, fData.NumericAsFloatingPoint);
                    case FlexDataType.EightByteUnsignedInteger:
                        return new VarData(fData.NumericAsUnsignedInteger);
                    case FlexDataType.OneByteBoolean: // [FALLTHRU]
                    case FlexDataType.TwoByteBoolean:
                        return new VarData(fData.Boolean);
                    case FlexDataType.AnsiString:
                        return new VarData(fData.String, true);
                    case FlexDataType.Utf16String:
                        return new VarData(fData.String);
                    case FlexDataType.Binary:
                        return new VarData(fData.OneByteVector);
                    case FlexDataType.Timestamp: 
                        return new VarData(fData.Timestamp);
                }
            }
            else
            {
                throw new BadTypeException("Expected FlexData value");
            }

            throw new UnableToConvertException(string.Format(
                CultureInfo.InvariantCulture,
                "Conversion to native type from {0} is not supported",
                (varFlexData._value as FlexData).FlexType));
        }

        /// <summary>
        /// Retrieves the subelement from this VarData container at the passed in index
        /// </summary>
        /// <param name="index">The zero-based index into this container</param>
        /// <returns>A copy of the VarData at the index</returns>
        public VarData GetSubElementAtIndex(int index)
        {
            if (index < 0)
            {
                throw ExceptionHelpers.SetLabVIEWErrorCode(
                    new ArgumentOutOfRangeException("index", "index must be postive"),
                    -1967362041);
            }

            if (IsType(VarDataType.Vector))
            {
                IList<VarData> collection = (IList<VarData>)_value;
                if (index < collection.Count)
                {
                    return new VarData(collection[index]);
                }

                throw ExceptionHelpers.SetLabVIEWErrorCode(
                    new ArgumentOutOfRangeException("index", "VarDataType.Vector subelement index out of range"),
                    -1967362041);
            }

            if (IsType(VarDataType.Dictionary))
            {
                IDictionary<VarData, VarData> collection = (IDictionary<VarData, VarData>)_value;
                if (index < collection.Count)
                {
                    return new VarData(collection.ElementAt(index).Value);
                }

                throw ExceptionHelpers.SetLabVIEWErrorCode(
                    new ArgumentOutOfRangeException("index", "VarDataType.Dictionary subelement index out of range"),
                    -1967362041);
            }

            throw new BadTypeException(string.Format(
                CultureInfo.InvariantCulture,
                "VarData type {0} does not support GetSubelementAtIndex",
                DataType));
        }

        /// <summary>
        /// Retrieves the subelement as a key-value pair from this VarData container at the passed in index
        /// </summary>
        /// <param name="index">The zero-based index into this container</param>
        /// <returns>A copy of the key-value pair at the index</returns>
        public KeyValuePair<VarData, VarData> GetSubElementKeyValuePairAtIndex(int index)
        {
            if (index < 0)
            {
                throw ExceptionHelpers.SetLabVIEWErrorCode(
                    new ArgumentOutOfRangeException("index", "index must be postive"),
                    -1967362041);
            }

            if (IsType(VarDataType.Dictionary))
            {
                IDictionary<VarData, VarData> collection = (IDictionary<VarData, VarData>)_value;
                if (index < collection.Count)
                {
                    KeyValuePair<VarData, VarData> kvp = collection.ElementAt(index);
                    return new KeyValuePair<VarData, VarData>(
                        new VarData(kvp.Key),
                        new VarData(kvp.Value));
                }

                throw ExceptionHelpers.SetLabVIEWErrorCode(
                    new ArgumentOutOfRangeException("index", "VarDataType.Dictionary subelement index out of range"),
                    -1967362041);
            }

            throw new BadTypeException(string.Format(
                CultureInfo.InvariantCulture,
                "VarData type {0} does not support GetKeyValuePairAtIndex",
                DataType));
        }

        /// <summary>
        /// Retrieves the subelement from this VarData container with the passed in key
        /// </summary>
        /// <param name="key">The VarData key</param>
        /// <returns>The VarData for the key, or throws a BadTypeException</returns>
        public VarData GetSubElementForKey(VarData key)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(key, "key");

            if (IsType(VarDataType.Dictionary))
            {
                IDictionary<VarData, VarData> map = (IDictionary<VarData, VarData>)_value;
                VarData value;
                if (map.TryGetValue(key, out value))
                {
                    return new VarData(value);
                }

                throw ExceptionHelpers.SetLabVIEWErrorCode(new KeyNotFoundException(string.Format(
                    CultureInfo.InvariantCulture,
                    "key \"{0}\" not found in VarData dictionary",
                    key)),
                    -1967362038);
            }

            throw new BadTypeException(string.Format(
                CultureInfo.InvariantCulture,
                "VarData type {0} does not support GetSubelementForKey",
                DataType));
        }

        /// <summary>
        /// Determines whether this VarData dictionary contains the passed in key
        /// </summary>
        /// <param name="key">The VarData key</param>
        /// <returns>True if the key is found, false if the key is not found</returns>
        public bool ContainsKey(VarData key)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(key, "key");

            if (IsType(VarDataType.Dictionary))
            {
                IDictionary<VarData, VarData> map = (IDictionary<VarData, VarData>)_value;
                return map.ContainsKey(key);
            }

            throw new BadTypeException(string.Format(
                CultureInfo.InvariantCulture,
                "VarData type {0} does not support ContainsKey",
                DataType));
        }

        /// <summary>
        /// Inserts a new subelement into this VarData container at the passed in index
        /// </summary>
        /// <param name="index">The zero-based index into this container</param>
        /// <param name="newValue">The new subelement to insert</param>
        public void SetSubElementAtIndex(int index, VarData newValue)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(newValue, "newValue");

            if (IsType(VarDataType.Vector))
            {
                IList<VarData> collection = (IList<VarData>)_value;
                if (index >= collection.Count)
                {
                    if (newValue.IsNull)
                    {
                        return;
                    }

                    for (int ii = collection.Count; ii < index; ii++)
                    {
                        collection.Add(new VarData());
                    }

                    collection.Add(newValue);
                }
                else
                {
                    collection[index] = newValue;
                }
                
                return;
            }

            throw new BadTypeException(string.Format(
                CultureInfo.InvariantCulture,
                "VarData type {0} does not support SetSubelementAtIndex",
                DataType));
        }

        /// <summary>
        /// Sets or adds a new subelement into this VarData container with the passed in key
        /// </summary>
        /// <param name="key">Key for the new or updated subelement</param>
        /// <param name="newValue">The new subelement to insert</param>
        public void SetSubElementForKey(VarData key, VarData newValue)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(key, "key");
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(newValue, "newValue");

            if (IsType(VarDataType.Dictionary))
            {
                IDictionary<VarData, VarData> map = (IDictionary<VarData, VarData>)_value;
                map[key] = newValue;
                return;
            }

            throw new BadTypeException(string.Format(
                CultureInfo.InvariantCulture,
                "VarData type {0} does not support GetSubelementAtIndex",
                DataType));
        }

        #region Deserialization

        private void MakeDefault(VarDataType type)
        {
            object defaultObject = null;

            switch (type)
            {
                case VarDataType.Undefined:       // [FALLTHRU]
                case VarDataType.Null:            // [FALLTHRU]
                case VarDataType.Break:           // [FALLTHRU]
                case VarDataType.Pulse:           // [FALLTHRU]
                    defaultObject = null;
                    break;
                case VarDataType.Ansi:            // [FALLTHRU]
                case VarDataType.Raw:
                    defaultObject = new byte[0];
                    break;
                case VarDataType.Time64:          // [FALLTHRU]
                case VarDataType.Id64:
                    defaultObject = (ulong)0;
                    break;
                case VarDataType.Logical:
                    defaultObject = false;
                    break;
                case VarDataType.Numeric:
                    defaultObject = (double)0;
                    break;
                case VarDataType.Unicode:
                    defaultObject = string.Empty;
                    break;
                case VarDataType.AbsTime:          // [FALLTHRU]
                case VarDataType.RelativeTime:
                    defaultObject = new AbsTime(0);
                    break;
                case VarDataType.Vector:
                    defaultObject = new List<VarData>();
                    break;
                case VarDataType.Dictionary:
                    defaultObject = new Dictionary<VarData, VarData>();
                    break;
                case VarDataType.FlexData:
                    defaultObject = new FlexData();
                    break;
            }

            Assign(type, defaultObject);
        }

        /// <summary>
        /// Clears the instance to an 'empty' state
        /// </summary>
        public void Clear()
        {
            Assign(VarDataType.Null, null);
        }

        /// <summary>
        /// Changes this instance into a deep copy of another instance
        /// </summary>
        /// <param name="other">The other VarData instance that will be copied into this instance</param>
        public void CopyFrom(VarData other)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(other, "other");
            ValidateType(other.DataType, other._value);
            Flags = other.Flags;

            switch (other.DataType)
            {
                case VarDataType.Undefined:         // VAR_UNDEFINED
                case VarDataType.Null:              // VAR_NULL
                case VarDataType.Logical:           // VAR_BOOLEAN
                case VarDataType.Numeric:           // VAR_NUMERIC
                case VarDataType.Break:             // VAR_BREAK
                case VarDataType.Pulse:             // VAR_PULSE
                case VarDataType.Id64:              // VAR_ID64
                case VarDataType.Time64:            // VAR_TIME64
                case VarDataType.Unicode:           // VAR_UNICODE
                    _value = other._value;
                    break;
                case VarDataType.Ansi:              // VAR_ANSI
                case VarDataType.Raw:               // VAR_RAW
                {
                    byte[] bytes = (byte[])other._value;
                    _value = (byte[])bytes.Clone();
                }
                break;
                case VarDataType.AbsTime:           // VAR_ABS_TIME
                case VarDataType.RelativeTime:      // VAR_REL_TIME
                   _value = new AbsTime((AbsTime)other._value);
                    break;
                case VarDataType.Vector:            // VAR_ARRAY
                {
                    IList<VarData> children = (IList<VarData>)other._value;
                    List<VarData> newChildren = new List<VarData>(children.Count);
                    foreach (VarData child in children)
                    {
                        newChildren.Add(new VarData(child));
                    }
                    _value = newChildren;
                }
                break;
                case VarDataType.Dictionary:
                {
                    IDictionary<VarData, VarData> children = (IDictionary<VarData, VarData>)other._value;
                    SortedDictionary<VarData, VarData> newChildren = new SortedDictionary<VarData, VarData>();
                    foreach (KeyValuePair<VarData, VarData> entry in children)
                    {
                        newChildren.Add(new VarData(entry.Key), new VarData(entry.Value));
                    }
                    _value = newChildren;
                }
                break;
                case VarDataType.FlexData:          // VAR_FLEXDATA
                    _value = new FlexData((FlexData)other._value);
                    break;
                default:
                    throw new BadTypeException(string.Format(
                        CultureInfo.InvariantCulture,
                        "VarData type {0} not currently supported",
                        DataType));
            }
        }

        /// <summary>
        /// Get the size required to serialize this VarData instance
        /// </summary>
        public int SerializationSize
        {
            get { return sizeof(uint) + SerializationSizeWithoutSize; }
        }

        /// <summary>
        /// Writes this instance to a serialization stream
        /// </summary>
        /// <param name="stream">The stream to which to serialize this instance</param>
        public void Serialize(BinaryWriter stream)
        {
            /// <remarks>
            /// Format:
            /// DWORD   = Size of the flags and value that follow, in bytes
            /// DWORD   = Flags: bits 0-15 = Data Type, bits 16-31 = Sub Type
            /// Boolean = 1 byte
            /// Numeric = Double
            /// Variant Array: Flags + DWORD = element count + repeated VarData
            /// Empty variant: flags = VAR_UNDEFINED, size should be 4, there should be no extra data
            /// NULL variant: flags = VAR_NULL, size should be 4, there should be no extra data
            /// Dictionary variant: flags = VAR_DICTIONARY, extra data
            /// is DWORD = number of key/value pairs followed by those number of VarData pairs.
            /// FlexData variant: flags = VAR_FLEXDATA, extra data is flexdata payload
            /// </remarks>
            int size = SerializationSizeWithoutSize;
            LittleEndian.Serialize((uint)size, stream);
            SerializeCore(stream);
        }

        /// <summary>
        /// Gets the size in bytes required to serialize the value contained in this VarData, but not the flags or the size field itself
        /// </summary>
        public int ValueSerializationSize
        {
            get
            {
                switch (DataType)
                {
                    case VarDataType.Undefined:       // [FALLTHRU]
                    case VarDataType.Null:            // [FALLTHRU]
                    case VarDataType.Break:           // [FALLTHRU]
                    case VarDataType.Pulse:           // [FALLTHRU]
                        return 0;
                    case VarDataType.Ansi:            // [FALLTHRU]
                    case VarDataType.Raw:             // [FALLTHRU]
                        return sizeof(uint) + ((byte[])_value).Length;
                    case VarDataType.Time64:          // [FALLTHRU]
                    case VarDataType.Id64:
                        return sizeof(ulong);
                    case VarDataType.Logical:
                        return sizeof(bool);
                    case VarDataType.Numeric:
                        return sizeof(double);
                    case VarDataType.Unicode:
                        return LittleEndian.SerializationSizeForUtf16String((string)_value);
                    case VarDataType.AbsTime:         // [FALLTHRU]
                    case VarDataType.RelativeTime:
                        return sizeof(uint) * 4;
                    case VarDataType.Vector:
                    {
                        int total = sizeof(uint);	// for array count
                        IList<VarData> collection = (IList<VarData>)_value;
                        foreach (VarData element in collection)
                        {
                            total += element.SerializationSizeWithoutSize;
                        }

                        return total;
                    }
                    case VarDataType.Dictionary:
                    {
                        int total = sizeof(uint); // for dictionary key value count
                        IDictionary<VarData, VarData> collection = (IDictionary<VarData, VarData>)_value;
                        foreach (KeyValuePair<VarData, VarData> pair in collection)
                        {
                            total += pair.Key.SerializationSizeWithoutSize;
                            total += pair.Value.SerializationSizeWithoutSize;
                        }

                        return total;
                    }
                    case VarDataType.FlexData:
                        return ((FlexData)_value).SerializationSize;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>
        /// Gets the size in bytes required to serialize this VarData, not including the 4-byte size field
        /// </summary>
        private int SerializationSizeWithoutSize
        {
            get { return sizeof(uint) + ValueSerializationSize; } // (uint) - for flags field
        }


        private void SerializeCore(BinaryWriter stream)
        {
            LittleEndian.Serialize(Flags, stream);
            switch (DataType)
            {
                case VarDataType.Undefined:       // [FALLTHRU]
                case VarDataType.Null:            // [FALLTHRU]
                case VarDataType.Break:           // [FALLTHRU]
                case VarDataType.Pulse:           // [FALLTHRU]
                    break;
                case VarDataType.Logical:
                    LittleEndian.Serialize((bool)_value, stream);
                    break;
                case VarDataType.Ansi: // [FALLTHRU]
                case VarDataType.Raw:
                {
                    byte[] value = (byte[])_value;
                    uint count = (uint)value.Length;
                    LittleEndian.Serialize(count, stream);
                    stream.Write(value);
                }
                break;
                case VarDataType.Time64: // [FALLTHRU]
                case VarDataType.Id64:
                    LittleEndian.Serialize((ulong)_value, stream);
                    break;
                case VarDataType.Numeric:
                    LittleEndian.Serialize((double)_value, stream);
                    break;
                case VarDataType.Unicode:
                    LittleEndian.SerializeUtf16String((string)_value, stream);
                    break;
                case VarDataType.AbsTime: // [FALLTHRU]
                case VarDataType.RelativeTime:
                    LittleEndian.Serialize((AbsTime)_value, stream);
                    break;
                case VarDataType.Dictionary:
                {
                    IDictionary<VarData, VarData> collection = (IDictionary<VarData, VarData>)_value;
                    LittleEndian.Serialize((uint)collection.Count, stream);
                    foreach (KeyValuePair<VarData, VarData> pair in collection)
                    {
                        pair.Key.SerializeCore(stream);
                        pair.Value.SerializeCore(stream);
                    }
                }
                break;

                case VarDataType.Vector:
                {
                    IList<VarData> collection = (IList<VarData>)_value;
                    var count = (uint)collection.Count;
                    LittleEndian.Serialize(count, stream);
                    foreach (VarData element in collection)
                    {
                        element.SerializeCore(stream);
                    }
                }
                break;
                case VarDataType.FlexData:
                    LittleEndian.Serialize((FlexData)_value, stream);
                    break;
                default:
                    throw new BadTypeException(string.Format(
                        CultureInfo.InvariantCulture,
                        "VarData type {0} not currently supported",
                        DataType));
            }
        }

        /// <summary>
        /// Parses this instance from a deserialization stream
        /// </summary>
        /// <param name="stream">The stream from which to deserialize this instance</param>
        public void Deserialize(BinaryReader stream)
        {
            uint size;
            LittleEndian.Deserialize(out size, stream);

            long startPosition = stream.BaseStream.Position;
            try
            {
                DeserializeCore(stream);
            }
            catch (IOException)
            {
                CleanupAfterDeserializationError(stream, startPosition, size);
                throw;
            }
            catch (Exception ex)
            {
                CleanupAfterDeserializationError(stream, startPosition, size);
                throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("unexpected error during deserialization", ex),
                    -1967362028);
            }

            long endPosition = stream.BaseStream.Position;
            if (endPosition - startPosition > size)
            {
                CleanupAfterDeserializationError(stream, startPosition, size);
                throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("deserialized VarData did not match size field"),
                    -1967362028);
            }
        }

        /// <summary>
        /// Cleans up an error encountered deserializing a VarData
        /// </summary>
        /// <param name="stream">the stream</param>
        /// <param name="startPosition">the position in the stream where the size field of the VarData can be found</param>
        /// <param name="serializedSize">the serialized size of the VarData that was bad</param>
        private void CleanupAfterDeserializationError(BinaryReader stream, long startPosition, uint serializedSize)
        {
            // leave things clean
            Clear();

            // position the stream to be after the thing we were trying to deserialize
            stream.BaseStream.Seek(startPosition, SeekOrigin.Begin);
            stream.BaseStream.Seek(serializedSize, SeekOrigin.Current);
        }

        /// <summary>
        /// Parses this instance, without its size field, from a deserialization stream
        /// </summary>
        /// <param name="stream">The stream from which to deserialize this instance</param>
        public void DeserializeCore(BinaryReader stream)
        {
            uint flags;
            LittleEndian.Deserialize(out flags, stream);
            Flags = flags;
            _value = null;
            switch (DataType)
            {
                case VarDataType.Undefined:       // [FALLTHRU]
                case VarDataType.Null:            // [FALLTHRU]
                case VarDataType.Break:           // [FALLTHRU]
                case VarDataType.Pulse:           // [FALLTHRU]
                    break;
                case VarDataType.Logical:
                {
                    bool val;
                    LittleEndian.Deserialize(out val, stream);
                    _value = val;
                }
                break;
                case VarDataType.Ansi: // [FALLTHRU]
                case VarDataType.Raw:
                {
                    uint count;
                    LittleEndian.Deserialize(out count, stream);
                    if (count > int.MaxValue)
                    {
                        throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("buffer is too big for this platform"),
                            -1967362028);
                    }
                    byte[] buffer = stream.ReadBytes((int)count);
                    if (buffer.Length < count)
                    {
                        throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("buffer underflow"),
                            -1967362028);
                    }
                    _value = buffer;
                }
                break;
                case VarDataType.Time64: // [FALLTHRU]
                case VarDataType.Id64:
                    unchecked
                    {
                        ulong number;
                        LittleEndian.Deserialize(out number, stream);
                        _value = number;
                    }
                    break;
                case VarDataType.Numeric:
                    {
                        double number;
                        LittleEndian.Deserialize(out number, stream);
                        _value = number;
                    }
                    break;
                case VarDataType.Unicode:
                {
                    string word;
                    LittleEndian.DeserializeUtf16String(out word, stream);
                    _value = word;
                }
                break;
                case VarDataType.AbsTime: // [FALLTHRU]
                case VarDataType.RelativeTime:
                {
                    AbsTime time = new AbsTime();
                    time.Deserialize(stream);
                    _value = time;
                }
                break;
                case VarDataType.Dictionary:
                {
                    SortedDictionary<VarData, VarData> map = new SortedDictionary<VarData, VarData>();
                    uint count;
                    LittleEndian.Deserialize(out count, stream);
                    if (count > int.MaxValue)
                    {
                        throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("vector is too big for this platform"),
                            -1967362028);
                    }

                    for (uint ii = 0; ii < count; ii++)
                    {
                        VarData key = new VarData();
                        key.DeserializeCore(stream);
                        VarData value = new VarData();
                        value.DeserializeCore(stream);
                        map[key] = value;
                    }
                    _value = map;
                }
                break;
                case VarDataType.Vector:
                {
                    uint count;
                    LittleEndian.Deserialize(out count, stream);
                    if (count > int.MaxValue)
                    {
                        throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException("vector is too big for this platform"),
                            -1967362028);
                    }

                    List<VarData> vector = new List<VarData>();
                    for (int ii = 0; ii < count; ii++)
                    {
                        VarData value = new VarData();
                        value.DeserializeCore(stream);
                        vector.Add(value);
                    }
                    _value = vector;
                }
                break;
                case VarDataType.FlexData:
                {
                    FlexData flexData = new FlexData();
                    LittleEndian.Deserialize(flexData, stream);
                    _value = flexData;
                }
                break;
                default:
                    throw ExceptionHelpers.SetLabVIEWErrorCode(new EndOfStreamException(string.Format(
                        CultureInfo.InvariantCulture,
                        "VarData type {0} not currently supported",
                        DataType)),
                        -1967362028);
            }
        }
        #endregion

        #region Formatting

        /// <summary>
        /// Returns a <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </summary>
        /// <returns>
        /// A <see cref="T:System.String"/> that represents the current <see cref="T:System.Object"/>.
        /// </returns>
        /// <remarks>
        /// This does not convert between native LabVIEW types and .Net types, so a lot of the data will come out
        /// as numbers
        /// </remarks>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public override string ToString()
        {
            string value;
            switch (DataType)
            {
                case VarDataType.Undefined:
                    value = "VAR_UNDEFINED";
                    break;
                case VarDataType.Null:
                    value = "VAR_NULL";
                    break;
                case VarDataType.Logical:
                    value = _value.ToString();
                    break;
                case VarDataType.Numeric:
                    value = string.Format(CultureInfo.InvariantCulture, "{0}", _value);
                    break;
                case VarDataType.Break:
                    value = "VAR_BREAK";
                    break;
                case VarDataType.Pulse:
                    value = "VAR_PULSE";
                    break;
                case VarDataType.Id64:
                    value = string.Format(CultureInfo.InvariantCulture, "0x{0:X16}", _value);
                    break;
                case VarDataType.Time64:
                    value = string.Format(CultureInfo.InvariantCulture, "Time64:0x{0:X16}", _value);
                    break;
                case VarDataType.Ansi:
                {
                    byte[] bytes = (byte[])_value;
                    Encoding encoding = LittleEndian.AnsiEncodingForPlatform;
                    value = new string(encoding.GetChars(bytes));
                }
                    break;
                case VarDataType.Unicode:
                    value = (string)_value;
                    break;
                case VarDataType.AbsTime:
                    value = _value.ToString();
                    break;
                case VarDataType.RelativeTime:
                {
                    double seconds = ((AbsTime)_value).AsSecondsSince1904;
                    value = string.Format(CultureInfo.InvariantCulture, "RelativeTime:{0}", seconds);
                }
                    break;
                case VarDataType.Vector:
                {
                    IList<VarData> collection = (IList<VarData>)_value;
                    StringBuilder sb = new StringBuilder("VECTOR{");
                    bool first = true;
                    foreach (VarData value1 in collection)
                    {
                        if (!first)
                        {
                            sb.Append(',');
                        }
                        else
                        {
                            first = false;
                        }

                        sb.Append(value1.ToString());
                    }
                    sb.Append('}');
                    value = sb.ToString();
                }
                break;
                case VarDataType.Dictionary:
                {
                    IDictionary<VarData, VarData> collection = (IDictionary<VarData, VarData>)_value;
                    StringBuilder sb = new StringBuilder("DICTIONARY:{");
                    bool first = true;
                    foreach (KeyValuePair<VarData, VarData> entry in collection)
                    {
                        if (!first)
                        {
                            sb.Append(',');
                        }
                        else
                        {
                            first = false;
                        }

                        sb.Append(entry.Key.ToString());
                        sb.Append(':');
                        sb.Append(entry.Value.ToString());
                    }
                    sb.Append('}');
                    value = sb.ToString();
                }
                break;
                case VarDataType.Raw:
                    {
                        byte[] bytes = (byte[])_value;
                        value = string.Format(CultureInfo.InvariantCulture, "VAR_RAW({0} bytes)", bytes.Length);
                    }
                    break;
                case VarDataType.FlexData:
                    value = string.Format(CultureInfo.InvariantCulture, "FlexData:{{{0}}}", _value);
                    break;
                default:
                    value = "{Unsupported Type}";
                    break;
            }

            return value;
        }
        #endregion
        /// <summary>
        /// Sees if the VarDataType and the value passed in are compatible
        /// </summary>
        /// <param name="type">the VarDataType</param>
        /// <param name="value">the value</param>
        private static void ValidateType(VarDataType type, object value)
        {
            DSCArgumentValidation.DSCVerifyIsValidEnumValue(type, "type");
            bool matches = false;
            switch (type)
            {
                case VarDataType.Undefined: // [FALLTHRU]
                case VarDataType.Null: // [FALLTHRU]
                case VarDataType.Break: // [FALLTHRU]
                case VarDataType.Pulse:
                    matches = null == value;
                    break;
                case VarDataType.Ansi: // [FALLTHRU]
                case VarDataType.Raw:
                    matches = value is byte[];
                    break;
                case VarDataType.Time64: // [FALLTHRU]
                case VarDataType.Id64:
                    matches = value is ulong;
                    break;
                case VarDataType.Logical:
                    matches = value is bool;
                    break;
                case VarDataType.Numeric:
                    matches = value is double;
                    break;
                case VarDataType.Unicode:
                    matches = value is string;
                    break;
                case VarDataType.AbsTime: // [FALLTHRU]
                case VarDataType.RelativeTime:
                    matches = value is AbsTime;
                    break;
                case VarDataType.Vector:
                {
                    IList<VarData> collection = value as IList<VarData>;
                    if (collection != null)
                    {
                        matches = true;
                        foreach (VarData data in collection)
                        {
                            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(data, "null value in VarDataType.Vector");
                        }
                    }
                }
                break;
                case VarDataType.Dictionary:
                    matches = value is IDictionary<VarData, VarData>;
                    break;
                case VarDataType.FlexData:
                    matches = value is FlexData;
                    break;
            }

            if (!matches)
            {
                throw new BadTypeException(string.Format(
                    CultureInfo.InvariantCulture,
                    "VarData type {0} did not match value {1}",
                    type,
                    value));
            }
        }

        #region Equality

        /// <summary>
        /// Compares this instance to another instance
        /// </summary>
        /// <param name="other">The other instance to which we are comparing.</param>
        /// <returns>A value less than 0 if this instance is less than the other instance;
        /// A value greater than 0 if this instance is greater than the other instance;
        /// A value equal to zero if this instance is equal to the other instance.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "TODO")]
        public int CompareTo(VarData other)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(other, "other");
            if (ReferenceEquals(this, other))
            {
                return 0;
            }

            if (DataType != other.DataType)
            {
                return (ushort)DataType - (ushort)other.DataType;
            }

            switch (DataType)
            {
                case VarDataType.Undefined:                 // [FALLTHRU]
                case VarDataType.Null:                      // [FALLTHRU]
                case VarDataType.Break:                     // [FALLTHRU]
                case VarDataType.Pulse:                     // [FALLTHRU]
				    return 0;
                case VarDataType.Ansi:
                {
                    string string1 = ToString();
                    string string2 = other.ToString();
                    int sc = StringComparer.CurrentCultureIgnoreCase.Compare(string1, string2);
                    if (sc != 0)
                    {
                        return sc;
                    }

                    return string1.Length - string2.Length;
                }
                case VarDataType.Time64: // [FALLTHRU]
                case VarDataType.Id64:
                    return ((ulong)_value).CompareTo((ulong)other._value);
                case VarDataType.Logical:
                    return ((bool)_value).CompareTo((bool)other._value);
                case VarDataType.Numeric:
                    return ((double)_value).CompareTo((double)other._value);
                case VarDataType.Raw:
                {
                    byte[] thisValue = (byte[])_value;
                    byte[] otherValue = (byte[])other._value;
                    int count = Math.Min(thisValue.Length, otherValue.Length);

                    for (int ii = 0; ii < count; ii++)
                    {
                        int c = thisValue[ii].CompareTo(otherValue[ii]);

                        if (c != 0)
                        {
                            return c;
                        }
                    }

                    return thisValue.Length - otherValue.Length;
                }
                case VarDataType.Unicode:
                    return StringComparer.CurrentCultureIgnoreCase.Compare((string)_value, (string)other._value);
                case VarDataType.AbsTime: // [FALLTHRU]
                case VarDataType.RelativeTime:
                    return ((AbsTime)_value).CompareTo((AbsTime)other._value);
                case VarDataType.Dictionary:
                {
                    IDictionary<VarData, VarData> thisValue = (IDictionary<VarData, VarData>)_value;
                    IDictionary<VarData, VarData> otherValue = (IDictionary<VarData, VarData>)other._value;
                    int count = Math.Min(thisValue.Count, otherValue.Count);

                    for (int ii = 0; ii < count; ii++)
                    {
                        KeyValuePair<VarData, VarData> entry1 = thisValue.ElementAt(ii);
                        KeyValuePair<VarData, VarData> entry2 = otherValue.ElementAt(ii);
                        int c = entry1.Key.CompareTo(entry2.Key);

                        if (c != 0)
                        {
                            return c;
                        }

                        c = entry1.Value.CompareTo(entry2.Value);

                        if (c != 0)
                        {
                            return c;
                        }
                    }

                    return thisValue.Count - otherValue.Count;
                }
                case VarDataType.Vector:
                {
                    IList<VarData> thisValue = (IList<VarData>)_value;
                    int thisCount = thisValue.Count;
                    IList<VarData> otherValue = (IList<VarData>)other._value;
                    int otherCount = otherValue.Count;
                    int count = Math.Min(thisCount, otherCount);

                    for (int ii = 0; ii < count; ii++)
                    {
                        int c = thisValue[ii].CompareTo(otherValue[ii]);

                        if (c != 0)
                        {
                            return c;
                        }
                    }

                    /*
                       * If the two arrays have different lengths, the shorter
                       * array is "equal" to the start of the larger array if
                       * the larger array's extra elements are Null.
                       */
                    if (thisCount > otherCount)
                    {
                        for (int ii = count; ii < thisCount; ii++)
                        {
                            if (!thisValue[ii].IsNull)
                            {
                                return +1;
                            }
                        }
                    }
                    else if (otherCount > thisCount)
                    {
                        for (int ii = count; ii < otherCount; ii++)
                        {
                            if (!otherValue[ii].IsNull)
                            {
                                return -1;
                            }
                        }
                    }

                    return 0;
                }
                case VarDataType.FlexData:
                    return ((FlexData)_value).CompareTo((FlexData)other._value);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Compares this instance to another VarData instance
        /// </summary>
        /// <param name="other">the other instance</param>
        /// <returns>true if they are equal, false otherwise</returns>
        public bool Equals(VarData other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            return 0 == CompareTo(other);
        }

        /// <summary>
        /// Gets the hash code for this instance
        /// </summary>
        /// <returns>An int that represents the hash code for this instance</returns>
        public override int GetHashCode()
        {
            int code = 0;
            code ^= _dataType.GetHashCode();
            code ^= _subtype.GetHashCode();
            switch (_dataType)
            {
                case VarDataType.Ansi:
                    code ^= StringComparer.CurrentCultureIgnoreCase.GetHashCode(ToString());
                    break;
                case VarDataType.Unicode:
                    code ^= StringComparer.CurrentCultureIgnoreCase.GetHashCode((string)_value);
                    break;
                case VarDataType.Raw:               // [FALLTHRU]
                case VarDataType.Vector:            // [FALLTHRU]
                case VarDataType.Dictionary:
                    break;
                default:
                    code ^= null == _value ? 0 : _value.GetHashCode();
                    break;
            }
            return code;
        }

        /// <summary>
        /// Cmpares this instance to another instance
        /// </summary>
        /// <param name="obj">the other instance</param>
        /// <returns>true if they are equal, false otherewise</returns>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            VarData other = obj as VarData;
            return null != other && Equals(other);
        }

        /// <summary>
        /// Tests if two objects are equal; overloads the equality operator for this type
        /// </summary>
        /// <param name="left">the left side of the = sign</param>
        /// <param name="right">the right side of the = sign</param>
        /// <returns>true if they are equal, false otherwise</returns>
        public static bool operator ==(VarData left, VarData right)
        {
            if (!ReferenceEquals(left, null))
            {
                return left.Equals(right);
            }

            return ReferenceEquals(right, null);
        }

        /// <summary>
        /// Tests if two objects are not the same; overloads the inequality operator for this type
        /// </summary>
        /// <param name="left">the left side of the != sign</param>
        /// <param name="right">the right side of the != sign</param>
        /// <returns>true if they are not equal, false otherwise</returns>
        public static bool operator !=(VarData left, VarData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Implements relative comparison operator less-than
        /// </summary>
        /// <param name="left">The left-hand operand of the relational comparison operator</param>
        /// <param name="right">The right-hand operand of the relational comparison operator</param>
        /// <returns>True if the left operand is less than the right operand, False otherwise.</returns>
        public static bool operator <(VarData left, VarData right)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(left, "left");
            return left.CompareTo(right) < 0;
        }

        /// <summary>
        /// Implements relative comparison operator less-than-or-equal-to
        /// </summary>
        /// <param name="left">The left-hand operand of the relational comparison operator</param>
        /// <param name="right">The right-hand operand of the relational comparison operator</param>
        /// <returns>True if the left operand is less than the right operand or equal to, False otherwise.</returns>
        public static bool operator <=(VarData left, VarData right)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(left, "left");
            return left.CompareTo(right) <= 0;
        }

        /// <summary>
        /// Implements relative comparision operator greater-than
        /// </summary>
        /// <param name="left">The left-hand operand of the relational comparison operator</param>
        /// <param name="right">The right-hand operand of the relational comparison operator</param>
        /// <returns>True if the left operand is greated than the right operand, False otherwise.</returns>
        public static bool operator >(VarData left, VarData right)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(left, "left");
            return left.CompareTo(right) > 0;
        }

        /// <summary>
        /// Implements relative comparision operator greater-than-or-equal-to
        /// </summary>
        /// <param name="left">The left-hand operand of the relational comparison operator</param>
        /// <param name="right">The right-hand operand of the relational comparison operator</param>
        /// <returns>True if the left operand is greated than the right operand or equal to, False otherwise.</returns>
        public static bool operator >=(VarData left, VarData right)
        {
            DSCArgumentValidation.DSCVerifyArgumentIsNotNull(left, "left");
            return left.CompareTo(right) >= 0;
        }
        #endregion
    }
}
