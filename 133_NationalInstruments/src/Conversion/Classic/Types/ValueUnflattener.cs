using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.NativeTarget.Runtime.Marshaling;
using NationalInstruments.Restricted;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Values;

namespace NationalInstruments.Conversion.Classic.Types
{
    /// <summary>
    /// Class that knows how to unflatten a value based on its BaseType
    /// </summary>
    public class ValueUnflattener : IBaseTypeVisitor<object>
    {
        private readonly EndianBinaryReader _reader;
        private readonly TypeList _consolidatedTypes;

        private readonly IMessageLog _errorLog;
        private readonly LabVIEWVersion _version;
        private readonly ICompositionHost _host;

        /// <summary>
        /// Constructs an instance of ValueUnflattener.
        /// </summary>
        /// <param name="reader">A reader to get us the data.</param>
        /// <param name="consolidatedTypes">The types needed to interpret all the data.</param>
        /// <param name="host">The host.</param>
        /// <param name="errorLog">The place to put error messages we find.</param>
        /// <param name="version">The running version of LabVIEW.</param>
        public ValueUnflattener(
            EndianBinaryReader reader,
            TypeList consolidatedTypes,
            ICompositionHost host,
            IMessageLog errorLog,
            LabVIEWVersion version)
        {
            _errorLog = errorLog;
            _reader = reader;
            _consolidatedTypes = consolidatedTypes;
            _version = version;
            _host = host;
        }

        private long GetRemainingByteCount()
        {
            return _reader.BaseStream.Length - _reader.BaseStream.Position;
        }

        private string VisitStringBasedTypes(BaseType type)
        {
            string str = _reader.ReadLongString();
            return str;
        }

        private TagRefnum VisitTagRefnumBasedTypes(BaseType type)
        {
            string str = _reader.ReadLongString();
            return new TagRefnum(str);
        }

        /// <summary>
        /// Unflattens an aligned block type
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitAlignedBlockType(AlignedBlockType type)
        {
            if (_reader.BaseStream.Length - _reader.BaseStream.Position < type.Size)
            {
                throw new ArgumentException("Trying to read " + type.Size + " bytes, but only " + (_reader.BaseStream.Length - _reader.BaseStream.Position) + " remain.");
            }

            return _reader.ReadBytes((int)type.Size);
        }

        private AnalogWaveform<T> CreateAnalogWaveformType<T>(object data, PrecisionDateTime t0, double dt, NIVariant attributes)
        {
            AnalogWaveform<T> analogWaveform = WaveformHelpers.CreateAnalogWaveform<T>(0);
            PrecisionWaveformTiming precisionTiming;
            if (dt == 0 || double.IsNaN(dt) || double.IsInfinity(dt))
            {
                // In this case, dt = NaN, Inf, or 0, which suggests the overriding of dt.
                // Setting dt here will force the value to be 1 (default).
                // The original dt value is preserved in "NI.DeltaTimeOverride"
                analogWaveform.ExtendedProperties.Add("NI.DeltaTimeOverride", dt);
                precisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(1.0), t0);
            }
            else
            {
                precisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(dt), t0);
            }

            analogWaveform.PrecisionTiming = precisionTiming;
            analogWaveform.Append((T[])data);
            foreach (var attr in attributes.GetAttributeNames())
            {
                analogWaveform.ExtendedProperties[attr] = attributes.GetAttribute(attr);
            }

