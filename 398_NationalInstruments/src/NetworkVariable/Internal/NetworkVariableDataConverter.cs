/*
 * Translates values between managed .NET types and native network-variable data handles, in both
 * directions, using a table of per-type converter objects that the constructor builds once.
 * Writing goes through ConvertToHandle: it picks a converter by the runtime CLR type of the value,
 * or by a requested Type when it needs a default value, and that converter calls
 * NetworkVariableDll to build a scalar, 1D array, 2D matrix, waveform or waveform-array handle.
 * Reading goes through ConvertToData: it maps the handle's dimension count and DataType to a CLR
 * type, then uses that type's converter to copy the native contents into a new managed value
 * wrapped with ServerDataInformation. Waveform converters keep a reference back to the outer
 * instance so each waveform's extended properties can be converted recursively as object-typed
 * values. The status of each NetworkVariableDll call is passed to
 * ExceptionBuilder.CheckErrorAndThrow before its output is used.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.Restricted;

namespace NationalInstruments.NetworkVariable.Internal
{
    using System.Runtime.InteropServices;

    using NationalInstruments.Restricted;

    // For converting INetworkVariableData to types and vice versa.
    internal class NetworkVariableDataConverter
    {
        /// <summary>
        /// Converter lookup keyed by the exact CLR type. Lookups compare types for equality, so
        /// only the 56 registered types match; for example int[][] or object[] is absent and
        /// GetConverterFromType throws InvalidNetworkVariableType for it.
        /// </summary>
        private Dictionary<Type, IDataConverter> _conversionMap;
        /// <summary>
        /// Read-side lookup in two levels: the outer key is the handle's dimension count (0, 1 or
        /// 2) and the inner map goes from DataType to CLR type. The same DataType resolves
        /// differently per level: DataType.Int32 gives int at 0, int[] at 1 and int[,] at 2.
        /// </summary>
        private Dictionary<uint, Dictionary<DataType, Type>> _dataTypeMap;

        /// <summary>
        /// Both tables are filled here and never changed afterwards. Dictionary.Add throws
        /// ArgumentException on a duplicate key, so registering a type twice makes construction
        /// fail instead of silently replacing a converter.
        /// </summary>
        public NetworkVariableDataConverter()
        {
            this._conversionMap = new Dictionary<Type, IDataConverter>();
            this._dataTypeMap = new Dictionary<uint, Dictionary<DataType, Type>>();

            #region Scalar conversion
            // Dimension-0 converters: twelve plain scalar types followed by ten single-waveform
            // types, one for each numeric element type.
            this._conversionMap.Add(typeof(sbyte), new SByteConverter());
            this._conversionMap.Add(typeof(short), new ShortConverter());
            this._conversionMap.Add(typeof(int), new IntegerConverter());
            this._conversionMap.Add(typeof(long), new LongConverter());
            this._conversionMap.Add(typeof(byte), new ByteConverter());
            this._conversionMap.Add(typeof(ushort), new UnsignedShortConverter());
            this._conversionMap.Add(typeof(uint), new UnsignedIntegerConverter());
            this._conversionMap.Add(typeof(ulong), new UnsignedLongConverter());
            this._conversionMap.Add(typeof(bool), new BooleanConverter());
            this._conversionMap.Add(typeof(float), new FloatConverter());
            this._conversionMap.Add(typeof(double), new DoubleConverter());
            this._conversionMap.Add(typeof(string), new StringConverter());
            // Waveform converters are given this instance so that they can convert each extended
            // property value through ConvertToHandle and ConvertToData. The converters only store
            // the reference here, so passing it before construction has finished is harmless.
            this._conversionMap.Add(typeof(AnalogWaveform<sbyte>), new SByteAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<short>), new ShortAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<int>), new IntegerAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<long>), new LongAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<byte>), new ByteAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<ushort>), new UnsignedShortAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<uint>), new UnsignedIntegerAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<ulong>), new UnsignedLongAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<float>), new FloatAnalogWaveformConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<double>), new DoubleAnalogWaveformConverter(this));

            // Each CLR type named in this map also has a converter registered above, so a type
            // returned by ToType for dimension 0 always resolves in GetConverterFromType.
            var scalarDataTypeMap = new Dictionary<DataType, Type>();
            scalarDataTypeMap.Add(DataType.Int8, typeof(sbyte));
            scalarDataTypeMap.Add(DataType.Int16, typeof(short));
            scalarDataTypeMap.Add(DataType.Int32, typeof(int));
            scalarDataTypeMap.Add(DataType.Int64, typeof(long));
            scalarDataTypeMap.Add(DataType.UInt8, typeof(byte));
            scalarDataTypeMap.Add(DataType.UInt16, typeof(ushort));
            scalarDataTypeMap.Add(DataType.UInt32, typeof(uint));
            scalarDataTypeMap.Add(DataType.UInt64, typeof(ulong));
            scalarDataTypeMap.Add(DataType.Bool, typeof(bool));
            scalarDataTypeMap.Add(DataType.Single, typeof(float));
            scalarDataTypeMap.Add(DataType.Double, typeof(double));
            scalarDataTypeMap.Add(DataType.String, typeof(string));
            scalarDataTypeMap.Add(DataType.Int8Waveform, typeof(AnalogWaveform<sbyte>));
            scalarDataTypeMap.Add(DataType.Int16Waveform, typeof(AnalogWaveform<short>));
            scalarDataTypeMap.Add(DataType.Int32Waveform, typeof(AnalogWaveform<int>));
            scalarDataTypeMap.Add(DataType.Int64Waveform, typeof(AnalogWaveform<long>));
            scalarDataTypeMap.Add(DataType.Uint8Waveform, typeof(AnalogWaveform<byte>));
            scalarDataTypeMap.Add(DataType.UInt16Waveform, typeof(AnalogWaveform<ushort>));
            scalarDataTypeMap.Add(DataType.Uint32Waveform, typeof(AnalogWaveform<uint>));
            scalarDataTypeMap.Add(DataType.Uint64Waveform, typeof(AnalogWaveform<ulong>));
            scalarDataTypeMap.Add(DataType.SingleWaveform, typeof(AnalogWaveform<float>));
            scalarDataTypeMap.Add(DataType.DoubleWaveform, typeof(AnalogWaveform<double>));
            // Scalars and single waveforms are looked up under a dimension count of 0.
            this._dataTypeMap.Add(0, scalarDataTypeMap);
            #endregion    

            #region Array conversion
            // One-dimensional arrays of the same twelve plain element types.
            this._conversionMap.Add(typeof(sbyte[]), new SByte1DArrayConverter());
            this._conversionMap.Add(typeof(short[]), new Short1DArrayConverter());
            this._conversionMap.Add(typeof(int[]), new Integer1DArrayConverter());
            this._conversionMap.Add(typeof(long[]), new Long1DArrayConverter());
            this._conversionMap.Add(typeof(byte[]), new Byte1DArrayConverter());
            this._conversionMap.Add(typeof(ushort[]), new UnsignedShort1DArrayConverter());
            this._conversionMap.Add(typeof(uint[]), new UnsignedInteger1DArrayConverter());
            this._conversionMap.Add(typeof(ulong[]), new UnsignedLong1DArrayConverter());
            this._conversionMap.Add(typeof(bool[]), new Boolean1DArrayConverter());
            this._conversionMap.Add(typeof(float[]), new Float1DArrayConverter());
            this._conversionMap.Add(typeof(double[]), new Double1DArrayConverter());
            this._conversionMap.Add(typeof(string[]), new String1DArrayConverter());
            // An array of waveforms counts as a 1D collection, so it is registered beside the
            // plain arrays and later looked up under dimension 1 with a waveform DataType.
            this._conversionMap.Add(typeof(AnalogWaveform<sbyte>[]), new SByteAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<short>[]), new ShortAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<int>[]), new IntegerAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<long>[]), new LongAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<byte>[]), new ByteAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<ushort>[]), new UnsignedShortAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<uint>[]), new UnsignedIntegerAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<ulong>[]), new UnsignedLongAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<float>[]), new FloatAnalogWaveformArrayConverter(this));
            this._conversionMap.Add(typeof(AnalogWaveform<double>[]), new DoubleAnalogWaveformArrayConverter(this));

            // Example: a handle that reports DimensionsCount 1 and DataType.Double resolves to
            // double[], and DataType.DoubleWaveform at the same level resolves to
            // AnalogWaveform<double>[].
            var array1DDataTypeMap = new Dictionary<DataType, Type>();
            array1DDataTypeMap.Add(DataType.Int8, typeof(sbyte[]));
            array1DDataTypeMap.Add(DataType.Int16, typeof(short[]));
            array1DDataTypeMap.Add(DataType.Int32, typeof(int[]));
            array1DDataTypeMap.Add(DataType.Int64, typeof(long[]));
            array1DDataTypeMap.Add(DataType.UInt8, typeof(byte[]));
            array1DDataTypeMap.Add(DataType.UInt16, typeof(ushort[]));
            array1DDataTypeMap.Add(DataType.UInt32, typeof(uint[]));
            array1DDataTypeMap.Add(DataType.UInt64, typeof(ulong[]));
            array1DDataTypeMap.Add(DataType.Bool, typeof(bool[]));
            array1DDataTypeMap.Add(DataType.Single, typeof(float[]));
            array1DDataTypeMap.Add(DataType.Double, typeof(double[]));
            array1DDataTypeMap.Add(DataType.String, typeof(string[]));
            array1DDataTypeMap.Add(DataType.Int8Waveform, typeof(AnalogWaveform<sbyte>[]));
            array1DDataTypeMap.Add(DataType.Int16Waveform, typeof(AnalogWaveform<short>[]));
            array1DDataTypeMap.Add(DataType.Int32Waveform, typeof(AnalogWaveform<int>[]));
            array1DDataTypeMap.Add(DataType.Int64Waveform, typeof(AnalogWaveform<long>[]));
            array1DDataTypeMap.Add(DataType.Uint8Waveform, typeof(AnalogWaveform<byte>[]));
            array1DDataTypeMap.Add(DataType.UInt16Waveform, typeof(AnalogWaveform<ushort>[]));
            array1DDataTypeMap.Add(DataType.Uint32Waveform, typeof(AnalogWaveform<uint>[]));
            array1DDataTypeMap.Add(DataType.Uint64Waveform, typeof(AnalogWaveform<ulong>[]));
            array1DDataTypeMap.Add(DataType.SingleWaveform, typeof(AnalogWaveform<float>[]));
            array1DDataTypeMap.Add(DataType.DoubleWaveform, typeof(AnalogWaveform<double>[]));
            // Key 1 is the dimension count reported by 1D array handles and by waveform-array
            // handles.
            this._dataTypeMap.Add(1, array1DDataTypeMap);
            #endregion

            #region Matrix Array Conversion
            // Two-dimensional matrices exist for the twelve plain element types only; no waveform
            // matrix is registered.
            this._conversionMap.Add(typeof(sbyte[,]), new SByteMatrixArrayConverter());
            this._conversionMap.Add(typeof(short[,]), new ShortMatrixArrayConverter());
            this._conversionMap.Add(typeof(int[,]), new IntegerMatrixArrayConverter());
            this._conversionMap.Add(typeof(long[,]), new LongMatrixArrayConverter());
            this._conversionMap.Add(typeof(byte[,]), new ByteMatrixArrayConveter());
            this._conversionMap.Add(typeof(ushort[,]), new UnsignedShortMatrixArrayConverter());
            this._conversionMap.Add(typeof(uint[,]), new UnsignedIntegerMatrixArrayConverter());
            this._conversionMap.Add(typeof(ulong[,]), new UnsignedLongMatrixArrayConverter());
            this._conversionMap.Add(typeof(bool[,]), new BooleanMatrixArrayConverter());
            this._conversionMap.Add(typeof(float[,]), new FloatMatrixArrayConverter());
            this._conversionMap.Add(typeof(double[,]), new DoubleMatrixArrayConverter());
            this._conversionMap.Add(typeof(string[,]), new StringMatrixArrayConverter());

            // No waveform DataType appears at this level, so a 2D handle that reports a waveform
            // type reaches the InvalidReadType branch in ToType.
            var matrix2DDataTypeMap = new Dictionary<DataType, Type>();
            matrix2DDataTypeMap.Add(DataType.Int8, typeof(sbyte[,]));
            matrix2DDataTypeMap.Add(DataType.Int16, typeof(short[,]));
            matrix2DDataTypeMap.Add(DataType.Int32, typeof(int[,]));
            matrix2DDataTypeMap.Add(DataType.Int64, typeof(long[,]));
            matrix2DDataTypeMap.Add(DataType.UInt8, typeof(byte[,]));
            matrix2DDataTypeMap.Add(DataType.UInt16, typeof(ushort[,]));
            matrix2DDataTypeMap.Add(DataType.UInt32, typeof(uint[,]));
            matrix2DDataTypeMap.Add(DataType.UInt64, typeof(ulong[,]));
            matrix2DDataTypeMap.Add(DataType.Bool, typeof(bool[,]));
            matrix2DDataTypeMap.Add(DataType.Single, typeof(float[,]));
            matrix2DDataTypeMap.Add(DataType.Double, typeof(double[,]));
            matrix2DDataTypeMap.Add(DataType.String, typeof(string[,]));
            // Keys stop at 2, so a handle reporting three or more dimensions makes ToType throw
            // InvalidReadDimension.
            this._dataTypeMap.Add(2, matrix2DDataTypeMap);
            #endregion
        }

        /// <summary>
        /// Returns a new array holding a copy of the 56 registered keys; changing that array does
        /// not touch the converter table. Its order is the dictionary's enumeration order, which
        /// callers should not depend on.
        /// </summary>
        internal Type[] GetSupportedTypes()
        {
            Type[] returnValue = new Type[this._conversionMap.Keys.Count];        
            this._conversionMap.Keys.CopyTo(returnValue, 0);        
            return returnValue;      
        }

        /// <summary>
        /// Checks first so that an unknown type raises the library's own InvalidNetworkVariableType
        /// exception rather than the KeyNotFoundException the indexer would throw.
        /// </summary>
        private IDataConverter GetConverterFromType(Type dataType)
        {
            if (!this.IsTypeSupported(dataType))
            {
                throw ExceptionBuilder.InvalidNetworkVariableType(dataType);
            }
            
            return this._conversionMap[dataType];
        }

        /// <summary>
        /// Resolves the CLR type a handle must be read as: first by dimension count, then by
        /// element DataType. Example: DimensionsCount 2 with DataType.Bool gives bool[,], while
        /// DimensionsCount 2 with DataType.Int8Waveform throws InvalidReadType.
        /// </summary>
        public Type ToType(DataHandle data)
        {
            if (!this._dataTypeMap.ContainsKey(data.DimensionsCount))
            {
                throw ExceptionBuilder.InvalidReadDimension(data.DimensionsCount);
            }

            var sameDimensionDataTypeMap = this._dataTypeMap[data.DimensionsCount];            
            if (!sameDimensionDataTypeMap.ContainsKey(data.DataType))
            {
                throw ExceptionBuilder.InvalidReadType(data.DataType);
            }

            return sameDimensionDataTypeMap[data.DataType];
        }

        /// <summary>
        /// Dispatches on the runtime type of the boxed value, so data must not be null; GetType
        /// would throw on a null reference.
        /// </summary>
        private IDataConverter GetConverter(object data)
        {
            return this.GetConverterFromType(data.GetType());
        }

        /// <summary>
        /// Also dispatches on the runtime type, not on TValue. When TValue is a broader type than
        /// the value, for example Array holding an int[], the converter found does not implement
        /// IDataConverter&lt;Array&gt;, and the as-cast below yields null instead of throwing.
        /// </summary>
        private IDataConverter<TValue> GetConverter<TValue>(TValue data)
        {
            IDataConverter converter = this.GetConverterFromType(data.GetType());

            // Allow the object type to slip through as a compatible converter for any type.
            return converter as IDataConverter<TValue>; 
        }

        /// <summary>
        /// Untyped read lookup, used when the caller asked for object: only the handle decides
        /// which converter is used.
        /// </summary>
        private IDataConverter GetConverter(DataHandle data)
        {
            Type readType = this.ToType(data);
            return this.GetConverterFromType(readType);
        }

        /// <summary>
        /// Typed read lookup. The type chosen from the handle must match TValue exactly. Example:
        /// reading a dimension-0 Double handle as int finds DoubleConverter, which is not an
        /// IDataConverter&lt;int&gt;, so GenericTypeReadMissMatch(int, double) is thrown.
        /// </summary>
        private IDataConverter<TValue> GetConverter<TValue>(DataHandle data)
        {
            Type readType = this.ToType(data);
            IDataConverter<TValue> converter = this.GetConverterFromType(readType) as IDataConverter<TValue>;
            if (converter == null)
            {
                throw ExceptionBuilder.GenericTypeReadMissMatch(typeof(TValue), readType);
            }

            return converter;
        }

        /// <summary>
        /// Exact-type membership test against the converter table; the type's base classes and
        /// interfaces are not considered.
        /// </summary>
        public bool IsTypeSupported(Type dataType)
        {
            return this._conversionMap.ContainsKey(dataType);
        }

        /// <summary>
        /// Builds a new native handle from the value held in nData. The converter is chosen from
        /// the value's runtime type in both branches; only the interface used to pass the value
        /// differs.
        /// </summary>
        public DataHandle ConvertToHandle<TValue>(NetworkVariableData<TValue> nData)
        {            
            DataHandle returnValue;
            // No converter implements IDataConverter<object>, so the typed path would find nothing
            // for TValue == object. The value is passed as a boxed object to the untyped interface
            // instead, and each converter unboxes it to its own type.
            if (typeof(TValue) == typeof(object))
            {
                var converter = this.GetConverter((object)nData.GetValue());
                returnValue = converter.ToDataHandle((object)nData.GetValue());
            }
            else
            {
                // For a concrete TValue the typed overload is used, which avoids boxing value
                // types such as int or double.
                var converter = this.GetConverter<TValue>(nData.GetValue());
                returnValue = converter.ToDataHandle(nData.GetValue());
            }
            return returnValue;
        }

        /// <summary>
        /// Creates a handle holding the default value of the given type, through the converter's
        /// parameterless ToDataHandle: 0, false or "" for scalars, zero-length arrays and matrices,
        /// and preset default waveforms. Example: typeof(double[]) yields a 1D Double handle of
        /// length 0. An unregistered type throws InvalidNetworkVariableType.
        /// </summary>
        public DataHandle ConvertToHandle(Type type)
        {
            DataHandle returnValue;
            var converter = this.GetConverterFromType(type);
            returnValue = converter.ToDataHandle();
            return returnValue;
        }

        /// <summary>
        /// Reads a native handle into a NetworkVariableData&lt;TValue&gt;. Empty handles become
        /// empty data without any converter; otherwise the handle's own type picks the converter,
        /// and its value is wrapped with ServerDataInformation taken from the same handle.
        /// </summary>
        public NetworkVariableData<TValue> ConvertToData<TValue>(DataHandle data)
        {
            // DataType.Empty is in none of the read maps, so without this early return ToType
            // would throw InvalidReadType for an empty value.
            if (data.DataType == DataType.Empty)
            {
                return DataFromEmptyValue<TValue>(data);
            }

            TValue value;
            // With TValue == object the converter is chosen only from the handle, and the boxed
            // result cast back to object always succeeds.
            if (typeof(TValue) == typeof(object))
            {
                IDataConverter converter = this.GetConverter(data);
                value = (TValue)converter.ToObjectData(data);
            }
            else
            {
                // Throws GenericTypeReadMissMatch when the handle's type differs from TValue,
                // before any native data is read.
                IDataConverter<TValue> converter = this.GetConverter<TValue>(data);
                value = converter.ToData(data);
            }

            return DataFromValidValue(value, data);
        }

        /// <summary>
        /// Empty data carries no value, only the server information taken from the handle.
        /// </summary>
        private static NetworkVariableData<TValue> DataFromEmptyValue<TValue>(DataHandle data)
        {
            ServerDataInformation dataInformation = ServerDataInformation.FromData(data);
            return NetworkVariableData<TValue>.FromEmptyData(dataInformation);
        }

        /// <summary>
        /// Wraps a successfully read value together with the server information from the same
        /// handle.
        /// </summary>
        private static NetworkVariableData<TValue> DataFromValidValue<TValue>(TValue rawValue, DataHandle data)
        {
            ServerDataInformation dataInformation = ServerDataInformation.FromData(data);
            return NetworkVariableData<TValue>.FromValidData(rawValue, dataInformation);
        }

        /// <summary>
        /// Narrows each element to 32 bits by an unchecked cast: 4294967298 (2^32 + 2) becomes 2. A
        /// null source does nothing; otherwise destination must be at least as long as source, or
        /// the index throws IndexOutOfRangeException.
        /// </summary>
        internal static void CopyFromULong64Array(ulong[] source, uint[] destination)
        {
            if (source != null)
            {
                for (int i = 0; i < source.Length; i++)
                {
                    destination[i] = (uint)source[i];
                }
            }
        }

        /// <summary>
        /// Widens each element into a new array of the same length; Array.CopyTo performs the
        /// uint-to-ulong widening, so {1, 4294967295} becomes {1UL, 4294967295UL}. A null source
        /// throws.
        /// </summary>
        internal static ulong[] ConvertToULong64Array(uint[] source)
        {
            var returnArray = new ulong[source.Length];
            source.CopyTo(returnArray, 0);
            return returnArray;
        }

        /// <summary>
        /// Untyped converter contract. The parameterless ToDataHandle encodes the type's default
        /// value, and the object overloads let callers work through boxed values when the element
        /// type is only known at run time.
        /// </summary>
        private interface IDataConverter
        {
            DataHandle ToDataHandle();

            DataHandle ToDataHandle(object data);
   
            object ToObjectData(DataHandle data);
        }

        /// <summary>
        /// Typed contract that each converter also implements for its own CLR type;
        /// GetConverter&lt;TValue&gt; relies on it to reject a mismatched TValue with an as-cast.
        /// </summary>
        private interface IDataConverter<TValue> : IDataConverter
        {
            DataHandle ToDataHandle(TValue data);

            TValue ToData(DataHandle data);
        }

        #region Scalar Converters
        /// <summary>
        /// Int8 scalar converter for sbyte values from -128 to 127; its default value, used by the
        /// parameterless ToDataHandle, is 0.
        /// </summary>
        private class SByteConverter : IDataConverter<sbyte>
        {
            private const DataType ConverterDataType = DataType.Int8;
            private const sbyte DefaultValue = 0;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            /// <summary>
            /// Unboxes with an exact cast, so a boxed int handed to this converter throws
            /// InvalidCastException instead of being narrowed. ConvertToHandle avoids this because
            /// it picks the converter from the value's runtime type.
            /// </summary>
            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((sbyte)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// The value is wrapped in a one-element array for the native create call. returnValue
            /// is handed back only after the call's status has gone through CheckErrorAndThrow.
            /// </summary>
            public DataHandle ToDataHandle(sbyte data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.Int8, new[] { data }));
                return returnValue;
            }

            /// <summary>
            /// Starts from DefaultValue, and CNVGetScalar writes the stored value through the ref.
            /// The handle must hold an Int8 scalar, which ConvertToData ensures by resolving the
            /// converter from the handle's type.
            /// </summary>
            public sbyte ToData(DataHandle data)
            {
                sbyte returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.Int8, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// Int16 scalar converter for short values from -32768 to 32767, with the same create and
        /// read pattern as the sbyte converter and a default of 0.
        /// </summary>
        private class ShortConverter : IDataConverter<short>
        {
            private const DataType ConverterDataType = DataType.Int16;
            private const short DefaultValue = 0;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((short)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// The short is sent as a one-element array together with DataType.Int16;
            /// CNVCreateScalar produces the handle through the out parameter.
            /// </summary>
            public DataHandle ToDataHandle(short data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.Int16, new[] { data }));
                return returnValue;
            }

            /// <summary>
            /// Read through a ref into a local that starts at 0; a native error is raised as an
            /// exception before the value is returned.
            /// </summary>
            public short ToData(DataHandle data)
            {
                short returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.Int16, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// Int32 scalar converter for int values, default 0.
        /// </summary>
        private class IntegerConverter : IDataConverter<int>
        {
            private const DataType ConverterDataType = DataType.Int32;
            private const int DefaultValue = 0;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((int)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Example: 42 is sent as new[] { 42 } with DataType.Int32, and the new handle comes
            /// back through the out parameter.
            /// </summary>
            public DataHandle ToDataHandle(int data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.Int32, new[] { data }));
                return returnValue;
            }

            /// <summary>
            /// CNVGetScalar writes the stored Int32 over the preset 0.
            /// </summary>
            public int ToData(DataHandle data)
            {
                int returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.Int32, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// Int64 scalar converter for long values, default 0L.
        /// </summary>
        private class LongConverter : IDataConverter<long>
        {
            private const DataType ConverterDataType = DataType.Int64;
            private const long DefaultValue = 0L;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((long)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(long data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.Int64, new[] { data }));
                return returnValue;
            }

            /// <summary>
            /// The full 64-bit range is read; for example -9223372036854775808 comes back
            /// unchanged.
            /// </summary>
            public long ToData(DataHandle data)
            {
                long returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.Int64, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// UInt8 scalar converter for byte values from 0 to 255, default 0.
        /// </summary>
        private class ByteConverter : IDataConverter<byte>
        {
            private const DataType ConverterDataType = DataType.UInt8;
            private const byte DefaultValue = 0;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((byte)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Uses DataType.UInt8 even though the CLR type is called byte; the unsigned/signed
            /// pairing here must match the read map in the constructor.
            /// </summary>
            public DataHandle ToDataHandle(byte data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.UInt8, new[] { data }));
                return returnValue;
            }

            public byte ToData(DataHandle data)
            {
                byte returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.UInt8, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// UInt16 scalar converter for ushort values from 0 to 65535, default 0.
        /// </summary>
        private class UnsignedShortConverter : IDataConverter<ushort>
        {
            private const DataType ConverterDataType = DataType.UInt16;
            private const ushort DefaultValue = 0;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((ushort)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(ushort data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.UInt16, new[] { data }));
                return returnValue;
            }

            /// <summary>
            /// Read through a ref into a ushort local; the handle's DataType has already been
            /// checked as UInt16 by ToType.
            /// </summary>
            public ushort ToData(DataHandle data)
            {
                ushort returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.UInt16, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// UInt32 scalar converter for uint values, default 0U.
        /// </summary>
        private class UnsignedIntegerConverter : IDataConverter<uint>
        {
            private const DataType ConverterDataType = DataType.UInt32;
            private const uint DefaultValue = 0U;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((uint)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(uint data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.UInt32, new[] { data }));
                return returnValue;
            }

            /// <summary>
            /// Example: a stored 4000000000 comes back as 4000000000U with no sign change, because
            /// the local is already unsigned.
            /// </summary>
            public uint ToData(DataHandle data)
            {
                uint returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.UInt32, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// UInt64 scalar converter for ulong values, default 0UL.
        /// </summary>
        private class UnsignedLongConverter : IDataConverter<ulong>
        {
            private const DataType ConverterDataType = DataType.UInt64;
            private const ulong DefaultValue = 0UL;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((ulong)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(ulong data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.UInt64, new[] { data }));
                return returnValue;
            }

            /// <summary>
            /// The ref local is ulong, so the whole 0 to 18446744073709551615 range is kept.
            /// </summary>
            public ulong ToData(DataHandle data)
            {
                ulong returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.UInt64, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// Bool scalar converter. Values cross the native boundary as a single byte produced by
        /// DataConverter rather than as a CLR bool, whose marshalled size can vary.
        /// </summary>
        private class BooleanConverter : IDataConverter<bool>
        {
            private const DataType ConverterDataType = DataType.Bool;
            private const bool DefaultValue = false;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((bool)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Converts the bool to its interop byte first, then sends that byte as a one-element
            /// array with DataType.Bool.
            /// </summary>
            public DataHandle ToDataHandle(bool data)
            {
                DataHandle returnValue;
                byte interopBoolean = DataConverter.Convert<byte>(data);
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.Bool, new[] { interopBoolean }));
                return returnValue;
            }

            /// <summary>
            /// The native side fills a byte; DataConverter turns it back into a bool, so both
            /// directions go through the same conversion helper.
            /// </summary>
            public bool ToData(DataHandle data)
            {            
                byte interopValue = 0;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.Bool, ref interopValue));
                return DataConverter.Convert<bool>(interopValue);
            }
        }

        /// <summary>
        /// Single-precision scalar converter for float values, default 0f.
        /// </summary>
        private class FloatConverter : IDataConverter<float>
        {
            private const DataType ConverterDataType = DataType.Single;
            private const float DefaultValue = 0f;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((float)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(float data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.Single, new[] { (double)data }));
                return returnValue;
            }

            /// <summary>
            /// Reads the stored Single directly into a float local through the ref parameter.
            /// </summary>
            public float ToData(DataHandle data)
            {
                float returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.Single, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// Double-precision scalar converter, default 0d.
        /// </summary>
        private class DoubleConverter : IDataConverter<double>
        {
            private const DataType ConverterDataType = DataType.Double;
            private const double DefaultValue = 0d;

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((double)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Example: 3.5 is sent as new[] { 3.5 } with DataType.Double.
            /// </summary>
            public DataHandle ToDataHandle(double data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.Double, new[] { data }));
                return returnValue;
            }

            public double ToData(DataHandle data)
            {
                double returnValue = DefaultValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(data, DataType.Double, ref returnValue));
                return returnValue;
            }
        }

        /// <summary>
        /// String scalar converter, default "". The string is passed directly to the native create
        /// call rather than wrapped in an array.
        /// </summary>
        private class StringConverter : IDataConverter<string>
        {
            private const string DefaultValue = "";

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((string)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(string data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(out returnValue, DataType.String, data));
                return returnValue;
            }

            /// <summary>
            /// The native call hands back a native string through a StringHandle; the caller owns
            /// it and must dispose it.
            /// </summary>
            private static StringHandle GetStringHandle(DataHandle dataHandle, DataType dataType)
            {
                StringHandle stringHandle = new StringHandle();
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetScalar(dataHandle, dataType, ref stringHandle));
                return stringHandle;
            }

            /// <summary>
            /// The using block disposes the StringHandle even if decoding throws. Text is decoded
            /// with ToStringFromAnsi, so the managed value depends on how that helper maps ANSI
            /// bytes.
            /// </summary>
            public string ToData(DataHandle data)
            {
                string returnValue = null;             
                using (StringHandle stringHandle = GetStringHandle(data, DataType.String))
                {
                    returnValue = stringHandle.ToStringFromAnsi();
                }
                return returnValue;
            }
        }
        #endregion

        #region 1D Array Converter
        // This type is not a converter, as it does not implement IDataConverter.  
        // Instead, it simply serves as a utility function for the converters that subclass it.
        private abstract class Array1DConverterBase
        {
            /// <summary>
            /// Rank passed to every CNVCreateArray call made by the 1D converters.
            /// </summary>
            protected const uint NumberDimensions = 1;

            /// <summary>
            /// Builds the native dimension list for a 1D array; a length of 5 becomes {5u}.
            /// </summary>
            protected static uint[] GetDimensionArray(int length)
            {
                return new[] { (uint)length };
            }

            /// <summary>
            /// Reads the first dimension reported by the handle, so the handle must report at least
            /// one dimension; a 1D handle of 7 elements yields 7.
            /// </summary>
            protected static uint GetArrayLength(DataHandle data)
            {
                uint[] returnValue = data.GetDimensions();
                return returnValue[0];
            }
        }

        /// <summary>
        /// 1D Int8 array converter for sbyte[]; the default is a shared zero-length array.
        /// </summary>
        private class SByte1DArrayConverter : Array1DConverterBase, IDataConverter<sbyte[]>
        {
            private const DataType ConverterDataType = DataType.Int8;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((sbyte[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// data must not be null, since data.Length is read to build the dimension list. An
            /// empty array is sent with dimensions {0}.
            /// </summary>
            public DataHandle ToDataHandle(sbyte[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.Int8, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// Sizes the managed array from the handle first, then copies in. For a zero-length
            /// handle the native copy is skipped and a new empty array is returned.
            /// </summary>
            public sbyte[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                sbyte[] returnValue = new sbyte[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.Int8, returnValue, length));
                }
                return returnValue;
            }

            /// <summary>
            /// Shared zero-length instance; it is only read, to create default handles.
            /// </summary>
            private static readonly sbyte[] DefaultValue = new sbyte[0];
        }

        /// <summary>
        /// 1D Int16 array converter for short[]; the default is a shared zero-length array.
        /// </summary>
        private class Short1DArrayConverter : Array1DConverterBase, IDataConverter<short[]>
        {
            private const DataType ConverterDataType = DataType.Int16;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((short[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Example: {1, 2, 3} is sent with rank 1 and dimensions {3}.
            /// </summary>
            public DataHandle ToDataHandle(short[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.Int16, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// CNVGetArray receives the element count as the buffer size, so it writes exactly
            /// length shorts.
            /// </summary>
            public short[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                short[] returnValue = new short[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.Int16, returnValue, length));
                }
                return returnValue;
            }

            private static readonly short[] DefaultValue = new short[0];
        }

        /// <summary>
        /// 1D Int32 array converter for int[]; the default is a shared zero-length array.
        /// </summary>
        private class Integer1DArrayConverter : Array1DConverterBase, IDataConverter<int[]>
        {
            private const DataType ConverterDataType = DataType.Int32;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((int[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(int[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.Int32, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// A handle reporting length 4 gives a new int[4], which CNVGetArray fills; length 0
            /// skips the native call.
            /// </summary>
            public int[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                int[] returnValue = new int[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.Int32, returnValue, length));
                }
                return returnValue;
            }

            private static readonly int[] DefaultValue = new int[0];
        }

        /// <summary>
        /// 1D Int64 array converter for long[]; the default is a shared zero-length array.
        /// </summary>
        private class Long1DArrayConverter : Array1DConverterBase, IDataConverter<long[]>
        {
            private const DataType ConverterDataType = DataType.Int64;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((long[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(long[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.Int64, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// The buffer length and the count passed to CNVGetArray both come from the same
            /// GetArrayLength value, so they always agree.
            /// </summary>
            public long[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                long[] returnValue = new long[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.Int64, returnValue, length));
                }
                return returnValue;
            }

            private static readonly long[] DefaultValue = new long[0];
        }

        /// <summary>
        /// 1D UInt8 array converter for byte[]; the default is a shared zero-length array.
        /// </summary>
        private class Byte1DArrayConverter : Array1DConverterBase, IDataConverter<byte[]>
        {
            private const DataType ConverterDataType = DataType.UInt8;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((byte[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(byte[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.UInt8, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// Returns a new array each time, so the caller owns it independently of the handle.
            /// </summary>
            public byte[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                byte[] returnValue = new byte[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.UInt8, returnValue, length));
                }
                return returnValue;
            }

            private static readonly byte[] DefaultValue = new byte[0];
        }

        /// <summary>
        /// 1D UInt16 array converter for ushort[]; the default is a shared zero-length array.
        /// </summary>
        private class UnsignedShort1DArrayConverter : Array1DConverterBase, IDataConverter<ushort[]>
        {
            private const DataType ConverterDataType = DataType.UInt16;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((ushort[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(ushort[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.UInt16, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// Same size-then-copy read as the other 1D converters, with DataType.UInt16 as the
            /// element type.
            /// </summary>
            public ushort[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                ushort[] returnValue = new ushort[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.UInt16, returnValue, length));
                }
                return returnValue;
            }

            private static readonly ushort[] DefaultValue = new ushort[0];
        }

        /// <summary>
        /// 1D UInt32 array converter for uint[]; the default is a shared zero-length array.
        /// </summary>
        private class UnsignedInteger1DArrayConverter : Array1DConverterBase, IDataConverter<uint[]>
        {
            private const DataType ConverterDataType = DataType.UInt32;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((uint[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(uint[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.UInt32, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// The uint length from the handle is used directly as the managed array size and as
            /// the native buffer count.
            /// </summary>
            public uint[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                uint[] returnValue = new uint[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.UInt32, returnValue, length));
                }
                return returnValue;
            }

            private static readonly uint[] DefaultValue = new uint[0];
        }

        /// <summary>
        /// 1D UInt64 array converter for ulong[]; the default is a shared zero-length array.
        /// </summary>
        private class UnsignedLong1DArrayConverter : Array1DConverterBase, IDataConverter<ulong[]>
        {
            private const DataType ConverterDataType = DataType.UInt64;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((ulong[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(ulong[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.UInt64, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// Example: a handle reporting 2 elements produces a new ulong[2] filled by
            /// CNVGetArray.
            /// </summary>
            public ulong[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                ulong[] returnValue = new ulong[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.UInt64, returnValue, length));
                }
                return returnValue;
            }

            private static readonly ulong[] DefaultValue = new ulong[0];
        }

        /// <summary>
        /// 1D Bool array converter; elements cross the boundary as a byte[] produced by
        /// DataConverter, not as a bool[].
        /// </summary>
        private class Boolean1DArrayConverter : Array1DConverterBase, IDataConverter<bool[]>
        {
            private const DataType ConverterDataType = DataType.Bool;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((bool[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Only non-empty input goes through DataConverter; empty input keeps the zero-length
            /// byte array. Example: {true, false} becomes a 2-byte buffer sent with dimensions {2};
            /// the dimension list comes from data.Length.
            /// </summary>
            public DataHandle ToDataHandle(bool[] data)
            {
                DataHandle returnValue;
                byte[] interopBoolean = new byte[0];
                if (data.Length != 0)
                {
                    interopBoolean = DataConverter.Convert<byte[]>(data);
                }
                
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.Bool, interopBoolean, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// Reads into a byte buffer of the handle's length, then converts the buffer to bools.
            /// An empty buffer skips both the native call and the conversion, giving a zero-length
            /// bool[].
            /// </summary>
            public bool[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                byte[] interopBoolean = new byte[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(data, DataType.Bool, interopBoolean, length));
                }

                bool[] returnValue = new bool[0];
                if (interopBoolean.Length != 0)
                {
                    returnValue = DataConverter.Convert<bool[]>(interopBoolean);
                }
                return returnValue;
            } 

            private static readonly bool[] DefaultValue = new bool[0];
        }

        /// <summary>
        /// 1D Single array converter for float[]; the default is a shared zero-length array.
        /// </summary>
        private class Float1DArrayConverter : Array1DConverterBase, IDataConverter<float[]>
        {
            private const DataType ConverterDataType = DataType.Single;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((float[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(float[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.Single, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// Reads length floats straight into the managed array; a zero length skips the native
            /// call.
            /// </summary>
            public float[] ToData(DataHandle data)
            {
                float[] returnValue;
                uint length = GetArrayLength(data);
                returnValue = new float[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(
                            data, DataType.Single, returnValue, length));
                }
                return returnValue;
            }

            private static readonly float[] DefaultValue = new float[0];
        }

        /// <summary>
        /// 1D Double array converter for double[]; the default is a shared zero-length array.
        /// </summary>
        private class Double1DArrayConverter : Array1DConverterBase, IDataConverter<double[]>
        {
            private const DataType ConverterDataType = DataType.Double;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((double[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(double[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.Double, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// Example: a handle of 3 doubles yields a new double[3] filled in one native copy.
            /// </summary>
            public double[] ToData(DataHandle data)
            {
                uint length = GetArrayLength(data);
                double[] returnValue = new double[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(
                            data, DataType.Double, returnValue, length));
                }
                return returnValue;
            }

            private static readonly double[] DefaultValue = new double[0];
        }

        /// <summary>
        /// 1D String array converter for string[]; the default is a shared zero-length array.
        /// </summary>
        private class String1DArrayConverter : Array1DConverterBase, IDataConverter<string[]>
        {
            private const DataType ConverterDataType = DataType.String;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((string[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// The string array goes to CNVCreateArray as it is, with rank 1 and its length as the
            /// only dimension.
            /// </summary>
            public DataHandle ToDataHandle(string[] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateArray(
                        out returnValue, DataType.String, data, NumberDimensions, GetDimensionArray(data.Length)));
                return returnValue;
            }

            /// <summary>
            /// The native call fills one string pointer per element; each pointer is then wrapped
            /// in a StringHandle, decoded with ToStringFromAnsi and disposed.
            /// </summary>
            private static string[] GetStrings(DataHandle dataHandle)
            {
                uint length = GetArrayLength(dataHandle);
                IntPtr[] interopValueHandle = new IntPtr[length];
                string[] returnValue = new string[length];
                if (length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetArray(dataHandle, DataType.String, interopValueHandle, length));
                }

                // The loop runs over the pointer array's length, so a zero-length handle runs no
                // iterations and returns an empty string[].
                for (int i = 0; i < interopValueHandle.Length; i++)
                {
                    // Each native string is released by the using block before the next one is
                    // read, whether or not decoding succeeds.
                    using (StringHandle stringHandle = StringHandle.FromHandle(interopValueHandle[i]))
                    {
                        returnValue[i] = stringHandle.ToStringFromAnsi();
                    }
                }
                return returnValue;
            }

            /// <summary>
            /// All the work is done in GetStrings, so the handle's strings are copied and released
            /// in one pass.
            /// </summary>
            public string[] ToData(DataHandle data)
            {
                return GetStrings(data);
            }

            private static readonly string[] DefaultValue = new string[0];
        }
        #endregion

        #region Matrix Array Converters
        // This type is not a converter, as it does not implement IDataConverter.  
        // Instead, it simply serves as a utility function for the converters that subclass it.
        private abstract class MatrixArrayConverterBase
        {        
            /// <summary>
            /// Rank passed to every CNVCreateMatrix call made by the matrix converters.
            /// </summary>
            protected const uint NumberDimensions = 2;

            /// <summary>
            /// Reads both bounds of a 2D array; new int[3, 4] gives {3u, 4u}. The argument must
            /// have rank 2, or GetLength(1) throws.
            /// </summary>
            protected static uint[] GetDimensionArray(Array array)
            {
                int dimension1 = array.GetLength(0);
                int dimension2 = array.GetLength(1);

                return new[] { (uint)dimension1, (uint)dimension2 };
            }

            /// <summary>
            /// Returns the handle's dimension list as reported; matrix readers use its first two
            /// entries as rows and columns.
            /// </summary>
            protected static uint[] GetDimensionArray(DataHandle data)
            {
                uint[] returnValue = data.GetDimensions();
                return returnValue;
            }
        }

        /// <summary>
        /// 2D Int8 matrix converter for sbyte[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class SByteMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<sbyte[,]>
        {
            private const DataType ConverterDataType = DataType.Int8;

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((sbyte[,])data);
            }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Rank 2 and both bounds of data are sent with the element buffer; data must not be
            /// null.
            /// </summary>
            public DataHandle ToDataHandle(sbyte[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.Int8, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// Allocates the matrix from the handle's bounds, then copies in. Length is the product
            /// of the bounds, so a 3×4 handle copies 12 elements, and a 0×5 handle has Length 0 and
            /// skips the native call.
            /// </summary>
            public sbyte[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                sbyte[,] returnValue = new sbyte[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.Int8, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly sbyte[,] DefaultValue = new sbyte[0, 0];
        }

        /// <summary>
        /// 2D Int16 matrix converter for short[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class ShortMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<short[,]>
        {
            private const DataType ConverterDataType = DataType.Int16;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((short[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(short[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.Int16, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// The total element count, rows × columns, is the buffer size given to CNVGetMatrix.
            /// </summary>
            public short[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                short[,] returnValue = new short[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.Int16, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly short[,] DefaultValue = new short[0, 0];
        }

        /// <summary>
        /// 2D Int32 matrix converter for int[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class IntegerMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<int[,]>
        {
            private const DataType ConverterDataType = DataType.Int32;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((int[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(int[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.Int32, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// Example: a handle reporting {2, 5} yields a new int[2, 5] and a native copy of 10
            /// elements.
            /// </summary>
            public int[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                int[,] returnValue = new int[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.Int32, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly int[,] DefaultValue = new int[0, 0];
        }

        /// <summary>
        /// 2D Int64 matrix converter for long[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class LongMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<long[,]>
        {
            private const DataType ConverterDataType = DataType.Int64;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((long[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(long[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.Int64, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// Bounds come from the handle, so the returned matrix always has the shape the handle
            /// reports.
            /// </summary>
            public long[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                long[,] returnValue = new long[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.Int64, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly long[,] DefaultValue = new long[0, 0];
        }

        /// <summary>
        /// 2D UInt8 matrix converter for byte[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class ByteMatrixArrayConveter : MatrixArrayConverterBase, IDataConverter<byte[,]>
        {
            private const DataType ConverterDataType = DataType.UInt8;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((byte[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(byte[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.UInt8, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// Returns a newly allocated matrix for each call; an empty shape skips the native
            /// copy.
            /// </summary>
            public byte[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                byte[,] returnValue = new byte[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.UInt8, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly byte[,] DefaultValue = new byte[0, 0];
        }

        /// <summary>
        /// 2D UInt16 matrix converter for ushort[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class UnsignedShortMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<ushort[,]>
        {
            private const DataType ConverterDataType = DataType.UInt16;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((ushort[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(ushort[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.UInt16, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// The count passed to CNVGetMatrix is the managed matrix's Length cast to uint.
            /// </summary>
            public ushort[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                ushort[,] returnValue = new ushort[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.UInt16, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly ushort[,] DefaultValue = new ushort[0, 0];
        }

        /// <summary>
        /// 2D UInt32 matrix converter for uint[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class UnsignedIntegerMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<uint[,]>
        {
            private const DataType ConverterDataType = DataType.UInt32;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((uint[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(uint[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.UInt32, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// Same shape-then-copy read as the other matrix converters, with DataType.UInt32.
            /// </summary>
            public uint[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                uint[,] returnValue = new uint[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.UInt32, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly uint[,] DefaultValue = new uint[0, 0];
        }

        /// <summary>
        /// 2D UInt64 matrix converter for ulong[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class UnsignedLongMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<ulong[,]>
        {
            private const DataType ConverterDataType = DataType.UInt64;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((ulong[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(ulong[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.UInt64, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// Example: a 1×1 handle yields a new ulong[1, 1] filled with one native element.
            /// </summary>
            public ulong[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                ulong[,] returnValue = new ulong[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.UInt64, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly ulong[,] DefaultValue = new ulong[0, 0];
        }

        /// <summary>
        /// 2D Bool matrix converter; elements cross the boundary as a byte[,] produced by
        /// DataConverter.
        /// </summary>
        private class BooleanMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<bool[,]>
        {
            private const DataType ConverterDataType = DataType.Bool;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((bool[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Non-empty input is converted to bytes; empty input keeps a 0×0 byte matrix. The
            /// dimensions sent come from the byte matrix, not from data, so an empty input of any
            /// shape, for example 0×5, is written as {0, 0}.
            /// </summary>
            public DataHandle ToDataHandle(bool[,] data)
            {
                DataHandle returnValue;
                byte[,] interopBoolean = new byte[0, 0];
                if (data.Length > 0)
                {
                    interopBoolean = DataConverter.Convert<byte[,]>(data);
                }
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.Bool, interopBoolean, NumberDimensions, GetDimensionArray(interopBoolean)));
                return returnValue;
            }

            /// <summary>
            /// Reads bytes shaped by the handle's bounds, then converts them to bools only when
            /// there are any; otherwise a new 0×0 bool matrix is returned.
            /// </summary>
            public bool[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                byte[,] interopBoolean = new byte[dimensions[0], dimensions[1]];
                if (interopBoolean.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.Bool, interopBoolean, (uint)interopBoolean.Length));
                }

                bool[,] returnValue = new bool[0, 0];
                if (interopBoolean.Length > 0)
                {
                    returnValue = DataConverter.Convert<bool[,]>(interopBoolean);
                }
                return returnValue;              
            } 

            private static readonly bool[,] DefaultValue = new bool[0, 0];
        }

        /// <summary>
        /// 2D Single matrix converter for float[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class FloatMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<float[,]>
        {
            private const DataType ConverterDataType = DataType.Single;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((float[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(float[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.Single, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// Shapes the float matrix from the handle's first two dimensions before the native
            /// copy.
            /// </summary>
            public float[,] ToData(DataHandle data)
            {
                float[,] returnValue;
                uint[] dimensionArray = GetDimensionArray(data);
                returnValue = new float[dimensionArray[0], dimensionArray[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(
                            data, DataType.Single, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly float[,] DefaultValue = new float[0, 0];
        }

        /// <summary>
        /// 2D Double matrix converter for double[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class DoubleMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<double[,]>
        {
            private const DataType ConverterDataType = DataType.Double;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((double[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            public DataHandle ToDataHandle(double[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.Double, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// Example: a 4×2 handle gives a new double[4, 2] and a native copy of 8 doubles.
            /// </summary>
            public double[,] ToData(DataHandle data)
            {
                uint[] dimensions = GetDimensionArray(data);
                double[,] returnValue = new double[dimensions[0], dimensions[1]];
                if (returnValue.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(data, DataType.Double, returnValue, (uint)returnValue.Length));
                }
                return returnValue;
            }

            private static readonly double[,] DefaultValue = new double[0, 0];
        }

        /// <summary>
        /// 2D String matrix converter for string[,]; the default is a shared 0×0 matrix.
        /// </summary>
        private class StringMatrixArrayConverter : MatrixArrayConverterBase, IDataConverter<string[,]>
        {
            private const DataType ConverterDataType = DataType.String;
            
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((string[,])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// The string matrix goes to CNVCreateMatrix as it is, with rank 2 and both bounds.
            /// </summary>
            public DataHandle ToDataHandle(string[,] data)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateMatrix(
                        out returnValue, DataType.String, data, NumberDimensions, GetDimensionArray(data)));
                return returnValue;
            }

            /// <summary>
            /// The native call fills a pointer matrix of the same shape; each pointer becomes a
            /// managed string through a disposed StringHandle.
            /// </summary>
            private static string[,] GetStrings(DataHandle dataHandle)
            {
                uint[] dimensions = GetDimensionArray(dataHandle);
                uint length1 = dimensions[0];
                uint length2 = dimensions[1];

                IntPtr[,] interopValueHandle = new IntPtr[length1, length2];
                string[,] returnValue = new string[length1, length2];
                if (interopValueHandle.Length > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(
                        NetworkVariableDll.CNVGetMatrix(
                            dataHandle, DataType.String, interopValueHandle, (uint)interopValueHandle.Length));
                }

                // Walks every row and column position; when either bound is 0 the loops do nothing
                // and an empty matrix of that shape is returned.
                for (uint index1 = 0; index1 < length1; index1++)
                {
                    for (uint index2 = 0; index2 < length2; index2++)
                    {
                        // Each native string is released right after it is decoded, including when
                        // decoding throws.
                        using (StringHandle stringHandle = StringHandle.FromHandle(interopValueHandle[index1, index2]))
                        {
                            returnValue[index1, index2] = stringHandle.ToStringFromAnsi();
                        }  
                    }
                }

                return returnValue;
            }

            /// <summary>
            /// All the work is done in GetStrings.
            /// </summary>
            public string[,] ToData(DataHandle data)
            {
                return GetStrings(data);
            }

            private static readonly string[,] DefaultValue = new string[0, 0];
        }
        #endregion

        #region Analog Waveform Scalar Converters
        // This type is not a converter, as it does not implement IDataConverter.  
        // Instead, it simply serves as a utility function for the converters that subclass it.
        private abstract class AnalogWaveformConverterBase
        {
            /// <summary>
            /// The outer converter, used to convert extended property values to and from handles as
            /// object-typed data.
            /// </summary>
            private NetworkVariableDataConverter _converter;
            /// <summary>
            /// Shared default timing for the default waveforms: a regular 1-second interval
            /// starting at DateTime.Now.
            /// </summary>
            protected static readonly WaveformTiming DefaultTiming;

            /// <summary>
            /// Runs once per type initialization, so every default waveform carries the time of
            /// first use, not the time of each write.
            /// </summary>
            static AnalogWaveformConverterBase()
            {
                DefaultTiming = WaveformTiming.CreateWithRegularInterval(TimeSpan.FromSeconds(1.0), DateTime.Now);
            }

            protected AnalogWaveformConverterBase(NetworkVariableDataConverter converter)
            {
                this._converter = converter;
            }

            /// <summary>
            /// Builds an Empty-typed scalar handle and attaches each extended property to it as a
            /// named attribute. Each property value is converted through the outer converter by its
            /// runtime type, so an unsupported value type throws InvalidNetworkVariableType. The
            /// caller owns the returned handle and must dispose it.
            /// </summary>
            protected DataHandle ExtendedPropertiesToHandle(ExtendedPropertyDictionary attributes)
            {
                DataHandle returnValue;
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateScalar(
                        out returnValue, DataType.Empty, new[] { 0 }));

                foreach (KeyValuePair<string, object> entry in attributes)
                {
                    string name = entry.Key as string;
                    // Wrapping as NetworkVariableData<object> sends the value down the untyped
                    // path of ConvertToHandle, which picks the converter from the value's runtime
                    // type.
                    var data = new NetworkVariableData<object>(entry.Value);
                    // The temporary attribute handle is disposed as soon as it has been set on the
                    // container.
                    using (DataHandle attributeValue = _converter.ConvertToHandle(data))
                    {
                        returnValue.SetAttributeValue(name, attributeValue);
                    }
                }

                return returnValue;
            }

            /// <summary>
            /// Splits a waveform's timing into the native form: a start time measured from the
            /// LabVIEW epoch in whole seconds plus fraction ticks, and a sample interval in
            /// seconds.
            /// </summary>
            protected static void ToAbsTime(PrecisionWaveformTiming timing, out AbsTime to, out double dt)
            {
                // Only a regular sample interval with a timestamp can be expressed as a start time
                // plus interval; any other timing throws WaveformTimingNotSupported before
                // anything native is created.
                if (timing.SampleIntervalMode != WaveformSampleIntervalMode.Regular || !timing.HasTimeStamp)
                {
                    throw ExceptionBuilder.WaveformTimingNotSupported();
                }

                // Converts to UTC first, so the stored start time is independent of the local time
                // zone.
                PrecisionDateTime utcTimestamp = timing.StartTime.ToUniversalTime();
                var precisionDateTimeService =
                    ((IServiceProvider)utcTimestamp).GetService(typeof(IPrecisionDateTimeService))
                    as IPrecisionDateTimeService;

                // The service taken from the timestamp supplies both parts of the time, measured
                // from the LabVIEW epoch.
                to = new AbsTime
                {
                    seconds =
                        precisionDateTimeService.GetWholeSecondsByEpoch(
                            PrecisionDateTimeEpoch.LabViewEpoch),
                    fractions =
                        precisionDateTimeService.GetFractionalSecondTicksByEpoch(
                            PrecisionDateTimeEpoch.LabViewEpoch)
                };
                // Example: an interval of 1 ms gives dt = 0.001.
                dt = timing.SampleInterval.TotalSeconds;
            }

            /// <summary>
            /// Inverse of ToAbsTime: rebuilds a regular-interval timing from the interval in
            /// seconds and the LabVIEW-epoch start. The start is read as UTC and converted to local
            /// time, so a waveform written and read back shows the same instant in local time.
            /// </summary>
            protected static PrecisionWaveformTiming GetTimingFromAbsTime(AbsTime to, double dt)
            {
                return
                    PrecisionWaveformTiming.CreateWithRegularInterval(
                        PrecisionTimeSpan.FromSeconds(dt),
                        PrecisionDateTime
                            .FromLabViewTime(
                                to.seconds,
                                to.fractions,
                                DateTimeKind.Utc)
                            .ToLocalTime());
            }

            /// <summary>
            /// Copies every attribute of the handle into the dictionary under its own name,
            /// overwriting any existing entry with that name.
            /// </summary>
            protected void PopulateExtendedProperties(ExtendedPropertyDictionary extendedProperties, DataHandle data)
            {
                string[] attributeNames = data.GetAttributeNames();
                foreach (string attributeName in attributeNames)
                {
                    using (DataHandle attributeValue = data.GetAttributeValue(attributeName))
                    {
                        // Errors for one attribute are caught and ignored, so an attribute whose
                        // type cannot be read is left out without stopping the others.
                        try
                        {
                            var attributeData = _converter.ConvertToData<object>(attributeValue);
                            extendedProperties[attributeName] = attributeData.GetValue();
                        }
                        catch
                        {
                        }
                    }
                }
            }
        }

         // Nothing outside this can inherit, it is not part of the IDataConverter interface.
        private abstract class SingleAnalogWaveformConverter : AnalogWaveformConverterBase
        {
            /// <summary>
            /// Implemented by each element-type converter to call the native create function with
            /// its concrete array type, since the native call cannot take a generic TValue[].
            /// </summary>
            protected abstract void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues, 
                ref AbsTime to, double dt, DataHandle dataAttributes);
            /// <summary>
            /// Counterpart used when reading: fills the preallocated buffer and returns the start
            /// time, interval and attribute handle.
            /// </summary>
            protected abstract void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes);

            public SingleAnalogWaveformConverter(NetworkVariableDataConverter converter)
                : base(converter)
            {
            }

            /// <summary>
            /// Turns one waveform into a native single-waveform handle: timing first, then an
            /// attribute container, then the native create call with the raw samples.
            /// </summary>
            protected DataHandle WaveformToHandle<TValue>(AnalogWaveform<TValue> waveform)
                where TValue : struct
            {
                AbsTime to;
                double dt;
                // Done first, so a waveform with unsupported timing throws before any attribute
                // handle is created.
                ToAbsTime(waveform.PrecisionTiming, out to, out dt);

                DataHandle returnValue;
                // The attribute container is only needed during the create call and is disposed
                // when the using block ends.
                using (DataHandle extendedAttributes = ExtendedPropertiesToHandle(waveform.ExtendedProperties))
                {
                    // The count comes from Samples.Count and the buffer from GetRawData over
                    // SampleCount, so both describe the same samples.
                    this.CreateSingleWaveform(out returnValue, (uint)waveform.Samples.Count, 
                        waveform.GetRawData(0, waveform.SampleCount), ref to, dt, extendedAttributes);
                }
                return returnValue;
            }

            /// <summary>
            /// Reads a native single waveform: asks for its sample count, reads samples, timing and
            /// attributes, then builds the managed waveform and attaches the properties and timing.
            /// </summary>
            protected AnalogWaveform<TValue> ToAnalogWaveform<TValue>(DataHandle data)
                where TValue : struct
            {
                AbsTime to;
                double dt;

                DataType dataType;
                uint count;
                // The reported count sizes the managed buffer below; the reported data type is not
                // used further here.
                ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetWaveformDataInfo(data, out dataType, out count));
                // Example: a handle holding 1000 samples gives a 1000-element buffer for the
                // native read to fill.
                TValue[] waveformValues = new TValue[count];
                DataHandle extendedAttributes;

                // Fills waveformValues in place and returns the start time, interval and attribute
                // handle through the out parameters.
                this.GetWaveformData(data, count, waveformValues, out to, out dt, out extendedAttributes);

                // The waveform is created from a copy of the buffer.
                AnalogWaveform<TValue> returnValue = AnalogWaveform<TValue>.FromArray1D(waveformValues);

                // Properties are read from the attribute handle returned by the native read;
                // attributes that cannot be converted are skipped.
                PopulateExtendedProperties(returnValue.ExtendedProperties, extendedAttributes);

                // Timing is set last, from the start time and interval returned by the native
                // read.
                returnValue.PrecisionTiming = GetTimingFromAbsTime(to, dt);
                return returnValue;
            }
        }

        /// <summary>
        /// Single Int8 waveform converter for AnalogWaveform&lt;sbyte&gt;; writing and reading are
        /// handled by the base class, and this class only supplies the typed native calls.
        /// </summary>
        private class SByteAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<sbyte>>
        {
            private const DataType ConverterDataType = DataType.Int8;
            private static readonly AnalogWaveform<sbyte> DefaultValue;
            
            /// <summary>
            /// Sets the default waveform used by the parameterless ToDataHandle, with DefaultTiming
            /// from the base class.
            /// </summary>
            static SByteAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<sbyte>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public SByteAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }
                
            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<sbyte>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Treats the generic buffer as sbyte[] so the native create call gets a concrete array
            /// type.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as sbyte[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.Int8, count, 
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<sbyte> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Passes the caller's buffer as sbyte[] so the native read fills it in place.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as sbyte[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.Int8, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<sbyte> ToData(DataHandle data)
            {
                return ToAnalogWaveform<sbyte>(data);
            }
        }

        /// <summary>
        /// Single Int16 waveform converter for AnalogWaveform&lt;short&gt;, following the same
        /// pattern as the sbyte version.
        /// </summary>
        private class ShortAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<short>>
        {
            private const DataType ConverterDataType = DataType.Int16;
            private static readonly AnalogWaveform<short> DefaultValue;

            static ShortAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<short>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public ShortAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<short>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Casts through object to reach short[] from the generic TValue[] parameter for the
            /// native create call.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = (object)waveformValues as short[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.Int16, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<short> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// The native read writes count shorts into the buffer the base class allocated.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as short[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.Int16, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<short> ToData(DataHandle data)
            {
                return ToAnalogWaveform<short>(data);
            }
        }

        /// <summary>
        /// Single Int32 waveform converter for AnalogWaveform&lt;int&gt;.
        /// </summary>
        private class IntegerAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<int>>
        {
            private const DataType ConverterDataType = DataType.Int32;
            private static readonly AnalogWaveform<int> DefaultValue;

            static IntegerAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<int>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public IntegerAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<int>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Passes the samples as int[] with DataType.Int32, the start time by ref, and the
            /// attribute handle.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as int[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.Int32, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<int> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Reads count ints, the start time, the interval and the attribute handle in one
            /// native call.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as int[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.Int32, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<int> ToData(DataHandle data)
            {
                return ToAnalogWaveform<int>(data);
            }
        }

        /// <summary>
        /// Single Int64 waveform converter for AnalogWaveform&lt;long&gt;.
        /// </summary>
        private class LongAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<long>>
        {
            private const DataType ConverterDataType = DataType.Int64;
            private static readonly AnalogWaveform<long> DefaultValue;

            static LongAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<long>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public LongAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<long>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Passes the samples as long[] with DataType.Int64 to the native create call.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as long[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.Int64, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<long> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Fills the base class's long buffer and returns the timing and attribute outputs.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as long[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.Int64, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<long> ToData(DataHandle data)
            {
                return ToAnalogWaveform<long>(data);
            }
        }

        /// <summary>
        /// Single UInt8 waveform converter for AnalogWaveform&lt;byte&gt;.
        /// </summary>
        private class ByteAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<byte>>
        {
            private const DataType ConverterDataType = DataType.UInt8;
            private static readonly AnalogWaveform<byte> DefaultValue;

            static ByteAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<byte>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public ByteAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<byte>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Passes the samples as byte[] with DataType.UInt8.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as byte[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.UInt8, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<byte> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Fills the byte buffer that was sized from the handle's reported count.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as byte[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.UInt8, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<byte> ToData(DataHandle data)
            {
                return ToAnalogWaveform<byte>(data);
            }
        }

        /// <summary>
        /// Single UInt16 waveform converter for AnalogWaveform&lt;ushort&gt;.
        /// </summary>
        private class UnsignedShortAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<ushort>>
        {
            private const DataType ConverterDataType = DataType.UInt16;
            private static readonly AnalogWaveform<ushort> DefaultValue;

            static UnsignedShortAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<ushort>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public UnsignedShortAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<ushort>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Passes the samples as ushort[] with DataType.UInt16.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as ushort[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.UInt16, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<ushort> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Fills the ushort buffer and returns the timing and attributes through the out
            /// parameters.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as ushort[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.UInt16, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<ushort> ToData(DataHandle data)
            {
                return ToAnalogWaveform<ushort>(data);
            }
        }

        /// <summary>
        /// Single UInt32 waveform converter for AnalogWaveform&lt;uint&gt;.
        /// </summary>
        private class UnsignedIntegerAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<uint>>
        {
            private const DataType ConverterDataType = DataType.UInt32;
            private static readonly AnalogWaveform<uint> DefaultValue;

            static UnsignedIntegerAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<uint>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public UnsignedIntegerAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<uint>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Passes the samples as uint[] with DataType.UInt32.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as uint[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.UInt32, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<uint> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Fills the uint buffer sized by the base class.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as uint[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.UInt32, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<uint> ToData(DataHandle data)
            {
                return ToAnalogWaveform<uint>(data);
            }
        }

        /// <summary>
        /// Single UInt64 waveform converter for AnalogWaveform&lt;ulong&gt;.
        /// </summary>
        private class UnsignedLongAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<ulong>>
        {
            private const DataType ConverterDataType = DataType.UInt64;
            private static readonly AnalogWaveform<ulong> DefaultValue;

            static UnsignedLongAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<ulong>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public UnsignedLongAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<ulong>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Passes the samples as ulong[] with DataType.UInt64.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as ulong[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.UInt64, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<ulong> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Fills the ulong buffer and returns the start time, interval and attribute handle.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as ulong[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.UInt64, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<ulong> ToData(DataHandle data)
            {
                return ToAnalogWaveform<ulong>(data);
            }
        }

        /// <summary>
        /// Single Single-precision waveform converter for AnalogWaveform&lt;float&gt;.
        /// </summary>
        private class FloatAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<float>>
        {
            private const DataType ConverterDataType = DataType.Single;
            private static readonly AnalogWaveform<float> DefaultValue;
            
            static FloatAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<float>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public FloatAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<float>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Passes the samples as float[] with DataType.Single.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as float[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.Single, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<float> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Fills the float buffer sized from the handle's reported count.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as float[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.Single, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<float> ToData(DataHandle data)
            {
                return ToAnalogWaveform<float>(data);
            }
        }

        /// <summary>
        /// Single Double-precision waveform converter for AnalogWaveform&lt;double&gt;.
        /// </summary>
        private class DoubleAnalogWaveformConverter : SingleAnalogWaveformConverter, IDataConverter<AnalogWaveform<double>>
        {
            private const DataType ConverterDataType = DataType.Double;
            private static readonly AnalogWaveform<double> DefaultValue;

            static DoubleAnalogWaveformConverter()
            {
                DefaultValue = new AnalogWaveform<double>(0) {Timing = AnalogWaveformConverterBase.DefaultTiming};
            }

            public DoubleAnalogWaveformConverter(NetworkVariableDataConverter converter) : base(converter) { }

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<double>)data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Passes the samples as double[] with DataType.Double.
            /// </summary>
            protected override void CreateSingleWaveform<TValue>(out DataHandle dataHandle, uint count, TValue[] waveformValues,
                ref AbsTime to, double dt, DataHandle dataAttributes)
            {
                var analogData = waveformValues as double[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVCreateSingleWaveform(out dataHandle, DataType.Double, count,
                    analogData, ref to, dt, dataAttributes));
            }

            public DataHandle ToDataHandle(AnalogWaveform<double> waveform)
            {
                return WaveformToHandle(waveform);
            }

            /// <summary>
            /// Fills the double buffer and returns the timing and attribute outputs.
            /// </summary>
            protected override void GetWaveformData<TValue>(DataHandle data, uint count, TValue[] waveformValues,
                out AbsTime to, out double dt, out DataHandle dataAttributes)
            {
                var analogData = waveformValues as double[];
                ExceptionBuilder.CheckErrorAndThrow(
                    NetworkVariableDll.CNVGetSingleWaveform(data, DataType.Double, count, analogData,
                    out to, out dt, out dataAttributes));
            }

            public AnalogWaveform<double> ToData(DataHandle data)
            {
                return ToAnalogWaveform<double>(data);
            }
        }
        #endregion

        #region Analog Waveform Array Converters
        // This type is not a converter, as it does not implement IDataConverter.
        // Instead, it simply serves as a utility function for the converters that subclass it.
        private abstract class AnalogArrayWaveformConverter : AnalogWaveformConverterBase
        {
            /// <summary>
            /// Implemented per element type to copy a waveform's samples into a native block with
            /// Marshal.Copy, which needs a concrete array type.
            /// </summary>
            protected abstract void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr);
            /// <summary>
            /// Reverse copy from a native block into a managed buffer already sized to the sample
            /// count.
            /// </summary>
            protected abstract void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData);

            public AnalogArrayWaveformConverter(NetworkVariableDataConverter converter)
                : base(converter)
            {
            }

            /// <summary>
            /// Builds one native handle for a whole array of waveforms. Each waveform's samples are
            /// copied into their own native block, and each gets an attribute container and timing;
            /// native memory and attribute handles are released after the native create call.
            /// </summary>
            protected DataHandle WaveformToHandle<TValue>(AnalogWaveform<TValue>[] waveforms, DataType interopDataType)
                where TValue : struct
            {
                // Example: three waveforms give three entries in each parallel array below, one
                // slot per waveform.
                uint count = (uint)waveforms.Length;

                AbsTime[] timeArray = new AbsTime[count];
                double[] dtArray = new double[count];

                IntPtr[] interopValueArray = new IntPtr[count];
                uint[] countArray = new uint[count];
                DataHandle[] dataAttributesArray = new DataHandle[count];

                // Fills the parallel arrays slot by slot, so index loop refers to the same
                // waveform in every array.
                for (uint loop = 0; loop < count; loop++)
                {
                    AnalogWaveform<TValue> analogWaveform = waveforms[loop];
                    countArray[loop] = (uint)analogWaveform.Samples.Count;
                    // Block size is sample count × element size; 100 double samples take 800
                    // bytes.
                    interopValueArray[loop] = Marshal.AllocHGlobal(
                        analogWaveform.Samples.Count * Marshal.SizeOf(typeof(TValue)));
                    this.ToUnmanagedMemory(analogWaveform.GetRawData(0, analogWaveform.SampleCount), interopValueArray[loop]);

                    // Each attribute container is kept alive in dataAttributesArray until after
                    // the native call, because only its raw handle is passed on.
                    dataAttributesArray[loop] = ExtendedPropertiesToHandle(analogWaveform.ExtendedProperties);
                    // Throws WaveformTimingNotSupported for any waveform whose timing is not a
                    // regular interval with a timestamp.
                    ToAbsTime(analogWaveform.PrecisionTiming, out timeArray[loop], out dtArray[loop]);
                }

                // The native call takes raw handle values, so each SafeHandle is unwrapped here
                // while the owning objects stay referenced in dataAttributesArray.
                IntPtr[] dataAttributesHandles = new IntPtr[count];
                for (uint loop = 0; loop < count; loop++)
                {
                    dataAttributesHandles[loop] = dataAttributesArray[loop].DangerousGetHandle();
                }
                DataHandle returnValue;
                // All parallel arrays have count entries, and count is passed so the native side
                // knows their length; an empty input gives count 0.
                ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVCreateArrayWaveform(
                        out returnValue, count, interopDataType, 
                    countArray, interopValueArray, timeArray, dtArray, dataAttributesHandles));

                // Released only after the native call returns; earlier release would leave the
                // native side pointing at freed memory and disposed handles.
                for (uint loop = 0; loop < count; loop++)
                {
                    dataAttributesArray[loop].Dispose();
                    Marshal.FreeHGlobal(interopValueArray[loop]);
                }
                return returnValue;
            }

            /// <summary>
            /// Reads a native waveform array: gets the number of waveforms and each one's sample
            /// count, preallocates native buffers, reads everything in one call, then builds
            /// managed waveforms and frees each buffer.
            /// </summary>
            protected AnalogWaveform<TValue>[] ToAnalogWaveform<TValue>(DataHandle data, DataType interopDataType)
                where TValue : struct
            {
                DataType dataType;
                uint count;
                // Returns the number of waveforms; the returned data type is not used further
                // here.
                ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetWaveformsDataInfo(
                    data, out count, out dataType));

                uint[] counts = new uint[count];
                // Per-waveform sample counts are only asked for when there is at least one
                // waveform.
                if (count > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetWaveformsDataCounts(
                        data, count, counts));
                }

                // One native block per waveform, sized by that waveform's count times the element
                // size; a waveform with 50 int samples takes 200 bytes.
                IntPtr[] interopValues = new IntPtr[count];
                for (int i = 0; i < interopValues.Length; i++)
                {
                    interopValues[i] = Marshal.AllocHGlobal((int)counts[i] * Marshal.SizeOf(typeof(TValue)));
                }

                // The start times come back in one contiguous native block of count AbsTime
                // structures.
                IntPtr timeArrayPtr = Marshal.AllocHGlobal((int)count * Marshal.SizeOf(typeof(AbsTime)));
                IntPtr[] attributesArray = new IntPtr[count];
                double[] dtArray = new double[count];

                // With no waveforms the read is skipped and an empty managed array is returned.
                if (count > 0)
                {
                    ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetArrayWaveform(
                        data, count, interopDataType, counts, interopValues, timeArrayPtr, dtArray, attributesArray));
                }

                // time array containing AbsTime objects
                AbsTime[] timeArray = new AbsTime[count];
                for (int i = 0; i < timeArray.Length; i++)
                {
                    // Structure i starts i × SizeOf(AbsTime) bytes past the block's start; each
                    // one is copied out before the block is freed.
                    timeArray[i] = (AbsTime)Marshal.PtrToStructure(
                        new IntPtr((timeArrayPtr.ToInt64()) + i * Marshal.SizeOf(typeof(AbsTime))),
                        typeof(AbsTime));
                }
                // Free timeArray, but do not free memory associated with pointers in it.
                Marshal.FreeHGlobal(timeArrayPtr);

                // Return value.
                AnalogWaveform<TValue>[] returnValue = new AnalogWaveform<TValue>[count];

                // Builds one managed waveform per native buffer, freeing each buffer as soon as
                // its samples have been copied.
                for (int i = 0; i < interopValues.Length; i++)
                {
                    TValue[] analogData = new TValue[counts[i]];
                    // Copies counts[i] elements into a managed buffer of exactly that size.
                    this.FromUnmanagedMemory(interopValues[i], analogData);
                    // Freed before the next iteration, so only one sample buffer is released per
                    // waveform.
                    Marshal.FreeHGlobal(interopValues[i]);

                    // Copy the data into the appropriate structure.
                    AnalogWaveform<TValue> analogWaveform = AnalogWaveform<TValue>.FromArray1D(analogData);

                    // Copy the property bag data from the data handle
                    using (DataHandle attributesHandle = DataHandle.FromHandleNoInit(attributesArray[i]))
                    {
                        PopulateExtendedProperties(analogWaveform.ExtendedProperties, attributesHandle);
                    }            
    
                    // Timing comes from the i-th start time and interval, paired by index with the
                    // i-th sample buffer.
                    analogWaveform.PrecisionTiming = GetTimingFromAbsTime(timeArray[i], dtArray[i]);
                    returnValue[i] = analogWaveform;  
                }

                return returnValue;
            }
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;sbyte&gt;[] with DataType.Int8; the default is a
        /// shared zero-length array, which writes a handle with no waveforms.
        /// </summary>
        private class SByteAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<sbyte>[]>
        {         
            private const DataType ConverterDataType = DataType.Int8;
            
            public SByteAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<sbyte>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as byte[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the Int8 native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<sbyte>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.Int8);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = (object)waveformData as byte[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the Int8 native type; the result has one managed waveform per native
            /// waveform.
            /// </summary>
            public AnalogWaveform<sbyte>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<sbyte>(data, DataType.Int8);
            }

            private static readonly AnalogWaveform<sbyte>[] DefaultValue = new AnalogWaveform<sbyte>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;short&gt;[] with DataType.Int16.
        /// </summary>
        private class ShortAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<short>[]>
        {
            private const DataType ConverterDataType = DataType.Int16;
            
            public ShortAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<short>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Copies the samples into the native block through the short[] overload of
            /// Marshal.Copy.
            /// </summary>
            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as short[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the Int16 native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<short>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.Int16);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as short[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the Int16 native type.
            /// </summary>
            public AnalogWaveform<short>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<short>(data, DataType.Int16);
            }

            private static readonly AnalogWaveform<short>[] DefaultValue = new AnalogWaveform<short>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;int&gt;[] with DataType.Int32.
        /// </summary>
        private class IntegerAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<int>[]>
        {                   
            private const DataType ConverterDataType = DataType.Int32;

            public IntegerAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<int>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Copies the samples with the int[] overload of Marshal.Copy, which needs a concrete
            /// array type.
            /// </summary>
            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as int[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Example: two int waveforms of 10 samples each are copied into two 40-byte native
            /// blocks before the create call.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<int>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.Int32);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as int[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the Int32 native type.
            /// </summary>
            public AnalogWaveform<int>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<int>(data, DataType.Int32);
            }

            private static readonly AnalogWaveform<int>[] DefaultValue = new AnalogWaveform<int>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;long&gt;[] with DataType.Int64.
        /// </summary>
        private class LongAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<long>[]>
        {
            private const DataType ConverterDataType = DataType.Int64;
            
            public LongAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<long>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Copies the samples with the long[] overload of Marshal.Copy.
            /// </summary>
            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as long[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the Int64 native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<long>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.Int64);
            }
            
            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as long[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the Int64 native type.
            /// </summary>
            public AnalogWaveform<long>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<long>(data, DataType.Int64);
            }

            private static readonly AnalogWaveform<long>[] DefaultValue = new AnalogWaveform<long>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;byte&gt;[] with DataType.UInt8.
        /// </summary>
        private class ByteAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<byte>[]>
        {
            private const DataType ConverterDataType = DataType.UInt8;
            
            public ByteAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<byte>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Copies the samples with the byte[] overload of Marshal.Copy, one byte per sample.
            /// </summary>
            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as byte[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the UInt8 native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<byte>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.UInt8);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as byte[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the UInt8 native type.
            /// </summary>
            public AnalogWaveform<byte>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<byte>(data, DataType.UInt8);
            }

            private static readonly AnalogWaveform<byte>[] DefaultValue = new AnalogWaveform<byte>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;ushort&gt;[] with DataType.UInt16.
        /// </summary>
        private class UnsignedShortAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<ushort>[]>
        {
            private const DataType ConverterDataType = DataType.UInt16;
            
            public UnsignedShortAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<ushort>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as short[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the UInt16 native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<ushort>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.UInt16);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as short[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the UInt16 native type.
            /// </summary>
            public AnalogWaveform<ushort>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<ushort>(data, DataType.UInt16);
            }

            private static readonly AnalogWaveform<ushort>[] DefaultValue = new AnalogWaveform<ushort>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;uint&gt;[] with DataType.UInt32.
        /// </summary>
        private class UnsignedIntegerAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<uint>[]>
        {           
            private const DataType ConverterDataType = DataType.UInt32;

            public UnsignedIntegerAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<uint>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as int[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the UInt32 native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<uint>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.UInt32);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as int[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the UInt32 native type.
            /// </summary>
            public AnalogWaveform<uint>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<uint>(data, DataType.UInt32);
            }

            private static readonly AnalogWaveform<uint>[] DefaultValue = new AnalogWaveform<uint>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;ulong&gt;[] with DataType.UInt64.
        /// </summary>
        private class UnsignedLongAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<ulong>[]>
        {
            private const DataType ConverterDataType = DataType.UInt64;
            
            public UnsignedLongAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<ulong>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as long[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the UInt64 native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<ulong>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.UInt64);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as long[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the UInt64 native type.
            /// </summary>
            public AnalogWaveform<ulong>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<ulong>(data, DataType.UInt64);
            }

            private static readonly AnalogWaveform<ulong>[] DefaultValue = new AnalogWaveform<ulong>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;float&gt;[] with DataType.Single.
        /// </summary>
        private class FloatAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<float>[]>
        {
            private const DataType ConverterDataType = DataType.Single;
            
            public FloatAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<float>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Copies the samples with the float[] overload of Marshal.Copy, four bytes per sample.
            /// </summary>
            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as float[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the Single native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<float>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.Single);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as float[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the Single native type.
            /// </summary>
            public AnalogWaveform<float>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<float>(data, DataType.Single);
            }

            private static readonly AnalogWaveform<float>[] DefaultValue = new AnalogWaveform<float>[0];
        }

        /// <summary>
        /// Array converter for AnalogWaveform&lt;double&gt;[] with DataType.Double.
        /// </summary>
        private class DoubleAnalogWaveformArrayConverter : AnalogArrayWaveformConverter, 
            IDataConverter<AnalogWaveform<double>[]>
        {
            private const DataType ConverterDataType = DataType.Double;
            
            public DoubleAnalogWaveformArrayConverter(NetworkVariableDataConverter converter) : base(converter) {}

            public DataHandle ToDataHandle()
            {
                return ToDataHandle(DefaultValue);
            }

            public DataHandle ToDataHandle(object data)
            {
                return ToDataHandle((AnalogWaveform<double>[])data);
            }

            public object ToObjectData(DataHandle data)
            {
                return ToData(data);
            }

            /// <summary>
            /// Copies the samples with the double[] overload of Marshal.Copy, eight bytes per
            /// sample.
            /// </summary>
            protected override void ToUnmanagedMemory<TValue>(TValue[] waveformData, IntPtr dataPtr)
            {
                var analogData = (object)waveformData as double[];
                Marshal.Copy(analogData, 0, dataPtr, analogData.Length);
            }

            /// <summary>
            /// Hands the array to the base class with the Double native type.
            /// </summary>
            public DataHandle ToDataHandle(AnalogWaveform<double>[] waveforms)
            {
                return WaveformToHandle(waveforms, DataType.Double);
            }

            protected override void FromUnmanagedMemory<TValue>(IntPtr dataPtr, TValue[] waveformData)
            {
                var analogData = waveformData as double[];
                Marshal.Copy(dataPtr, analogData, 0, analogData.Length);
            }

            /// <summary>
            /// Reads with the Double native type.
            /// </summary>
            public AnalogWaveform<double>[] ToData(DataHandle data)
            {
                return ToAnalogWaveform<double>(data, DataType.Double);
            }

            /// <summary>
            /// Shared zero-length default; passing it writes a handle with a waveform count of 0.
            /// </summary>
            private static readonly AnalogWaveform<double>[] DefaultValue = new AnalogWaveform<double>[0];
        }
        #endregion
    }
}
