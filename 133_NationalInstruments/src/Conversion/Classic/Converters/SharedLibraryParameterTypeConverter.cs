using System;
using NationalInstruments.Conversion.Classic.Heap;
using NationalInstruments.Conversion.Classic.Reporting;
using NationalInstruments.Conversion.Classic.Resources;
using NationalInstruments.Conversion.Classic.Runner;
using NationalInstruments.Conversion.Classic.Types;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types;
using ArrayType = NationalInstruments.ExternalCode.SourceModel.ArrayType;
using BooleanType = NationalInstruments.ExternalCode.SourceModel.BooleanType;
using ClassicTypes = NationalInstruments.Conversion.Classic.Types;
using DigitalWaveformType = NationalInstruments.ExternalCode.SourceModel.DigitalWaveformType;
using NumericType = NationalInstruments.ExternalCode.SourceModel.NumericType;
using PathType = NationalInstruments.ExternalCode.SourceModel.PathType;
using StringType = NationalInstruments.ExternalCode.SourceModel.StringType;
using WaveformType = NationalInstruments.ExternalCode.SourceModel.WaveformType;
using VoidType = NationalInstruments.Conversion.Classic.Types.VoidType;

namespace NationalInstruments.Conversion.Classic.Converters
{
    /// <summary>
    /// Converts classic types into <see cref="SharedLibraryParameterDataType"/>
    /// </summary>
    public sealed class SharedLibraryParameterTypeConverter : IBaseTypeVisitor<SharedLibraryParameterDataType>
    {
        /// <summary>
        /// "None" string for minimum size
        /// </summary>
        public const string NoneMinimumSizeString = "<None>";

        private readonly ParameterInfo _parameterInfo;
        private readonly string _minimumSize;
        private readonly bool _isConstant;
        // We will store existing waveform dimensionality if there is one
        private uint _dimension;
        private readonly string _paramName;
        private readonly ConversionEntry _conversionEntry;
        /// <summary>
        /// This is only the type name put into the unsupported-type warning. No converted type is
        /// built from it in this class.
        /// </summary>
        private readonly string _defaultTypeName = ClassicNodeResources.I32Signed;

        /// <summary>
        /// Each TryConvert call builds its own instance, so the mutable _dimension never carries
        /// over from one parameter to the next.
        /// </summary>
        private SharedLibraryParameterTypeConverter(ParameterInfo parameterInfo, string paramName, ConversionEntry conversionEntry)
        {
            _parameterInfo = parameterInfo;
            // A minimum size of exactly "<None>" is stored as an empty string. Any other text,
            // including an empty one, is passed through unchanged to the array, string and path
            // types created below.
            _minimumSize = _parameterInfo.MinimumSize == SharedLibraryParameterTypeConverter.NoneMinimumSizeString
                         ? string.Empty
                         : _parameterInfo.MinimumSize;
            // This is a bit test on the option flags, so other flags set alongside Constant do not
            // affect the result.
            _isConstant = (_parameterInfo.Options & ParameterInfoFlags.Constant) != 0;
            _dimension = 0;
            _paramName = paramName;
            _conversionEntry = conversionEntry;
        }

        /// <summary>
        /// The method will return true and create the corresponding SharedLibraryParameterDataType for the provided classic type as an output argument, if the instance is supported by Call Library Node.
        /// Otherwise, false will be returned.
        /// </summary>
        /// <param name="baseType">The classic type to convert</param>
        /// <param name="parameterInfo">Parameter information associated with the base type</param>
        /// <param name="paramName">The parameter name (for error reporting)</param>
        /// <param name="conversionEntry">The conversion entry</param>
        /// <param name="convertedType">The shared library parameter data type created from the given classic type</param>
        /// <returns>Returns true if the classic type is supported</returns>
        public static bool TryConvert(BaseType baseType, ParameterInfo parameterInfo, string paramName, ConversionEntry conversionEntry, out SharedLibraryParameterDataType convertedType)
        {
            // The visitor keeps per-conversion state in _dimension, so it is never shared between
            // calls.
            var visitor = new SharedLibraryParameterTypeConverter(parameterInfo, paramName, conversionEntry);
            try
            {
                // A null result from any Visit method means the type is not supported. Most such
                // paths have already logged a warning to the dependent entries through
                // UnsupportedType.
                convertedType = baseType.AcceptVisitor(visitor);
            }
            catch (Exception ex) when (ex.ShouldExceptionBeCaught())
            {
                convertedType = null;
            }
            // The out value and the return value always agree. The result is true exactly when a
            // type was produced.
            return convertedType != null;
        }