            return analogWaveform;
        }

        private ComplexWaveform<T> CreateComplexWaveformType<T>(object data, PrecisionDateTime t0, double dt, NIVariant attributes)
        {
            ComplexWaveform<T> waveform = WaveformHelpers.CreateComplexWaveform<T>(0);
            PrecisionWaveformTiming precisionTiming;
            if (dt == 0 || double.IsNaN(dt) || double.IsInfinity(dt))
            {
                // In this case, dt = NaN, Inf, or 0, which suggests the overriding of dt.
                // Setting dt here will force the value to be 1 (default).
                // The original dt value is preserved in "NI.DeltaTimeOverride"
                waveform.ExtendedProperties.Add("NI.DeltaTimeOverride", dt);
                precisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(1.0), t0);
            }
            else
            {
                precisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(dt), t0);
            }

            waveform.PrecisionTiming = precisionTiming;
            waveform.Append((T[])data);
            foreach (var attr in attributes.GetAttributeNames())
            {
                waveform.ExtendedProperties[attr] = attributes.GetAttribute(attr);
            }

            return waveform;
        }

        /// <summary>
        /// Unflattens an analog waveform type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitAnalogWaveformType<T>(AnalogWaveformType<T> type)
        {
            ClusterType firstElement = type.ElementType as ClusterType;
            if (firstElement == null || firstElement.Elements.Count != 5)
            {
                throw new ArgumentException("ElementType of AnalogWaveform<T> should always be a cluster with 5 elements");
            }

            var unflattenedValues = new List<object>();
            foreach (BaseType element in firstElement.Elements)
            {
                unflattenedValues.Add(element.AcceptVisitor<object>(this));
            }

            var t0 = (PrecisionDateTime)unflattenedValues[0];
            double dt = (double)unflattenedValues[1];
            object data = unflattenedValues[2];
            var attributes = (NIVariant)unflattenedValues[4];

            if (typeof(T) == typeof(DoubleType))
            {
                return CreateAnalogWaveformType<double>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(SingleType))
            {
                return CreateAnalogWaveformType<float>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(UInt8Type))
            {
                return CreateAnalogWaveformType<byte>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(UInt16Type))
            {
                return CreateAnalogWaveformType<UInt16>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(UInt32Type))
            {
                return CreateAnalogWaveformType<UInt32>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(UInt64Type))
            {
                return CreateAnalogWaveformType<UInt64>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(Int8Type))
            {
                return CreateAnalogWaveformType<sbyte>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(Int16Type))
            {
                return CreateAnalogWaveformType<Int16>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(Int32Type))
            {
                return CreateAnalogWaveformType<Int32>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(Int64Type))
            {
                return CreateAnalogWaveformType<Int64>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(ExtendedType))
            {
                return CreateAnalogWaveformType<double>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(ComplexSingleType))
            {
                return CreateComplexWaveformType<ComplexSingle>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(ComplexDoubleType))
            {
                return CreateComplexWaveformType<ComplexDouble>(data, t0, dt, attributes);
            }
            else if (typeof(T) == typeof(ComplexExtendedType))
            {
                return CreateComplexWaveformType<ComplexDouble>(data, t0, dt, attributes);
            }
            else
            {
                throw new ArgumentException("Invalid AnalogWaveform type: " + typeof(T));
            }
        }

        /// <summary>
        /// Unflattens an array type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitArrayType(ArrayType type)
        {
            int totalElements = 1;
            IList<int> dimensions = new List<int>(type.Dimensions.Count);

            for (int i = 0; i < type.Dimensions.Count; i++)
            {
                int dimension = _reader.ReadInt32();
                dimensions.Add(dimension);
                totalElements *= dimension;
            }

            var unflattenedValues = new List<object>();
            for (int i = 0; i < totalElements; i++)
            {
                unflattenedValues.Add(type.ElementType.AcceptVisitor<object>(this));
            }

            // Void elements or too many dimensions yield no value
            if (type.ElementType is VoidType || dimensions.Count > 32)
            {
                return null;
            }

            // Attempt to create a .Net array
            TypeConversionResult targetType = TypeConverter.TryConvert(type.ElementType, _host, _errorLog);
            if (targetType.Success)
            {
                Array array = Array.CreateInstance(PFTypes.ValriTorToRuntimeType(targetType.ConvertedType),
                    dimensions.ToArray());

                // Populate using a 'big-endian' indexing algorithm
                int valueIndex = 0;
                ArrayFiller(array, unflattenedValues, ref valueIndex, 0, dimensions, new Stack<int>());

                return array;
            }
            else
            {
                _errorLog.LogMessage(ConversionMessageFactory.ValueOfTypeNotSupported(targetType.FirstErrorString));
                return null;
            }
        }

        /// <summary>
        /// Fills a .Net Array with expression of N-1 loops, where N is the number of dimensions
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="values">The values.</param>
        /// <param name="valueIndex">Index of the value.</param>
        /// <param name="dimensionIndex">Index of the dimension.</param>
        /// <param name="dimensions">The dimensions.</param>
        /// <param name="dimensionPath">The dimension path.</param>
        private void ArrayFiller(Array array, List<object> values, ref int valueIndex, int dimensionIndex, IList<int> dimensions, Stack<int> dimensionPath)
        {
            for (int i = 0; i < dimensions[dimensionIndex]; i++)
            {
                dimensionPath.Push(i);
                if (dimensionIndex == dimensions.Count - 1)
                {
                    try
                    {
                        array.SetValue(values[valueIndex++], dimensionPath.Reverse().ToArray());
                    }
                    catch (InvalidCastException)
                    {
                        ConversionLogManager logManager = _host.GetSharedExportedValue<ConversionLogManager>();
                        ConversionLogHelpers.WriteConversionParsingError(logManager.Log, "Could not set array element.");
                    }
                }
                else
                {
                    ArrayFiller(array, values, ref valueIndex, dimensionIndex + 1, dimensions, dimensionPath);
                }
                dimensionPath.Pop();
            }
        }

        /// <summary>
        /// Unflattens an array data pointer type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitArrayDataPointerType(ArrayDataPointerType type)
        {
            // These should never show up on disk -- they are in-memory manager structures.
            throw GenerateNotImplementedException(type);
        }

        private static NotImplementedException GenerateNotImplementedException(BaseType type)
        {
            return new NotImplementedException(string.Format(System.Globalization.CultureInfo.CurrentCulture, "Parsing value of type {0} not implemented yet.", type));
        }

        /// <summary>
        /// Unflattens a block container type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitBlockContainerType(BlockContainerType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a block type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitBlockType(BlockType type)
        {
            return _reader.ReadBytes((int)type.Size);
        }

        /// <summary>
        /// Unflattens a boolean type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitBooleanType(BooleanType type)
        {
            byte value = _reader.ReadByte();

            if (value > 1)
            {
                ConversionLogManager logManager = _host.GetSharedExportedValue<ConversionLogManager>();
                string message = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Unflattened boolean value of {0}, which may indicate an error.  0 or 1 was expected.", value);
                ConversionLogHelpers.WriteConversionParsingError(logManager.Log, message);
            }

            return value != 0;
        }

        /// <summary>
        /// Unflattens a cluster type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitClusterType(ClusterType type)
        {
            var unflattenedValues = new List<object>();
            var elementNames = new List<string>(type.Elements.Count);
            foreach (BaseType element in type.Elements)
            {
                unflattenedValues.Add(element.AcceptVisitor<object>(this));
                elementNames.Add(element.Name ?? string.Empty);
            }
            var cluster = new DynamicCluster(SanitizeClusterNames(elementNames));
            for (int idx = 0; idx < type.Elements.Count; idx++)
            {
                cluster[idx] = unflattenedValues[idx];
            }

            return cluster;
        }

        private IEnumerable<string> SanitizeClusterNames(IEnumerable<string> originalClusterNames)
        {
            // Convert string based cluster names to ClusterFields, because they offer the ability to resolve name conflicts.
            // Copy name strings to new ClusterField instances, because they are immutable.
            var clusterFields = originalClusterNames.Select(name => new ClusterField { Name = name }).ToArray();
            clusterFields.ResolveNameConflicts();
            return clusterFields.Select(field => field.Name);
        }

        /// <summary>
        /// Unflattens a container type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitContainerType(ContainerType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a single type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitSingleType(SingleType type)
        {
            return _reader.ReadSingle();
        }

        /// <summary>
        /// Unflattens a double type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitDoubleType(DoubleType type)
        {
            return _reader.ReadDouble();
        }

        /// <summary>
        /// Unflattens an extended type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/tdcore/TDNumeric.cpp#21", Symbol = "TDFloatExtImp::ReadData")]
        [ClassicSource("//labview/branches/Orion/dev/source/mgcore/FloatingPointSupport.cpp#5", Symbol = "StdToX")]
        [ClassicSource("//labview/branches/Orion/dev/source/mgcore/Endianizer.cpp#3", Symbol = "_SwappingEndianizer::ReadExtVal")]
        object IBaseTypeVisitor<object>.VisitExtendedType(ExtendedType type)
        {
            var extVal = new ExtendedPrecisionValue();

            extVal.Exponent = _reader.ReadInt16();

            bool fNegative = extVal.Exponent < 0;
            extVal.Exponent &= 0x7fff;

            uint rawReadUpper = _reader.ReadUInt16();
            uint rawReadLower = _reader.ReadUInt16();
            extVal.High = rawReadUpper << 16 | rawReadLower;

            rawReadUpper = _reader.ReadUInt16();
            rawReadLower = _reader.ReadUInt16();
            extVal.Low = rawReadUpper << 16 | rawReadLower;

            _reader.ReadBytes(6);
            _errorLog.LogMessage(ConversionMessageFactory.ExtendedChangedToDouble());

            // inf or NaN
            if (extVal.Exponent == 0x7fff)
            {
                if (extVal.High != 0 || extVal.Low != 0)
                {
                    return double.NaN;
                }
            }

            int iExp = extVal.Exponent;
            if (extVal.Exponent != 0)
            {
                extVal.Low >>= 1;

                if ((extVal.High & 1) == 1)
                {
                    extVal.Low |= 0x80000000;
                }

                extVal.High >>= 1;
                extVal.High |= 0x80000000;

                iExp = iExp - 16383 - 63;
            }

            Number ret = Number.Create(extVal.Significand, iExp);

            if (fNegative)
            {
                ret = -ret;
            }

            return ret.ToDouble(null);
        }

        /// <summary>
        /// Unflattens a function type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        [ClassicSource("//labview/components/tdcore/trunk/14.0/source/tdcore/TDFunction.cpp")]
        object IBaseTypeVisitor<object>.VisitFunctionType(FunctionType type)
        {
            // In LabVIEW 14.0, the VI CFHandle is just flattened and unflattened as a VoidPointer
            // (in TDFunctionImp::ReadData/WriteData).  We just return null for the value.
            return null;
        }

        /// <summary>
        /// Unflattens an Int16 type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitInt16Type(Int16Type type)
        {
            return _reader.ReadInt16();
        }

        /// <summary>
        /// Unflattens an Int32 type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitInt32Type(Int32Type type)
        {
            return _reader.ReadInt32();
        }

        /// <summary>
        /// Unflattens an Int64 type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitInt64Type(Int64Type type)
        {
            return _reader.ReadInt64();
        }

        /// <summary>
        /// Unflattens an Int8 type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitInt8Type(Int8Type type)
        {
            return _reader.ReadSByte();
        }

        /// <summary>
        /// Unflattens an interface to data type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value (null).</returns>
        object IBaseTypeVisitor<object>.VisitInterfaceToDataType(InterfaceToDataType type)
        {
            // In LabVIEW 12.0, the VI CFHandle is just flattened and unflattened as a VoidPointer
            // (in TDFunctionImp::ReadData/WriteData).  We just return null for the value.
            // This occurs when the VI's front panel is saved.
            return null;
        }

        /// <summary>
        /// Unflattens a multi container type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitMultiContainerType(MultiContainerType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a picture type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitPictureType(PictureType type)
        {
            return VisitStringBasedTypes(type);
        }

        /// <summary>
        /// Unflattens a pointer to code type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitPointerToCodeType(PointerToType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a pointer type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value (null).</returns>
        object IBaseTypeVisitor<object>.VisitPointerType(PointerType type)
        {
            // Return null -- we are choosing not to generate a value for this type.  It most likely
            // signifies the presence of an unused cluster padding spot.
            return null;
        }

        private Refnum VisitFourByteRefnumType(RefnumType type)
        {
            // We are just using the runtime equivalent of the refnum types to represent this in the
            // unflattened value.
            return new Refnum(_reader.ReadInt32());
        }

        /// <summary>
        /// Unflattens a repeated block type
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitRepeatedBlockType(RepeatedBlockType type)
        {
            var unflattenedValues = new List<object>();
            for (int i = 0; i < (long)type.BlockCount; i++)
            {
                unflattenedValues.Add(type.ElementType.AcceptVisitor<object>(this));
            }

            return unflattenedValues;
        }

        /// <summary>
        /// Unflattens a single container type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitSingleContainerType(SingleContainerType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a sized block type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitSizedBlockType(SizedBlockType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a string type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitStringType(StringType type)
        {
            return VisitStringBasedTypes(type);
        }

        /// <summary>
        /// Unflattens a UInt16 type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitUInt16Type(UInt16Type type)
        {
            return _reader.ReadUInt16();
        }

        /// <summary>
        /// Unflattens a UInt32 type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitUInt32Type(UInt32Type type)
        {
            return _reader.ReadUInt32();
        }

        /// <summary>
        /// Unflattens a UInt64 type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitUInt64Type(UInt64Type type)
        {
            return _reader.ReadUInt64();
        }

        /// <summary>
        /// Unflattens a UInt8 type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitUInt8Type(UInt8Type type)
        {
            return _reader.ReadByte();
        }

        /// <summary>
        /// Unflattens a void type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value (null).</returns>
        object IBaseTypeVisitor<object>.VisitVoidType(VoidType type)
        {
            // We are choosing not to generate a value for this type.
            return null;
        }

        /// <summary>
        /// Unflattens a complex double value.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitComplexDoubleType(ComplexDoubleType type)
        {
            double real = _reader.ReadDouble();
            double imag = _reader.ReadDouble();

            return new ComplexDouble(real, imag);
        }

        /// <summary>
        /// Unflattens a complex single type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitComplexSingleType(ComplexSingleType type)
        {
            float real = _reader.ReadSingle();
            float imag = _reader.ReadSingle();

            return new ComplexSingle(real, imag);
        }

        /// <summary>
        /// Unflattens a complex extended type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitComplexExtendedType(ComplexExtendedType type)
        {
            var extendedType = new ExtendedType();
            double real = (double)((IBaseTypeVisitor<object>)this).VisitExtendedType(extendedType);
            double imag = (double)((IBaseTypeVisitor<object>)this).VisitExtendedType(extendedType);
            _errorLog.LogMessage(ConversionMessageFactory.ComplexExtendedChangedToComplexDouble());

            return new ComplexDouble(real, imag);
        }

        /// <summary>
        /// Unflattens a path type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitPathType(PathType type)
        {
            LVPath lvPath = LVPathHelper.CreateLVPath(PathParser.Parse(_reader));
            NIPath niPath = null;
            if (!(lvPath is InvalidPath))
            {
                niPath = NIPath.FromWindowsPath(lvPath.ToString());
            }

            return niPath;
        }

        /// <summary>
        /// Unflattens a variant type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitVariantType(VariantType type)
        {
            return UnflattenVariantWithoutConversion().ConvertToNIVariant(_host, _errorLog);
        }

        private ClassicVariant UnflattenVariantWithoutConversion()
        {
            uint wireVersion = _reader.ReadUInt32();

            var syts = new VersionFeatures(LabVIEWVersion.CreateFromVersionNumber(wireVersion));

            BaseType variantType = TypeParser.ParseOneType(this._reader, syts, _consolidatedTypes, _errorLog);

            var unflattenedVariant = new ClassicVariant(variantType.AcceptVisitor<object>(this), variantType);

            int totalAttributes = _reader.ReadInt32();

            if (totalAttributes > _reader.BaseStream.Length - _reader.BaseStream.Position)
            {
                throw new System.IO.EndOfStreamException("VisitVariantType: Trying to read " + totalAttributes + " Attributes.");
            }

            for (int i = 0; i < totalAttributes; i++)
            {
                string attrName = _reader.ReadLongString();
                unflattenedVariant.AddAttribute(attrName, UnflattenVariantWithoutConversion());
            }

            return unflattenedVariant;
        }

        /// <summary>
        /// Unflattens an alignment marker type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitAlignmentMarkerType(AlignmentMarkerType type)
        {
            // These shouldn't show up
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens an automation refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitAutomationRefnumType(AutomationRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a Bluetooth refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitBluetoothRefnumType(BluetoothRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a byte stream refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitByteStreamRefnumType(ByteStreamRefnumType type)
        {
            return ((IBaseTypeVisitor<object>)this).VisitSimpleRefnumType(type);
        }

        /// <summary>
        /// Unflattens a callback refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitCallbackRefnumType(CallbackRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a container refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitContainerRefnumType(ContainerRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a C string type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitCStringType(CStringType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a data log refnum type. Note that it just returns
        /// the internal refnum without interpretation.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitDataLogRefnumType(DataLogRefnumType type)
        {
            // These are just old file refnums
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a data socket refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        /// <remarks>In lv14 these should have been IORefnumType</remarks>
        object IBaseTypeVisitor<object>.VisitDataSocketRefnumType(DataSocketRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a DataValue refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitDataValueRefnumType(DataValueRefnumType type)
        {
            return ((IBaseTypeVisitor<object>)this).VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Unflattens a device refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitDeviceRefnumType(DeviceRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a digital table type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        /// <exception cref="System.ArgumentException">Happens when the underlying data has an unexpected number of elements set FromClusterType.</exception>
        [ClassicSource("//labview/components/tdcore/trunk/13.0/source/tdcore/TDMeasureData.cpp#4", Symbol = "TDMeasureDataImp::ReadData")]
        object IBaseTypeVisitor<object>.VisitDigitalTableType(DigitalTableType type)
        {
            var elementType = type.ElementType as ClusterType;
            if (elementType == null || elementType.Elements.Count != 2)
            {
                throw new ArgumentException("ElementType of DigitaTable should always be a cluster with 2 elements");
            }

            var unflattenedValues = new List<object>();
            foreach (BaseType element in elementType.Elements)
            {
                unflattenedValues.Add(element.AcceptVisitor<object>(this));
            }

            var transitions = unflattenedValues[0] as Array;
            var state = unflattenedValues[1] as byte[,];
            if (state == null)
            {
                state = new byte[0, 0];
            }
            var states = new DigitalState[state.GetLength(0), state.GetLength(1)];
            for (int rowIdx = 0; rowIdx < state.GetLength(0); rowIdx++)
            {
                for (int colIdx = 0; colIdx < state.GetLength(1); colIdx++)
                {
                    states[rowIdx, colIdx] = (DigitalState)state[rowIdx, colIdx];
                }
            }

            var digitalWaveform = WaveformHelpers.CreateDigitalWaveform(states.GetLength(0), states.GetLength(1));
            var digitalWaveformService = digitalWaveform.GetService<IDigitalWaveformService>();
            digitalWaveformService.LoadData(states);
            digitalWaveformService.SetTimingNoChangedEvent(PrecisionWaveformTiming.Empty);
            if (transitions != null && transitions.Length > 0)
            {
                digitalWaveform.ExtendedProperties["NI.TransitionsToCompressData"] = transitions;
            }

            return digitalWaveform;
        }

        /// <summary>
        /// Unflattens a digital waveform type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        /// <exception cref="System.ArgumentException">
        /// </exception>
        [ClassicSource("//labview/components/tdcore/trunk/13.0/source/tdcore/TDMeasureData.cpp#4", Symbol = "TDDigitalWaveformImp::ReadData")]
        object IBaseTypeVisitor<object>.VisitDigitalWaveformType(DigitalWaveformType type)
        {
            var firstElement = type.ElementType as ClusterType;
            if (firstElement == null || firstElement.Elements.Count != 5)
            {
                throw new ArgumentException("ElementType of DigitalWaveform should always be a cluster with 5 elements");
            }

            var unflattenedValues = new List<object>();
            foreach (BaseType element in firstElement.Elements)
            {
                unflattenedValues.Add(element.AcceptVisitor<object>(this));
            }

            var t0 = (PrecisionDateTime)unflattenedValues[0];
            double dt = (double)unflattenedValues[1];
            DigitalWaveform waveform = unflattenedValues[2] as DigitalWaveform;
            if (waveform == null)
            {
                throw new ArgumentException("Something might be wrong, waveform can not be null");
            }

            // Setting timing based fields
            PrecisionWaveformTiming precisionTiming;
            if (double.IsInfinity(dt))
            {
                waveform.ExtendedProperties.Add("NI.DeltaTimeOverride", dt);
                precisionTiming = PrecisionWaveformTiming.CreateWithIrregularInterval(new PrecisionDateTime[0]);
            }
            else if (dt == 0 || double.IsNaN(dt))
            {
                waveform.ExtendedProperties.Add("NI.DeltaTimeOverride", dt);
                precisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(1.0), t0);
            }
            else
            {
                precisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(dt), t0);
            }

            waveform.PrecisionTiming = precisionTiming;

            var attributes = unflattenedValues[4] as NIVariant;
            if (attributes == null)
            {
                attributes = new NIVariant();
            }
            foreach (var attr in attributes.GetAttributeNames())
            {
                if (!waveform.ExtendedProperties.Contains(attr))
                {
                    waveform.ExtendedProperties[attr] = attributes.GetAttribute(attr).Data;
                }
            }

            return waveform;
        }

        /// <summary>
        /// Unflattens a DotNet refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitDotNetRefnumType(DotNetRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a event registration reference type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitEventRegistrationReferenceType(EventRegistrationReferenceType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens an express type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitExpressType(ExpressType type)
        {
            return ((IBaseTypeVisitor<object>)this).VisitArrayType((ArrayType)type.ElementType);
        }

        /// <summary>
        /// Unflattens an external data type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitExternalDataType(ExternalDataType type)
        {
            if (type.TypeCode == ExternalDataTypeCode.OLEVariant)
            {
                return UnflattenActiveXVariant();
            }
            else
            {
                throw GenerateNotImplementedException(type);
            }
        }

        private NIActiveXVariant UnflattenActiveXVariant()
        {
            // From OLEUtil.cpp, within the lvrt:
            //  - MgOLEVariantPtr::FlattenSelf()
            //
            // All of the ActiveX datatypes will be datatype tags and null-terminated
            ushort typeHeader = _reader.ReadUInt16();

            bool isArray = (typeHeader & 0x2000) != 0;

            VarEnum vt = (VarEnum)(typeHeader & ~(int)(VarEnum.VT_ARRAY | VarEnum.VT_BYREF));
            object value = null;

            switch (vt)
            {
                // Null types
                case VarEnum.VT_EMPTY:
                case VarEnum.VT_NULL:
                case VarEnum.VT_VOID:
                    value = null;
                    break;

                // Integer types
                case VarEnum.VT_I1:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadSByte) : (object)_reader.ReadSByte();
                    break;
                case VarEnum.VT_UI1:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadByte) : (object)_reader.ReadByte();
                    break;
                case VarEnum.VT_I2:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadInt16) : (object)_reader.ReadInt16();
                    break;
                case VarEnum.VT_UI2:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadUInt16) : (object)_reader.ReadUInt16();
                    break;
                case VarEnum.VT_I4:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadInt32) : (object)_reader.ReadInt32();
                    break;
                case VarEnum.VT_UI4:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadUInt32) : (object)_reader.ReadUInt32();
                    break;
                case VarEnum.VT_I8:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadInt64) : (object)_reader.ReadInt64();
                    break;
                case VarEnum.VT_UI8:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadUInt64) : (object)_reader.ReadUInt64();
                    break;

                // Boolean
                case VarEnum.VT_BOOL:
                    value = isArray ? UnflattenArrayHelper(() => _reader.ReadInt16() != 0) : (object)(_reader.ReadInt16() != 0);
                    break;
                // Error
                case VarEnum.VT_ERROR:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadInt32) : (object)(_reader.ReadInt32());
                    break;

                // Floating point types
                case VarEnum.VT_R4:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadSingle) : (object)_reader.ReadSingle();
                    break;
                case VarEnum.VT_R8:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadDouble) : (object)_reader.ReadDouble();
                    break;

                // Special LV data types
                case VarEnum.VT_CY:
                    value = isArray ? UnflattenArrayHelper(_reader.ReadInt64) : (object)_reader.ReadInt64();
                    break;
                case VarEnum.VT_DATE:
                    // NOTE: although it is possible to create something like VT_ARRAY | VT_UI1,
                    // we can treat that as VT_ARRAY | VT_DATE because they are all 8 bytes.
                    value = isArray ? UnflattenArrayHelper(_reader.ReadDouble) : (object)_reader.ReadDouble();
                    break;

                // String types
                case VarEnum.VT_BSTR:
                    value = isArray ? UnflattenArrayHelper(UnflattenReadSingleBstr) : (object)UnflattenReadSingleBstr();
                    break;

                // Nested types
                case VarEnum.VT_VARIANT:
                    value = isArray ? UnflattenArrayHelper(UnflattenActiveXVariant) : null;
                    break;
            }

            return new NIActiveXVariant(value, (VarEnum)typeHeader);
        }

        // Function to read a String (VT_BSTR), as well as its associated length prefix.
        private string UnflattenReadSingleBstr()
        {
            uint numChars = _reader.ReadUInt32();
            if (numChars > GetRemainingByteCount() / 2)
            {
                throw new System.IO.EndOfStreamException("UnflattenReadSingleBstr: Trying to read " + numChars + " characters.");
            }

            char[] charArray = new char[numChars];
            for (uint i = 0; i < numChars; i++)
            {
                charArray[i] = (char)_reader.ReadUInt16();
            }

            return new string(charArray);
        }

        private T[] UnflattenArrayHelper<T>(Func<T> elementReader)
        {
            ushort numberOfDimensions = _reader.ReadUInt16();

            int[] lowerBounds = new int[numberOfDimensions];
            uint[] numElementsPerDimension = new uint[numberOfDimensions];
            int[] numElementsPerDimensionAsInt = new int[numberOfDimensions];
            long totalElements = 1;

            for (int currentDimension = 0; currentDimension < numberOfDimensions; currentDimension++)
            {
                lowerBounds[currentDimension] = _reader.ReadInt32();
                numElementsPerDimension[currentDimension] = _reader.ReadUInt32();
                numElementsPerDimensionAsInt[currentDimension] = (int)numElementsPerDimension[currentDimension];

                uint dimensionSize = numElementsPerDimension[currentDimension];
                if (dimensionSize != 0 && totalElements > GetRemainingByteCount() / dimensionSize)
                {
                    throw new System.IO.EndOfStreamException("UnflattenArrayHelper: Array dimensions exceed the remaining data.");
                }

                totalElements *= dimensionSize;
            }

            Array bigArray = Array.CreateInstance(typeof(T), numElementsPerDimensionAsInt);

            int[] indicesIntoLvArray = new int[numberOfDimensions];
            Array.Copy(lowerBounds, indicesIntoLvArray, numberOfDimensions);

            while (indicesIntoLvArray[0] < lowerBounds[0] + numElementsPerDimension[0])
            {
                T data = elementReader();
                bigArray.SetValue(data, indicesIntoLvArray);

                // index incrementor
                for (int dim = numberOfDimensions - 1; dim >= 0; dim--)
                {
                    indicesIntoLvArray[dim]++;
                    if (dim > 0 && indicesIntoLvArray[dim] >= lowerBounds[dim] + numElementsPerDimension[dim])
                    {
                        indicesIntoLvArray[dim] = lowerBounds[dim];
                    }
                    else
                    {
                        break;
                    }
                }
            }

            return (T[])bigArray;
        }

        /// <summary>
        /// Unflattens an external refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitExternalRefnumType(ExternalRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens flat number based on the unflattened bits.
        /// </summary>
        /// <param name="bits">The unflattened value of the number.</param>
        /// <param name="type">The type.</param>
        /// <param name="overflow">The overflow status.</param>
        /// <param name="errorLog">Message log for errors.</param>
        /// <returns>the unflattened value.</returns>
        public static object ConvertFlatFixedPointValue(ulong bits, FixedPointType type, bool overflow, IMessageLog errorLog)
        {
            var fxpType = ValriTorExtensions.MakeFixedPointSpecifyWordLength(SolvaNia.Factory, type.IsSigned, (uint)type.WordLength, type.IntegerWordLength);
            if (type.HasOverflowStatus)
            {
                return new DynamicCluster(new[] { TypeConverter.FixedPointValueName, TypeConverter.FixedPointOverflowName })
                {
                    [0] = NationalInstruments.DataTypes.FixedPoint.GetNumberFromNativeFixedPoint(bits, fxpType),
                    [1] = overflow,
                };
            }

            return NationalInstruments.DataTypes.FixedPoint.GetNumberFromNativeFixedPoint(bits, fxpType);
        }

        /// <summary>
        /// Unflattens a fixed point type.
        /// Only used when the fixed point is a Numeric directly
        /// as opposed to when the fixed point is part of a polymorphic instance where the
        /// value is stored as a Variant.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitFixedPointType(FixedPointType type)
        {
            ulong value;
            if (type.IsSigned)
            {
                // Do some sketchy marshalling here.  We're going to *compare* a signed number
                // (which is possibly negative), but we don't actually need to sign-extend it.
                // This is because, at runtime, we make a new FixedPoint with the overflow syncing off and "perform math"
                // with this written value and 0, so we will correctly interpret it signed.
                // We could interpret it as a signed number here, but we know that at runtime its size
                // will be unchnaged, so the top-most bits that we fill in now won't ever come into play.
                value = (ulong)_reader.ReadInt64();
            }
            else
            {
                value = _reader.ReadUInt64();
            }

            bool overflow = false;
            if (type.HasOverflowStatus)
            {
                overflow = (_reader.ReadByte() & 1) != 0;
            }

            return ConvertFlatFixedPointValue(value, type, overflow, _errorLog);
        }

        /// <summary>
        /// Unflattens a generic refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitGenericRefnumType(GenericRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens an IMAQ refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitIMAQRefnumType(IMAQRefnumType type)
        {
            _reader.ReadInt32();
            return null;
        }

        /// <summary>
        /// Unflattens an IO refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitIORefnumType(IORefnumType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens an IrDA refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitIrDARefnumType(IrDARefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a IVI refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitIVIRefnumType(IVIRefnumType type)
        {
            return this.VisitTagRefnumBasedTypes(type);
        }

        /// <summary>
        /// Unflattens LabVIEW object refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitLabVIEWObjectRefnumType(LabVIEWObjectRefnumType type)
        {
            return ((IBaseTypeVisitor<object>)this).VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Unflattens a menu refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitMenuRefnumType(MenuRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a notifier refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitNotifierRefnumType(NotifierRefnumType type)
        {
            _reader.ReadInt32();
            TypeConversionResult result = TypeConverter.TryConvert(type.SubType, _host, _errorLog);
            if (!result.Success)
            {
                this._errorLog.LogMessage(ConversionMessageFactory.ValueOfTypeNotSupported(result.FirstErrorString));
            }

            return (PFTypes.MakeNotifier(result.Success ? result.ConvertedType : SolvaNia.Int32)).CreateDefaultValue();
        }

        /// <summary>
        /// Unflattens a occurrence refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitOccurrenceRefnumType(OccurrenceRefnumType type)
        {
            _reader.ReadInt32();
            return SolvaNia.Occurrence;
        }

        /// <summary>
        /// Unflattens a pascal string type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitPascalString(PascalString type)
        {
            _reader.ReadBytes(4);
            return null;
        }

        /// <inheritdoc />
        public object VisitPythonSessionRefnumType(PythonSessionRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <inheritdoc />
        public object VisitTransportLayerSecurityConfigurationRefnumType(TransportLayerSecurityConfigurationRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a queue refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitQueueRefnumType(QueueRefnumType type)
        {
            _reader.ReadInt32();
            TypeConversionResult result = TypeConverter.TryConvert(type.SubType, _host, _errorLog);
            if (!result.Success)
            {
                this._errorLog.LogMessage(ConversionMessageFactory.ValueOfTypeNotSupported(result.FirstErrorString));
            }

            return (PFTypes.MakeQueue(result.Success ? result.ConvertedType : SolvaNia.Int32)).CreateDefaultValue();
        }

        /// <summary>
        /// Unflattens a simple refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitSimpleRefnumType(SimpleRefnumType type)
        {
            return VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a sub array type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitSubArrayType(SubArrayType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a sub string type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitSubstringType(SubstringType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a tag type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitTagType(TagType type)
        {
            return VisitStringBasedTypes(type);
        }

        /// <summary>
        /// Unflattens a TCP Refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value (null).</returns>
        object IBaseTypeVisitor<object>.VisitTCPRefnumType(TCPRefnumType type)
        {
            return ((IBaseTypeVisitor<object>)this).VisitSimpleRefnumType(type);
        }

        /// <summary>
        /// Unflattens a TDMS refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value (null).</returns>
        object IBaseTypeVisitor<object>.VisitTDMSFileRefnumType(TDMSFileRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a timestamp type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        [ClassicSource("//labview/components/tdcore/trunk/13.0/source/tdcore/TDMeasureData.cpp#4", Symbol = "TDTimestampImp::ReadData")]
        object IBaseTypeVisitor<object>.VisitTimestampType(TimestampType type)
        {
            long secs = _reader.ReadInt64();
            ulong fracs = _reader.ReadUInt64();
            PrecisionDateTime timestamp;
            try
            {
                timestamp = PrecisionDateTime.FromLabViewTime(secs, fracs, DateTimeKind.Utc);
            }
            catch (ArgumentOutOfRangeException)
            {
                ConversionLogManager logManager = _host.GetSharedExportedValue<ConversionLogManager>();
                ConversionLogHelpers.WriteConversionParsingError(logManager.Log, "Timestamp value did not load correctly.");
                timestamp = default(PrecisionDateTime);
            }

            return timestamp;
        }

        /// <summary>
        /// Unflattens a UDP refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitUDPRefnumType(UDPRefnumType type)
        {
            return ((IBaseTypeVisitor<object>)this).VisitSimpleRefnumType(type);
        }

        /// <summary>
        /// Unflattens a user defined class instance refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The extracted class name.</returns>
        [ClassicSource("//labview/branches/2013/dev/source/UDClass/OMUDClassFlatData.cpp#8", Symbol = "OMUDClass::Unflatten")]
        object IBaseTypeVisitor<object>.VisitUserDefinedClassInstanceRefnumType(UserDefinedClassInstanceRefnumType type)
        {
            uint numRevisions = _reader.ReadUInt32();
            if (numRevisions > 0)
            {
                _reader.ReadPascalString(4);

                for (int i = 0; i < numRevisions; i++)
                {
                    Version revision = _reader.ReadVersion();
                    if (numRevisions == 1 && revision == new Version(0, 0, 0, 0))
                    {
                        return UserDefinedClassInstanceRefnumType.DefaultClassValue;
                    }
                }

                for (int i = 0; i < numRevisions; i++)
                {
                    int vDataSz = _reader.ReadInt32();
                    if (vDataSz > GetRemainingByteCount())
                    {
                        throw new System.IO.EndOfStreamException("VisitUserDefinedClassInstanceRefnumType: Trying to read " + vDataSz + " bytes.");
                    }

                    if (vDataSz != 0)
                    {
                        _reader.ReadBytes(vDataSz);
                    }
                }
            }

            return UserDefinedClassInstanceRefnumType.NonDefaultClassValue;
        }

        /// <summary>
        /// Unflattens a user-defined refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitUserDefinedRefnumType(UserDefinedRefnumType type)
        {
            return this.VisitFourByteRefnumType(type);
        }

        /// <summary>
        /// Unflattens a user-defined tag-flatten refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        [ClassicSource("//labview/components/tdcore/trunk/13.0/source/tdcore/TDOMIdRefnum.cpp#4", Symbol = "TDUDRefnumImp::ReadData")]
        object IBaseTypeVisitor<object>.VisitUserDefinedTagFlattenRefnumType(UserDefinedTagFlattenRefnumType type)
        {
            var retVal = this.VisitTagRefnumBasedTypes(type);
            _reader.ReadLongString();
            _reader.ReadLongString();
            _reader.ReadInt32();
            _reader.ReadLongString();
            return retVal;
        }

        /// <summary>
        /// Unflattens a user defined tag refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        [ClassicSource("//labview/components/tdcore/trunk/13.0/source/tdcore/TDOMIdRefnum.cpp#4", Symbol = "TDUDRefnumImp::ReadData")]
        object IBaseTypeVisitor<object>.VisitUserDefinedTagRefnumType(UserDefinedTagRefnumType type)
        {
            return this.VisitTagRefnumBasedTypes(type);
        }

        /// <summary>
        /// Unflattens a user defined tag type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitUserDefinedTagType(UserDefinedTagType type)
        {
            return VisitStringBasedTypes(type);
        }

        /// <summary>
        /// Unflattens a user event refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitUserEventRefnumType(UserEventRefnumType type)
        {
            return ((IBaseTypeVisitor<object>)this).VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Unflattens a VISA refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitVISARefnumType(VISARefnumType type)
        {
            return this.VisitTagRefnumBasedTypes(type);
        }

        /// <summary>
        /// Unflattens a FIFO refnum type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitFIFORefnumType(FIFORefnumType type)
        {
            return ((IBaseTypeVisitor<object>)this).VisitContainerRefnumType(type);
        }

        /// <summary>
        /// Unflattens an null type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitNullType(NullType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a void block type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitVoidBlockType(VoidBlockType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a poly VI type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitPolyVIType(PolyVIType type)
        {
            throw GenerateNotImplementedException(type);
        }

        /// <summary>
        /// Unflattens a map collection type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitMapCollectionType(MapCollectionType type)
        {
            int elementCount = (int)_reader.ReadUInt32();

            return new ClassicMap(Enumerable.Range(0, elementCount).Select(i => new KeyValuePair<object, object>(type.KeyType.AcceptVisitor(this), type.ValueType.AcceptVisitor(this))));
        }

        /// <summary>
        /// Unflattens a set collection type.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The unflattened value.</returns>
        object IBaseTypeVisitor<object>.VisitSetCollectionType(SetCollectionType type)
        {
            int elementCount = (int)_reader.ReadUInt32();

            return new ClassicSet(Enumerable.Range(0, elementCount).Select(i => type.ElementType.AcceptVisitor(this)));
        }

        /// <summary>
        /// Converts a hex digit represented array (i.e. A5FF12) into an array of bytes (i.e. 0xA5, 0xFF, 0x12).
        /// </summary>
        /// <param name="hexDigits">The array of hex digits.</param>
        /// <returns>An array of bytes.</returns>
        public static byte[] HexDigitsToBytes(string hexDigits)
        {
            var fileDataArray = new byte[hexDigits.Length / 2];

            int byteArrayIndex = 0;
            for (int arrayIndex = 0; arrayIndex < hexDigits.Length; arrayIndex += 2)
            {
                // Convert string substrings representing each hex value to integers.
                string substringHexVal = hexDigits.Substring(arrayIndex, 2);

                // Get the byte array value for the substring.
                fileDataArray[byteArrayIndex] = (byte)Convert.ToInt32(substringHexVal, 16);

                byteArrayIndex++;
            }

            return fileDataArray;
        }

        /// <summary>
        /// Converts a string to raw bytes (i.e. "ABC" -> 0x41, 0x42, 0x43).
        /// </summary>
        /// <param name="toBuffer">The string to convert.</param>
        /// <param name="stringEncoding">The encoding type for the string to convert.</param>
        /// <returns>An array of bytes.</returns>
        public static byte[] BytesToBuffer(string toBuffer, System.Text.Encoding stringEncoding)
        {
            return stringEncoding.GetBytes(toBuffer);
        }

        internal static ClassicVariant UnflattenVariantWithoutConversion(EndianBinaryReader reader, TypeList consolidatedTypes, ICompositionHost host, IMessageLog errorLog, LabVIEWVersion version)
        {
            var unflattener = new ValueUnflattener(reader, consolidatedTypes, host, errorLog, version);
            return unflattener.UnflattenVariantWithoutConversion();
        }

        internal static object UnflattenValueOfType(BaseType type, EndianBinaryReader reader, TypeList consolidatedTypes, ICompositionHost host, IMessageLog errorLog, LabVIEWVersion version)
        {
            var unflattener = new ValueUnflattener(reader, consolidatedTypes, host, errorLog, version);
            return type.AcceptVisitor(unflattener);
        }
    }
}
