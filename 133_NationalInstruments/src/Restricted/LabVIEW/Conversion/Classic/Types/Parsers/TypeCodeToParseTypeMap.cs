/*
 * Turns a stream of classic type descriptors into BaseType model objects, one small parser class
 * per TypeCode. Each parser is a shared MEF export tagged with its TypeCode.
 * TypeCodeToParseTypeMap gathers all of them into a dictionary once composition finishes. A caller
 * looks up the parser for a type code it has already read and calls Parse with a TypeParser. The
 * parser then reads any further fields from typeParser.Reader in a fixed order, or delegates to
 * TypeParser and ParseTypeBase helpers, and returns a new type instance. All parsers share that
 * one reader, so each must consume exactly the bytes its descriptor holds, or every later
 * descriptor is read from the wrong offset.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ComponentModel.Composition;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Composition;


namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers
{
    /// <summary>
    /// Handles refnum descriptors, which begin with an Int16 subtype code that selects the concrete
    /// refnum class and how much more is read for it.
    /// </summary>
    [ExportParseType(TypeCode.Refnum), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseRefnum : ParseTypeBase, IParseType
    {
        /// <summary>
        /// Reads the subtype and dispatches it. Most subtypes read only an identifier. The external
        /// and user-defined kinds read further data after the identifier. Menu reads nothing beyond
        /// the subtype, and DataVal reads one trailing byte.
        /// </summary>
        public BaseType Parse(TypeParser typeParser)
        {
            RefnumTypeCode subType = (RefnumTypeCode)typeParser.Reader.ReadInt16();
            switch (subType)
            {
                case RefnumTypeCode.Generic:
                    return ParseRefnumType<GenericRefnumType>(typeParser, subType);
                case RefnumTypeCode.DataLog:
                    return ParseRefnumType<DataLogRefnumType>(typeParser, subType);
                case RefnumTypeCode.ByteStream:
                    return ParseRefnumType<ByteStreamRefnumType>(typeParser, subType);
                case RefnumTypeCode.Device:
                    return ParseRefnumType<DeviceRefnumType>(typeParser, subType);
                case RefnumTypeCode.Occur:
                    return ParseRefnumType<OccurrenceRefnumType>(typeParser, subType);
                case RefnumTypeCode.TCPNetConn:
                    return ParseRefnumType<TCPRefnumType>(typeParser, subType);
                case RefnumTypeCode.Auto:
                    return ParseRefnumType<AutomationRefnumType>(typeParser, subType);
                case RefnumTypeCode.LVObj:
                    return ParseRefnumType<LabVIEWObjectRefnumType>(typeParser, subType);
                case RefnumTypeCode.Menu:
                    // Menu returns a bare instance without calling ParseRefnumId, so no identifier
                    // is read and Identifier is left at whatever MenuRefnumType's constructor
                    // sets.
                    return new MenuRefnumType();
                case RefnumTypeCode.Imaq:
                    return ParseExternalRefnumType<IMAQRefnumType>(typeParser, subType);
                case RefnumTypeCode.DataSocket:
                    return ParseRefnumType<DataSocketRefnumType>(typeParser, subType);
                case RefnumTypeCode.Visa:
                    return ParseExternalRefnumType<VISARefnumType>(typeParser, subType);
                case RefnumTypeCode.IVI:
                    return ParseExternalRefnumType<IVIRefnumType>(typeParser, subType);
                case RefnumTypeCode.UDPNetConn:
                    return ParseRefnumType<UDPRefnumType>(typeParser, subType);
                case RefnumTypeCode.Notifier:
                    return ParseRefnumType<NotifierRefnumType>(typeParser, subType);
                case RefnumTypeCode.Queue:
                    return ParseRefnumType<QueueRefnumType>(typeParser, subType);
                case RefnumTypeCode.IrDANetConn:
                    return ParseRefnumType<IrDARefnumType>(typeParser, subType);
                case RefnumTypeCode.GenClass:
                    return ParseUserDefinedBaseRefnumType<UserDefinedRefnumType>(typeParser, subType);
                case RefnumTypeCode.GenClassTag:
                    return ParseUserDefinedBaseRefnumType<UserDefinedTagRefnumType>(typeParser, subType);
                case RefnumTypeCode.GenClassTagFlatten:
                    return ParseUserDefinedBaseRefnumType<UserDefinedTagFlattenRefnumType>(typeParser, subType);
                case RefnumTypeCode.EventRegistration:
                    return ParseRefnumType<EventRegistrationReferenceType>(typeParser, subType);
                case RefnumTypeCode.DotNet:
                    return ParseRefnumType<DotNetRefnumType>(typeParser, subType);
                case RefnumTypeCode.UserEvent:
                    return ParseRefnumType<UserEventRefnumType>(typeParser, subType);
                case RefnumTypeCode.Callback:
                    return ParseRefnumType<CallbackRefnumType>(typeParser, subType);
                case RefnumTypeCode.UDClassInstance:
                    return ParseRefnumType<UserDefinedClassInstanceRefnumType>(typeParser, subType);
                case RefnumTypeCode.BtNetConn:
                    return ParseRefnumType<BluetoothRefnumType>(typeParser, subType);
                case RefnumTypeCode.DataVal:
                    // The DataVal flag byte follows the identifier in the stream, so it must be
                    // read only after ParseRefnumType has returned.
                    DataValueRefnumType dataValue = ParseRefnumType<DataValueRefnumType>(typeParser, subType);
                    // Any nonzero byte counts as true; for example, both 1 and 255 mark the refnum
                    // as external.
                    dataValue.IsExternal = (typeParser.Reader.ReadByte() != 0);
                    return dataValue;
                case RefnumTypeCode.FIFO:
                    return ParseRefnumType<FIFORefnumType>(typeParser, subType);
                case RefnumTypeCode.TDMSFile:
                    return ParseRefnumType<TDMSFileRefnumType>(typeParser, subType);
                case RefnumTypeCode.PythonSession:
                    return ParseRefnumType<PythonSessionRefnumType>(typeParser, subType);
                case RefnumTypeCode.TransportLayerSecurityConfiguration:
                    return ParseRefnumType<TransportLayerSecurityConfigurationRefnumType>(typeParser, subType);
                default:
                    // An unlisted subtype stops parsing with InvalidDataException rather than
                    // returning a partial type, because the bytes that follow could not be sized
                    // correctly.
                    throw new System.IO.InvalidDataException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Refnum subtype {0} not implemented", subType));
            }
        }
        /// <summary>
        /// Common path for refnums: it creates T with its parameterless constructor and fills
        /// Identifier from ParseRefnumId, which gets the subtype so the helper can vary by kind.
        /// </summary>
        private T ParseRefnumType<T>(TypeParser typeParser, RefnumTypeCode subType) where T : RefnumType, new()
        {
            T refnumType = new T();
            refnumType.Identifier = ParseRefnumId(subType, typeParser);
            return refnumType;
        }

        /// <summary>
        /// Reads the identifier first and then lets TypeParser.ParseExternalRefnum fill the
        /// external-refnum data on the same instance. Both steps share the reader, so the order
        /// fixes which bytes each one consumes.
        /// </summary>
        private T ParseExternalRefnumType<T>(TypeParser typeParser, RefnumTypeCode subType) where T : ExternalRefnumType, new()
        {
            var type = ParseRefnumType<T>(typeParser, subType);
            typeParser.ParseExternalRefnum(type);
            return type;
        }

        /// <summary>
        /// Builds on the external-refnum path and also stamps the result with the parser's current
        /// format version.
        /// </summary>
        private T ParseUserDefinedBaseRefnumType<T>(TypeParser typeParser, RefnumTypeCode subType) where T : UserDefinedBaseRefnumType, new()
        {
            var type = ParseExternalRefnumType<T>(typeParser, subType);
            // Version comes from typeParser.VersionFeatures, not from the stream, so this line
            // consumes no bytes.
            type.Version = typeParser.VersionFeatures.Version;

            return type;
        }
    }

    /// <summary>
    /// The pointer-to-code descriptor carries only a reference to another type, resolved through
    /// ReadTypeIndexAndGetType.
    /// </summary>
    [ExportParseType(TypeCode.PointerToCode), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParsePointerToCode : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new PointerToType
            {
                ElementType = typeParser.ReadTypeIndexAndGetType()
            };
        }
    }

    /// <summary>
    /// Plain extended-precision numeric: only the common numeric fields are parsed, with no units.
    /// </summary>
    [ExportParseType(TypeCode.Extended), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseExtended : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ExtendedType type = new ExtendedType();
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Unit-bearing single: ParseNumberUnits is called before ParseNumberBase, so units are
    /// consumed from the shared reader first. Swapping the two calls would change which bytes each
    /// helper sees. The result is the same SingleType used for unitless singles.
    /// </summary>
    [ExportParseType(TypeCode.UnitSingle), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseUnitSingle : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            SingleType type = new SingleType();
            // The unit data precedes the base numeric data. The same order appears in every Unit*
            // parser in this document.
            ParseNumberUnits(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Unit-bearing double, with the same units-then-base order as the other unit parsers,
    /// producing an ordinary DoubleType.
    /// </summary>
    [ExportParseType(TypeCode.UnitDouble), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseUnitDouble : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            DoubleType type = new DoubleType();
            ParseNumberUnits(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Unit-bearing extended. It differs from ParseExtended only by the ParseNumberUnits call
    /// before the base fields.
    /// </summary>
    [ExportParseType(TypeCode.UnitExtended), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseUnitExtended : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ExtendedType type = new ExtendedType();
            ParseNumberUnits(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Complex single without units, so only ParseNumberBase runs.
    /// </summary>
    [ExportParseType(TypeCode.ComplexSingle), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseComplexSingle : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ComplexSingleType type = new ComplexSingleType();
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Complex double without units, parsed through the common numeric helper alone.
    /// </summary>
    [ExportParseType(TypeCode.ComplexDouble), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseComplexDouble : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ComplexDoubleType type = new ComplexDoubleType();
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Complex extended with units, read in units-then-base order into the same ComplexExtendedType
    /// as the unitless code.
    /// </summary>
    [ExportParseType(TypeCode.UnitComplexExtended), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseUnitComplexExtended : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ComplexExtendedType type = new ComplexExtendedType();
            ParseNumberUnits(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Complex single with units; unit data is read before the base numeric data.
    /// </summary>
    [ExportParseType(TypeCode.UnitComplexSingle), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseUnitComplexSingle : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ComplexSingleType type = new ComplexSingleType();
            ParseNumberUnits(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Complex double with units; unit data is read before the base numeric data.
    /// </summary>
    [ExportParseType(TypeCode.UnitComplexDouble), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseUnitComplexDouble : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ComplexDoubleType type = new ComplexDoubleType();
            ParseNumberUnits(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Complex extended without units, so only the common numeric fields are parsed.
    /// </summary>
    [ExportParseType(TypeCode.ComplexExtended), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseComplexExtended : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ComplexExtendedType type = new ComplexExtendedType();
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Enums are modelled as unsigned integer types. The enumeration data is parsed before the
    /// common numeric fields, and the same order holds for the 16- and 32-bit variants below.
    /// </summary>
    [ExportParseType(TypeCode.EnumUInt8), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseEnumUInt8 : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            UInt8Type type = new UInt8Type();
            // ParseEnumeration runs before ParseNumberBase. Reversing them would hand each helper
            // the other's bytes.
            ParseEnumeration(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// 16-bit enum: enumeration data first, then the numeric base, on a UInt16Type.
    /// </summary>
    [ExportParseType(TypeCode.EnumUInt16), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseEnumUInt16 : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            UInt16Type type = new UInt16Type();
            ParseEnumeration(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// 32-bit enum: enumeration data first, then the numeric base, on a UInt32Type.
    /// </summary>
    [ExportParseType(TypeCode.EnumUInt32), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseEnumUInt32 : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            UInt32Type type = new UInt32Type();
            ParseEnumeration(type, typeParser);
            ParseNumberBase(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Measure-data descriptors carry only an Int16 sub-code. Each sub-code maps to a fixed model
    /// type, and nothing else is read from the stream.
    /// </summary>
    [ExportParseType(TypeCode.MeasureData), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseMeasureData : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            // The sub-code selects the element type of an analog waveform, or one of the
            // non-waveform kinds such as timestamp, digital table, digital waveform or express
            // data.
            MeasureDataTypeCode dataType = (MeasureDataTypeCode)typeParser.Reader.ReadInt16();
            switch (dataType)
            {
                case MeasureDataTypeCode.UniformInt16:
                    return new AnalogWaveformType<Int16Type>();
                case MeasureDataTypeCode.UniformDouble:
                    return new AnalogWaveformType<DoubleType>();
                case MeasureDataTypeCode.UniformSingle:
                    return new AnalogWaveformType<SingleType>();
                // Timestamp, digital and express kinds return their own types rather than an
                // AnalogWaveformType, even though they share this descriptor.
                case MeasureDataTypeCode.Timestamp:
                    return new TimestampType();
                case MeasureDataTypeCode.DigitalTable:
                    return new DigitalTableType();
                case MeasureDataTypeCode.DigitalWaveform:
                    return new DigitalWaveformType();
                case MeasureDataTypeCode.ExpressDynamic:
                    return new ExpressType();
                case MeasureDataTypeCode.UniformExtended:
                    return new AnalogWaveformType<ExtendedType>();
                case MeasureDataTypeCode.UniformUInt8:
                    return new AnalogWaveformType<UInt8Type>();
                case MeasureDataTypeCode.UniformUInt16:
                    return new AnalogWaveformType<UInt16Type>();
                case MeasureDataTypeCode.UniformUInt32:
                    return new AnalogWaveformType<UInt32Type>();
                case MeasureDataTypeCode.UniformInt8:
                    return new AnalogWaveformType<Int8Type>();
                case MeasureDataTypeCode.UniformInt32:
                    return new AnalogWaveformType<Int32Type>();
                case MeasureDataTypeCode.UniformComplexSingle:
                    return new AnalogWaveformType<ComplexSingleType>();
                case MeasureDataTypeCode.UniformComplexDouble:
                    return new AnalogWaveformType<ComplexDoubleType>();
                case MeasureDataTypeCode.UniformComplexExtended:
                    return new AnalogWaveformType<ComplexExtendedType>();
                case MeasureDataTypeCode.UniformInt64:
                    return new AnalogWaveformType<Int64Type>();
                case MeasureDataTypeCode.UniformUInt64:
                    return new AnalogWaveformType<UInt64Type>();
                default:
                    // Unknown sub-codes throw NotImplementedException, unlike the refnum parser,
                    // which throws InvalidDataException.
                    throw new NotImplementedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Unhandled MeasureDataTypeCode: {0}", dataType));
            }
        }
    }

    /// <summary>
    /// Variants have no descriptor payload; a fresh VariantType is returned without touching the
    /// reader.
    /// </summary>
    [ExportParseType(TypeCode.LVVariant), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseVariant : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new VariantType();
        }
    }

    /// <summary>
    /// Fixed-point descriptor: a fixed header, then, only for FXP range format, three range values
    /// (Min, Max, Delta) in one of two layouts. The helpers are virtual so a subclass can change
    /// how each piece is read.
    /// </summary>
    [ExportParseType(TypeCode.FixedPoint), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseFixedPoint : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            FixedPointType type = new FixedPointType();
            // The header fills Flags, WordLength and IntegerWordLength, and the range and size
            // checks below rely on these values.
            ReadFixedPointType(typeParser, type);
            // A Float64 range format is rejected before any range bytes are read, so the type is
            // never returned half-parsed.
            if (type.RangeFormat == RangeFormat.Float64)
            {
                throw new NotImplementedException("Don't know how to parse Float64 ranges.");
            }

            // Range formats other than FXP and Float64 read no range data, and Min, Max and Delta
            // keep their default contents.
            if (type.RangeFormat == RangeFormat.FXP)
            {
                // Two layouts exist. With full fields each value is 16 bytes (UInt16, UInt16,
                // Int32, UInt64); bits-only is 8 bytes per value. For example, WordLength 72 gives
                // 3 × 16 = 48 bytes, while WordLength 16 with Version 0 gives 3 × 8 = 24 bytes.
                if (this.HasFixedPointFields(type))
                {
                    this.ReadFixedPointFields(typeParser, type.Min);
                    this.ReadFixedPointFields(typeParser, type.Max);
                    this.ReadFixedPointFields(typeParser, type.Delta);
                }
                else
                {
                    // In the bits-only layout the three values inherit signedness and word lengths
                    // from the type header, since the stream holds only their raw bits.
                    this.ReadBitsOnly(typeParser, type, type.Min);
                    this.ReadBitsOnly(typeParser, type, type.Max);
                    this.ReadBitsOnly(typeParser, type, type.Delta);
                }
            }

            return type;
        }

        /// <summary>
        /// Header layout: Flags as UInt16, WordLength as UInt16, IntegerWordLength as Int32, 8
        /// bytes in all. IntegerWordLength is signed, so it can be negative.
        /// </summary>
        protected virtual void ReadFixedPointType(TypeParser typeParser, FixedPointType type)
        {
            type.Flags = new FixedPointTypeFlags(typeParser.Reader.ReadUInt16());
            type.WordLength = typeParser.Reader.ReadUInt16();
            type.IntegerWordLength = typeParser.Reader.ReadInt32();
        }

        /// <summary>
        /// Full per-value fields are used when the word is wider than 64 bits, which a single
        /// UInt64 cannot hold, or when Version is nonzero. For example, WordLength 64 with Version
        /// 0 returns false.
        /// </summary>
        protected virtual bool HasFixedPointFields(FixedPointType type)
        {
            return (type.WordLength > 64 || 0 != type.Version);
        }

        /// <summary>
        /// Reads only the 64-bit pattern and copies the type's WordLength, IntegerWordLength and
        /// IsSigned onto the value, so every range value shares the type's format.
        /// </summary>
        protected virtual void ReadBitsOnly(TypeParser typeParser, FixedPointType type, FixedPoint fixedPoint)
        {
            fixedPoint.Bits = typeParser.Reader.ReadUInt64();
            fixedPoint.WordLength = type.WordLength;
            fixedPoint.IntegerWordLength = type.IntegerWordLength;
            fixedPoint.IsSigned = type.IsSigned;
        }
        /// <summary>
        /// Reads a self-describing value. Any nonzero UInt16 means signed; then come the word
        /// length, the integer word length and the 64-bit pattern, in that order.
        /// </summary>
        protected virtual void ReadFixedPointFields(TypeParser typeParser, FixedPoint fixedPoint)
        {
            fixedPoint.IsSigned = typeParser.Reader.ReadUInt16() != 0;
            fixedPoint.WordLength = typeParser.Reader.ReadUInt16();
            fixedPoint.IntegerWordLength = typeParser.Reader.ReadInt32();
            fixedPoint.Bits = typeParser.Reader.ReadUInt64();
        }
    }

    /// <summary>
    /// Tag descriptor: a discarded Int32, an Int16 subtype and a raw variant of tag data. A class
    /// name follows only for GenClass tags.
    /// </summary>
    [ExportParseType(TypeCode.Tag), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseTag : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            // The leading Int32 is read only to advance the reader; its value is not kept.
            typeParser.Reader.ReadInt32();
            TagTypeCode subType = (TagTypeCode)typeParser.Reader.ReadInt16();
            TagBaseType tagType;
            // The variant is read before the class name. This order is fixed, because the GenClass
            // name comes after the variant data in the stream.
            Values.ClassicVariant tagData = typeParser.ParseRawVariant();
            if (subType == TagTypeCode.GenClass)
            {
                var udType = new UserDefinedTagType();
                // The class name is read by ReadPascalString with argument 2. It is consumed only
                // on this branch, so other subtypes read nothing after the variant.
                udType.ClassName = typeParser.Reader.ReadPascalString(2);
                tagType = udType;
            }
            else
            {
                var tag = new TagType();
                tag.SubTypeCode = subType;
                tagType = tag;
            }

            Values.ClassicVariant udDataType;
            // If the variant has an NI_VAR_DATATYPE attribute, its inner type becomes
            // UserDataType. Without it, UserDataType stays unset while UserData is still filled.
            if (tagData.TryGetAttribute("NI_VAR_DATATYPE", out udDataType))
            {
                tagType.UserDataType = udDataType.InnerType;
            }
            // UserData holds the converted form of the raw variant, for both branches.
            tagType.UserData = typeParser.ConvertRawVariant(tagData);

            return tagType;
        }
    }

    /// <summary>
    /// Pascal strings have no descriptor payload; the reader is untouched.
    /// </summary>
    [ExportParseType(TypeCode.PascalString), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParsePascalString : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new PascalString();
        }
    }

    /// <summary>
    /// C strings have no descriptor payload; the reader is untouched.
    /// </summary>
    [ExportParseType(TypeCode.CString), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseCString : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new CStringType();
        }
    }

    /// <summary>
    /// Reads one Int16 sub-code and keeps it as-is on ExternalDataType, with no check against the
    /// known codes.
    /// </summary>
    [ExportParseType(TypeCode.ExternalData), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseExternalData : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            ExternalDataTypeCode typeCode = (ExternalDataTypeCode)typeParser.Reader.ReadInt16();
            return new ExternalDataType()
            {
                TypeCode = typeCode
            };
        }
    }

    /// <summary>
    /// Alignment markers carry a single Int16, which is stored unchanged as the Alignment value.
    /// </summary>
    [ExportParseType(TypeCode.AlignmentMarker), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseAlignmentMarker : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new AlignmentMarkerType()
            {
                Alignment = typeParser.Reader.ReadInt16()
            };
        }
    }

    /// <summary>
    /// Poly VI descriptors carry one UInt32, stored as TimeStamp.
    /// </summary>
    [ExportParseType(TypeCode.PolyVI), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParsePolyVI : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new PolyVIType()
            {
                TimeStamp = typeParser.Reader.ReadUInt32()
            };
        }
    }

    /// <summary>
    /// Void blocks, like pointer-to-code, carry only an element type reference, resolved by
    /// ReadTypeIndexAndGetType.
    /// </summary>
    [ExportParseType(TypeCode.VoidBlock), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseVoidBlock : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new VoidBlockType
            {
                ElementType = typeParser.ReadTypeIndexAndGetType()
            };
        }
    }

    /// <summary>
    /// One boolean is read and passed to the InterfaceToDataType constructor.
    /// </summary>
    [ExportParseType(TypeCode.InterfaceToData), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseInterfaceToData : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new InterfaceToDataType(typeParser.Reader.ReadBoolean());
        }
    }

    /// <summary>
    /// Sets carry a single element type reference.
    /// </summary>
    [ExportParseType(TypeCode.SetCollection), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseSetCollectionType : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            return new SetCollectionType()
            {
                ElementType = typeParser.ReadTypeIndexAndGetType()
            };
        }
    }

    /// <summary>
    /// Maps hold more than one contained type, so they are parsed by the shared multi-container
    /// helper rather than by a single type-index read.
    /// </summary>
    [ExportParseType(TypeCode.MapCollection), PartCreationPolicy(CreationPolicy.Shared)]
    public class ParseMapCollectionType : ParseTypeBase, IParseType
    {
        public BaseType Parse(TypeParser typeParser)
        {
            MapCollectionType type = new MapCollectionType();
            ParseMultiContainerType(type, typeParser);
            return type;
        }
    }

    /// <summary>
    /// Registry from TypeCode to parser. It is a shared export, so one map is built per composition
    /// container, and it is a Dictionary subclass marked Serializable.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    [Serializable]
    public class TypeCodeToParseTypeMap : Dictionary<TypeCode, IParseType>, IPartImportsSatisfiedNotification
    {
        public TypeCodeToParseTypeMap() { }
        /// <summary>
        /// Serialization constructor used by Dictionary's ISerializable pattern; it forwards the
        /// stored entries to the base class.
        /// </summary>
        protected TypeCodeToParseTypeMap(SerializationInfo info, StreamingContext context) : base(info, context) { }

        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Every exported IParseType, each with metadata naming its TypeCode. The Lazy wrapper
        /// defers creating a parser until Value is read in OnImportsSatisfied.
        /// </summary>
        [ImportMany]
        public System.Collections.Generic.IEnumerable<Lazy<IParseType, IParseTypeInfo>> Parsers { get; set; }

        /// <summary>
        /// Delegates entirely to Dictionary, so only the stored key/parser pairs are serialized.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Called by MEF after the imports are set; fills the dictionary from Parsers. Lookups made
        /// before this runs find no entries.
        /// </summary>
        public void OnImportsSatisfied()
        {
            foreach (var par in this.Parsers)
            {
                // Metadata TypeCode is a string converted with Enum.Parse, so a name that matches
                // no TypeCode member throws ArgumentException. Two parsers for the same code do
                // not throw; the indexer keeps whichever is enumerated last.
                this[(TypeCode)Enum.Parse(typeof(TypeCode), par.Metadata.TypeCode)] = par.Value;
            }
        }
    }
}