        /// <summary>
        /// Signals that the parameter type is not supported by Call Library Node, and logs the appropriate message in the log manager as well.
        /// </summary>
        /// <param name="unsupportedTypeName">The name of the unsupported type to be shown as a warning to the user</param>
        private SharedLibraryParameterDataType UnsupportedType(string unsupportedTypeName)
        {
            // The warning is written to every entry that depends on this one, not to
            // _conversionEntry itself. If DependsOnMe is empty, nothing is logged, but the method
            // still returns null and the conversion still fails.
            foreach (var conversionEntry in _conversionEntry.DependsOnMe)
                 conversionEntry.ErrorLog.LogMessage(ConversionMessageFactory.CallLibraryNodeParameterTypeNotSupported(_paramName, _defaultTypeName, unsupportedTypeName));

            // Callers return this null directly, and TryConvert treats it as "unsupported".
            return null;
        }

        /// <summary>
        /// Signal for an Int8Type instance
        /// </summary>
        /// <param name="type">Int8Type instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitInt8Type(Int8Type type)
        {
            return NumericType.Create(ParameterNumericType.Int8, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an Int16Type instance
        /// </summary>
        /// <param name="type">Int16Type instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitInt16Type(Int16Type type)
        {
            return NumericType.Create(ParameterNumericType.Int16, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an Int32Type instance
        /// </summary>
        /// <param name="type">Int32Type instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitInt32Type(Int32Type type)
        {
            return NumericType.Create(ParameterNumericType.Int32, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an Int64Type instance
        /// </summary>
        /// <param name="type">Int64Type instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitInt64Type(Int64Type type)
        {
            // An Int64 that carries the pointer-sized flag becomes a pointer-sized signed integer
            // instead of a fixed 64-bit one. Any other flags are ignored.
            if ((type.NumericFlags & NumericFlags.PointerSizedInteger) != 0)
            {
                return NumericType.Create(ParameterNumericType.PointerSizedInt, ParameterNumericPassingMode.Value, _isConstant);
            }
            return NumericType.Create(ParameterNumericType.Int64, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an UInt8Type instance
        /// </summary>
        /// <param name="type">UInt8Type instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUInt8Type(UInt8Type type)
        {
            return NumericType.Create(ParameterNumericType.UInt8, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an UInt16Type instance
        /// </summary>
        /// <param name="type">UInt16Type instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUInt16Type(UInt16Type type)
        {
            return NumericType.Create(ParameterNumericType.UInt16, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an UInt32Type instance
        /// </summary>
        /// <param name="type">UInt32Type instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUInt32Type(UInt32Type type)
        {
            return NumericType.Create(ParameterNumericType.UInt32, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an UInt64Type instance
        /// </summary>
        /// <param name="type">UInt64Type instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUInt64Type(UInt64Type type)
        {
            // This mirrors VisitInt64Type. The pointer-sized flag selects the unsigned
            // pointer-sized integer over a fixed 64-bit one.
            if ((type.NumericFlags & NumericFlags.PointerSizedInteger) != 0)
            {
                return NumericType.Create(ParameterNumericType.UnsignedPointerSizedInt, ParameterNumericPassingMode.Value, _isConstant);
            }
            return NumericType.Create(ParameterNumericType.UInt64, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for a SingleType instance
        /// </summary>
        /// <param name="type">SingleType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitSingleType(SingleType type)
        {
            return NumericType.Create(ParameterNumericType.Single, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for a DoubleType instance
        /// </summary>
        /// <param name="type">DoubleType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitDoubleType(DoubleType type)
        {
            return NumericType.Create(ParameterNumericType.Double, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an ArrayType instance
        /// </summary>
        /// <param name="type">ArrayType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitArrayType(ClassicTypes.ArrayType type)
        {
            // This must be set before the element is visited. A waveform element returns from its
            // own visitor and takes its dimension count from this field, so a 1D array of
            // waveforms becomes a waveform type with dimension 1.
            _dimension = (uint)type.Dimensions.Count;

            // The waveform check comes before the NumberType check, and only this branch hands the
            // element's result back unchanged, without wrapping it in an array type.
            if (type.ElementType is ClassicTypes.WaveformType)
            {
                // The element's result is returned as it is. The array itself is expressed only
                // through the _dimension set above.
                return type.ElementType.AcceptVisitor(this);
            }
            else if (type.ElementType is NumberType)
            {
                // The element is visited only to pick its numeric data type. Its own passing mode
                // and constness are dropped, and the array is built with this converter's minimum
                // size and constant flag.
                var numericType = (NumericType)type.ElementType.AcceptVisitor(this);
                // A classic array of numbers becomes a handle-format array, with as many
                // dimensions as the classic array.
                return ArrayType.Create(
                    numericType.DataType,
                    _dimension,
                    ParameterArrayFormat.ArrayHandle,
                    _minimumSize,
                    _isConstant);
            }
            else if (type.ElementType is DigitalTableType)
            {
                // Digital table elements get their own warning text, so the user sees "digital
                // data" instead of a generic array message.
                return UnsupportedType(ClassicNodeResources.DigitalData);
            }
            // Every other element type, such as clusters, strings or booleans, is reported as an
            // unsupported array.
            return UnsupportedType(ClassicNodeResources.Array);
        }

        /// <summary>
        /// Signal for an ArrayDataPointerType Array instance
        /// </summary>
        /// <param name="type">ArrayDataPointerType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitArrayDataPointerType(ArrayDataPointerType type)
        {
            // Only numeric elements are accepted here. Waveform and digital elements fall through
            // to the generic array warning.
            if (type.ElementType is NumberType)
            {
                var numericType = (NumericType)type.ElementType.AcceptVisitor(this);
                // The dimension count is taken straight from the type and is not stored in
                // _dimension. The result uses the pointer format, not the handle format used in
                // VisitArrayType.
                return ArrayType.Create(
                    numericType.DataType,
                    (uint)type.Dimensions.Count,
                    ParameterArrayFormat.ArrayDataPtr,
                    _minimumSize,
                    _isConstant);
            }
            return UnsupportedType(ClassicNodeResources.Array);
        }

        /// <summary>
        /// Signal for a StringType instance
        /// </summary>
        /// <param name="type">StringType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitStringType(ClassicTypes.StringType type)
        {
            // Native strings map to a string handle. The C-string and Pascal-string visitors below map to
            // their own kinds, and all three share the minimum size and constant flag.
            return StringType.Create(ParameterStringType.StringHandle, _minimumSize, _isConstant);
        }

        /// <summary>
        /// Signal for a CStringType instance
        /// </summary>
        /// <param name="type">CStringType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitCStringType(CStringType type)
        {
            return StringType.Create(ParameterStringType.CStringPtr, _minimumSize, _isConstant);
        }

        /// <summary>
        /// Signal for a PascalString instance
        /// </summary>
        /// <param name="type">PascalString instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitPascalString(PascalString type)
        {
            return StringType.Create(ParameterStringType.PStringPtr, _minimumSize, _isConstant);
        }

        /// <summary>
        /// Signal for a PythonSessionRefnumType instance
        /// </summary>
        /// <param name="type">PythonSessionRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitPythonSessionRefnumType(PythonSessionRefnumType type)
        {
            // The runtime type name is what appears in the warning, so a subclass reports its own
            // name.
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a TransportLayerSecurityConfigurationRefnumType instance
        /// </summary>
        /// <param name="type">TransportLayerSecurityConfigurationRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitTransportLayerSecurityConfigurationRefnumType(TransportLayerSecurityConfigurationRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for every AnalogWaveform instance, it determines the corresponding type of the instance and calls for corresponding method
        /// </summary>
        /// <typeparam name="T">Type of the Analog Waveform Type</typeparam>
        /// <param name="type">AnalogWaveform instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitAnalogWaveformType<T>(AnalogWaveformType<T> type) where T : NumberType, new()
        {
            // Check whether or not the T of AnalogWaveformType<T> belongs to any of those classes, if yes return an instance of corresponding type
            if (typeof(Int8Type).IsAssignableFrom(typeof(T)))
            {
                // Every waveform case passes _dimension, which is 0 unless an enclosing array set
                // it.
                return WaveformType.Create(ParameterWaveformType.Int8, _dimension, _isConstant);
            }
            if (typeof(Int16Type).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.Int16, _dimension, _isConstant);
            }
            if (typeof(Int32Type).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.Int32, _dimension, _isConstant);
            }
            if (typeof(Int64Type).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.Int64, _dimension, _isConstant);
            }
            if (typeof(UInt8Type).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.UInt8, _dimension, _isConstant);
            }
            if (typeof(UInt16Type).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.UInt16, _dimension, _isConstant);
            }
            if (typeof(UInt32Type).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.UInt32, _dimension, _isConstant);
            }
            if (typeof(UInt64Type).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.UInt64, _dimension, _isConstant);
            }
            if (typeof(SingleType).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.Single, _dimension, _isConstant);
            }
            if (typeof(DoubleType).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.Double, _dimension, _isConstant);
            }
            if (typeof(ComplexSingleType).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.ComplexSingle, _dimension, _isConstant);
            }
            if (typeof(ComplexDoubleType).IsAssignableFrom(typeof(T)))
            {
                return WaveformType.Create(ParameterWaveformType.ComplexDouble, _dimension, _isConstant);
            }
            // Any number type not listed above, such as extended precision or fixed point, ends
            // here with a waveform warning.
            return UnsupportedType(ClassicNodeResources.Waveform);
        }

        /// <summary>
        /// Signal for a DigitalWaveformType instance
        /// </summary>
        /// <param name="type">DigitalWaveformType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitDigitalWaveformType(ClassicTypes.DigitalWaveformType type)
        {
            // The digital waveform takes its dimension from an enclosing array in the same way as
            // the analog waveforms, and is 0 when it is visited directly.
            return DigitalWaveformType.Create(_dimension, _isConstant);
        }

        /// <summary>
        /// Signal for a PointerToType instance
        /// </summary>
        /// <param name="type">PointerToType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitPointerToCodeType(PointerToType type)
        {
            // The order of the checks below matters wherever one classic type derives from
            // another. The first matching branch decides the result.
            var elementType = type.ElementType;
            if (elementType is VoidType)
            {
                // A pointer to void becomes a default instance-data pointer. None of this
                // converter's state, such as minimum size or constant, is applied to it.
                return InstanceDataPointType.CreateDefault(SourceModel.ElementCreateInfo.ForNew);
            }
            if (elementType is ClassicTypes.StringType)
            {
                // If the element type is Path
                if (elementType is ClassicTypes.PathType)
                {
                    return PathType.Create(ParameterPathType.PathPtr, _minimumSize, _isConstant);
                }

                // Any other string type reached through a pointer becomes a pointer-to-string
                // parameter.
                return StringType.Create(ParameterStringType.StringHandlePtr, _minimumSize, _isConstant);
            }
            if (elementType is NumberType)
            {
                // The pointee is visited only for its numeric data type. The result is then
                // rebuilt with pointer-to-value passing.
                var numericType = (NumericType)elementType.AcceptVisitor(this);
                return NumericType.Create(numericType.DataType, ParameterNumericPassingMode.PointerToValue, _isConstant);
            }
            if (elementType is ClassicTypes.BooleanType)
            {
                // A pointer to a boolean becomes a 16-bit boolean passed by pointer. The by-value
                // boolean below uses the same 16-bit form.
                return BooleanType.Create(ParameterBooleanType.LVBooleanU16, ParameterNumericPassingMode.PointerToValue, _isConstant);
            }
            if (elementType is ClassicTypes.ArrayType)
            {
                // A pointer to an array becomes a pointer to an array handle. _dimension is
                // updated here just as VisitArrayType does.
                var arrayType = elementType as ClassicTypes.ArrayType;
                _dimension = (uint)arrayType.Dimensions.Count;
                // Only numeric elements are accepted here. Any other element is reported as an
                // unsupported array.
                if (!(arrayType.ElementType is NumberType))
                {
                    return UnsupportedType(ClassicNodeResources.Array);
                }
                var numericType = (NumericType)arrayType.ElementType.AcceptVisitor(this);
                if (numericType == null)
                {
                    return null;
                }

                return ArrayType.Create(
                    numericType.DataType,
                    _dimension,
                    ParameterArrayFormat.ArrayHandlePtr,
                    _minimumSize,
                    _isConstant);
            }
            if (elementType is ExternalDataType)
            {
                // External data behind a pointer is reported with the ActiveX warning text instead
                // of its type name.
                return UnsupportedType(ClassicNodeResources.ActiveX);
            }
            // Pointers to anything else, such as clusters or refnums, are reported as an unknown
            // type.
            return UnsupportedType(ClassicNodeResources.UnknownType);
        }

        /// <summary>
        /// Signal for a VoidType instance
        /// </summary>
        /// <param name="type">VoidType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitVoidType(VoidType type)
        {
            _ = _conversionEntry.Host.GetSharedExportedValue<ConversionLogManager>().Log;

            foreach (var conversionEntry in _conversionEntry.DependsOnMe)
            {
            }

            // A void parameter gives null, so TryConvert returns false, but no warning is written
            // to the dependent entries here.
            return null;
        }

        /// <summary>
        /// Signal for a PointerType instance
        /// </summary>
        /// <param name="type">PointerType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitPointerType(PointerType type)
        {
            _ = _conversionEntry.Host.GetSharedExportedValue<ConversionLogManager>().Log;

            foreach (var conversionEntry in _conversionEntry.DependsOnMe)
            {
            }

            // This behaves like VisitVoidType. The result is null and TryConvert returns false,
            // with no unsupported-type message logged.
            return null;
        }

        /// <summary>
        /// Signal for an InterfaceToDataType instance
        /// </summary>
        /// <param name="type">InterfaceData instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitInterfaceToDataType(InterfaceToDataType type)
        {
            // This type gets a dedicated warning text instead of its runtime type name.
            return UnsupportedType(ClassicNodeResources.AdaptToTypeInterfaceToData);
        }

        /// <summary>
        /// Signal for a ComplexDoubleType instance
        /// </summary>
        /// <param name="type">ComplexDoubleType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitComplexDoubleType(ComplexDoubleType type)
        {
            // Complex numbers are always passed by pointer to the value, even when they are
            // visited directly. Real numbers visited directly use the between-C-and-LabVIEW mode
            // instead.
            return NumericType.Create(ParameterNumericType.ComplexDouble, ParameterNumericPassingMode.PointerToValue, _isConstant);
        }

        /// <summary>
        /// Signal for a ComplexSingleType instance
        /// </summary>
        /// <param name="type">ComplexSingleType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitComplexSingleType(ComplexSingleType type)
        {
            // This follows the same rule as the double complex case. Complex single values always
            // use pointer-to-value passing.
            return NumericType.Create(ParameterNumericType.ComplexSingle, ParameterNumericPassingMode.PointerToValue, _isConstant);
        }

        /// <summary>
        /// Signal for a ComplexExtendedType instance
        /// </summary>
        /// <param name="type">ComplexExtendedType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitComplexExtendedType(ComplexExtendedType type)
        {
            // Extended complex maps to a 128-bit complex numeric passed by pointer. Plain extended
            // real, by contrast, is unsupported in VisitExtendedType.
            return NumericType.Create(ParameterNumericType.ComplexExtended, ParameterNumericPassingMode.PointerToValue, _isConstant);
        }

        /// <summary>
        /// Signal for a PathType instance
        /// </summary>
        /// <param name="type">PathType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitPathType(ClassicTypes.PathType type)
        {
            // A path visited directly is passed by value. A path reached through a pointer becomes
            // PathPtr in VisitPointerToCodeType.
            return PathType.Create(ParameterPathType.Path, _minimumSize, _isConstant);
        }

        /// <summary>
        /// Signal for a BooleanType instance
        /// </summary>
        /// <param name="type">BooleanType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitBooleanType(ClassicTypes.BooleanType type)
        {
            // A boolean is converted to a 16-bit boolean passed by value, whatever its classic
            // storage size.
            return BooleanType.Create(ParameterBooleanType.LVBooleanU16, ParameterNumericPassingMode.Value, _isConstant);
        }

        /// <summary>
        /// Signal for an AlignedBlockType instance
        /// </summary>
        /// <param name="type">AlignedBlockType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitAlignedBlockType(AlignedBlockType type)
        {
            // All the container, block and refnum visitors from here on are unsupported. Each
            // reports the runtime type name, so the warning names the concrete class.
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a BlockContainerType instance
        /// </summary>
        /// <param name="type">BlockContainerType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitBlockContainerType(BlockContainerType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a BlockType instance
        /// </summary>
        /// <param name="type">BlockType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitBlockType(BlockType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a ClusterType instance
        /// </summary>
        /// <param name="type">ClusterType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitClusterType(ClusterType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a ContainerType instance
        /// </summary>
        /// <param name="type">ContainerType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitContainerType(ContainerType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for an ExtendedType instance
        /// </summary>
        /// <param name="type">ExtendedType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitExtendedType(ExtendedType type)
        {
            // Extended precision real numbers are not supported, even though extended complex is.
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for an FunctionType instance
        /// </summary>
        /// <param name="type">FunctionType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitFunctionType(FunctionType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a MultiContainerType instance
        /// </summary>
        /// <param name="type">MultiContainerType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitMultiContainerType(MultiContainerType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a PictureType instance
        /// </summary>
        /// <param name="type">PictureType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitPictureType(PictureType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a RepeatedBlockType instance
        /// </summary>
        /// <param name="type">RepeatedBlockType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitRepeatedBlockType(RepeatedBlockType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a SingleContainerType instance
        /// </summary>
        /// <param name="type">SingleContainerType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitSingleContainerType(SingleContainerType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a SizedBlockType instance
        /// </summary>
        /// <param name="type">SizedBlockType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitSizedBlockType(SizedBlockType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a VariantType instance
        /// </summary>
        /// <param name="type">VariantType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitVariantType(VariantType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for an AlignmentMarkerType instance
        /// </summary>
        /// <param name="type">AlignmentMarkerType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitAlignmentMarkerType(AlignmentMarkerType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for an AutomationRefnumType instance
        /// </summary>
        /// <param name="type">AutomationRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitAutomationRefnumType(AutomationRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a BluetoothRefnumType instance
        /// </summary>
        /// <param name="type">BluetoothRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitBluetoothRefnumType(BluetoothRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a ByteStreamRefnumType instance
        /// </summary>
        /// <param name="type">ByteStreamRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitByteStreamRefnumType(ByteStreamRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a CallbackRefnumType instance
        /// </summary>
        /// <param name="type">CallbackRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitCallbackRefnumType(CallbackRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a ContainerRefnumType instance
        /// </summary>
        /// <param name="type">ContainerRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitContainerRefnumType(ContainerRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a DataLogRefnumType instance
        /// </summary>
        /// <param name="type">DataLogRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitDataLogRefnumType(DataLogRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a DataSocketRefnumType instance
        /// </summary>
        /// <param name="type">DataSocketRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitDataSocketRefnumType(DataSocketRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a DataValueRefnumType instance
        /// </summary>
        /// <param name="type">DataValueRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitDataValueRefnumType(DataValueRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a DeviceRefnumType instance
        /// </summary>
        /// <param name="type">DeviceRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitDeviceRefnumType(DeviceRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a DigitalTableType instance
        /// </summary>
        /// <param name="type">DigitalTableType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitDigitalTableType(DigitalTableType type)
        {
            // This covers a digital table visited on its own. Inside an array, VisitArrayType
            // reports it with the digital-data text instead.
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a DotNetRefnumType instance
        /// </summary>
        /// <param name="type">DotNetRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitDotNetRefnumType(DotNetRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a EventRegistrationReferenceType instance
        /// </summary>
        /// <param name="type">EventRegistrationReferenceType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitEventRegistrationReferenceType(EventRegistrationReferenceType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for an ExpressType instance
        /// </summary>
        /// <param name="type">ExpressType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitExpressType(ExpressType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for an ExternalDataType instance
        /// </summary>
        /// <param name="type">ExternalDataType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitExternalDataType(ExternalDataType type)
        {
            // This covers external data visited on its own. Behind a pointer,
            // VisitPointerToCodeType reports it with the ActiveX text instead.
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a ExternalRefnumType instance
        /// </summary>
        /// <param name="type">ExternalRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitExternalRefnumType(ExternalRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a FixedPointType instance
        /// </summary>
        /// <param name="type">FixedPointType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitFixedPointType(FixedPointType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a GenericRefnumType instance
        /// </summary>
        /// <param name="type">GenericRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitGenericRefnumType(GenericRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a IMAQRefnumType instance
        /// </summary>
        /// <param name="type">IMAQRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitIMAQRefnumType(IMAQRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a IORefnumType instance
        /// </summary>
        /// <param name="type">IORefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitIORefnumType(IORefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a IrDARefnumType instance
        /// </summary>
        /// <param name="type">IrDARefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitIrDARefnumType(IrDARefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a IVIRefnumType instance
        /// </summary>
        /// <param name="type">IVIRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitIVIRefnumType(IVIRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a LabVIEWObjectRefnumType instance
        /// </summary>
        /// <param name="type">LabVIEWObjectRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitLabVIEWObjectRefnumType(LabVIEWObjectRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a MenuRefnumType instance
        /// </summary>
        /// <param name="type">MenuRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitMenuRefnumType(MenuRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a NotifierRefnumType instance
        /// </summary>
        /// <param name="type">NotifierRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitNotifierRefnumType(NotifierRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a OccurrenceRefnumType instance
        /// </summary>
        /// <param name="type">OccurrenceRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitOccurrenceRefnumType(OccurrenceRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a QueueRefnumType instance
        /// </summary>
        /// <param name="type">QueueRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitQueueRefnumType(QueueRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a SimpleRefnumType instance
        /// </summary>
        /// <param name="type">SimpleRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitSimpleRefnumType(SimpleRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a SubArrayType instance
        /// </summary>
        /// <param name="type">SubArrayType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitSubArrayType(SubArrayType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a SubstringType instance
        /// </summary>
        /// <param name="type">SubstringType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitSubstringType(SubstringType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a TagType instance
        /// </summary>
        /// <param name="type">TagType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitTagType(TagType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a TCPRefnumType instance
        /// </summary>
        /// <param name="type">TCPRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitTCPRefnumType(TCPRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a TDMSFileRefnumType instance
        /// </summary>
        /// <param name="type">TDMSFileRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitTDMSFileRefnumType(TDMSFileRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a TimestampType instance
        /// </summary>
        /// <param name="type">TimestampType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitTimestampType(TimestampType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a UDPRefnumType instance
        /// </summary>
        /// <param name="type">UDPRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUDPRefnumType(UDPRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a UserDefinedClassInstanceRefnumType instance
        /// </summary>
        /// <param name="type">UserDefinedClassInstanceRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUserDefinedClassInstanceRefnumType(UserDefinedClassInstanceRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a UserDefinedRefnumType instance
        /// </summary>
        /// <param name="type">UserDefinedRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUserDefinedRefnumType(UserDefinedRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a UserDefinedTagFlattenRefnumType instance
        /// </summary>
        /// <param name="type">UserDefinedTagFlattenRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUserDefinedTagFlattenRefnumType(UserDefinedTagFlattenRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a UserDefinedTagRefnumType instance
        /// </summary>
        /// <param name="type">UserDefinedTagRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUserDefinedTagRefnumType(UserDefinedTagRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a UserDefinedTagType instance
        /// </summary>
        /// <param name="type">UserDefinedTagType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUserDefinedTagType(UserDefinedTagType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a UserEventRefnumType instance
        /// </summary>
        /// <param name="type">UserEventRefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitUserEventRefnumType(UserEventRefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        /// <summary>
        /// Signal for a VISARefnumType instance
        /// </summary>
        /// <param name="type">VISARefnumType instance visitor deals with</param>
        /// <returns>Return the converted result for the visited type</returns>
        public SharedLibraryParameterDataType VisitVISARefnumType(VISARefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        public SharedLibraryParameterDataType VisitFIFORefnumType(FIFORefnumType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        public SharedLibraryParameterDataType VisitNullType(NullType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        public SharedLibraryParameterDataType VisitVoidBlockType(VoidBlockType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        public SharedLibraryParameterDataType VisitPolyVIType(PolyVIType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        public SharedLibraryParameterDataType VisitMapCollectionType(MapCollectionType type)
        {
            return UnsupportedType(type.GetType().Name);
        }

        public SharedLibraryParameterDataType VisitSetCollectionType(SetCollectionType type)
        {
            return UnsupportedType(type.GetType().Name);
        }
    }
}
