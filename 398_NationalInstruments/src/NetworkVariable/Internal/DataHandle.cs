/*
 * Owns a native data value and describes it for conversion. The element DataType, the dimension
 * count and the array sizes are read from the native side once, lazily, and then cached.
 * Conversion to and from NetworkVariableData, and to a .NET Type, goes through one static
 * converter shared by all handles. Attribute names and values are read and written on the native
 * value, and each such call throws on a negative native status.
 */
using System;
using System.Runtime.InteropServices;

namespace NationalInstruments.NetworkVariable.Internal
{
	internal class DataHandle : SafeHandle
	{
		static NetworkVariableDataConverter converter = new NetworkVariableDataConverter();

		DataType dataType;
		uint dimensions;
		uint[] dimensionsArray;
		bool isDataTypeInitialized;

		/// <summary>
		/// The interop marshaler also uses this constructor for out parameters. The type fields
		/// stay unread until something first asks for them.
		/// </summary>
		private DataHandle() : base(IntPtr.Zero, true)
		{
			this.isDataTypeInitialized = false;
		}

		private DataHandle(IntPtr handle, bool initializeData) : this()
		{
			SetHandle(handle);
			if (initializeData)
			{
				InitializeDataFields();
			}
		}

		/// <summary>
		/// Waveform data is described by its element type mapped to the matching waveform DataType,
		/// with dimensions 0 for one waveform and 1 for several. Other data reports its own type,
		/// dimension count and per-dimension sizes.
		/// </summary>
		void InitializeDataFields()
		{
			if (!isDataTypeInitialized)
			{
				uint internalDimension;
				DataType internalDataType;
				WaveformState hasWaveforms;
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetDataWaveformState(this, out hasWaveforms));
				if (hasWaveforms == WaveformState.NoWaveform)
				{
					ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetDataType(this, out internalDataType, out internalDimension));
					// Example: a 2-D array gives a dimension count of 2 and a two-element size
					// array filled by the next call. A scalar gives 0 and an empty array, with no
					// extra call.
					dimensionsArray = new uint[internalDimension];
					if (internalDimension > 0)
					{
						ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetArrayDimensions(this, internalDimension, dimensionsArray));
					}
					this.dataType = internalDataType;
					this.dimensions = internalDimension;
				}
				else
				{
					switch (hasWaveforms)
					{
						case WaveformState.HasWaveform:
							uint waveformSampleCount;
							ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetWaveformDataInfo(this, out internalDataType, out waveformSampleCount));
							this.dimensions = 0;
							break;
						case WaveformState.HasWaveforms:
							uint chanCount;
							ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetWaveformsDataInfo(this, out chanCount, out internalDataType));
							this.dimensions = 1;
							break;
						default:
							internalDataType = DataType.Empty;
							break;
					}
					// Example: several Double waveforms give DoubleWaveform with dimensions 1.
					switch (internalDataType)
					{
						case DataType.Int8:
							this.dataType = DataType.Int8Waveform;
							break;
						case DataType.Int16:
							this.dataType = DataType.Int16Waveform;
							break;
						case DataType.Int32:
							this.dataType = DataType.Int32Waveform;
							break;
						case DataType.Int64:
							this.dataType = DataType.Int64Waveform;
							break;
						case DataType.UInt8:
							this.dataType = DataType.Uint8Waveform;
							break;
						case DataType.UInt16:
							this.dataType = DataType.UInt16Waveform;
							break;
						case DataType.UInt32:
							this.dataType = DataType.Uint32Waveform;
							break;
						case DataType.UInt64:
							this.dataType = DataType.Uint64Waveform;
							break;
						case DataType.Single:
							this.dataType = DataType.SingleWaveform;
							break;
						case DataType.Double:
							this.dataType = DataType.DoubleWaveform;
							break;
					}
				}
				// The flag is set last, so if a native call above throws, the next property access
				// retries the whole query.
				isDataTypeInitialized = true;
			}
		}

		public static DataHandle FromHandle(IntPtr handle)
		{
			return new DataHandle(handle, true);
		}

		/// <summary>
		/// Skips the native type queries until a property first needs them.
		/// </summary>
		public static DataHandle FromHandleNoInit(IntPtr handle)
		{
			return new DataHandle(handle, false);
		}

		public static DataHandle FromData<TValue>(NetworkVariableData<TValue> data)
		{
			return converter.ConvertToHandle(data);
		}

		public static bool IsTypeSupported(Type dataType)
		{
			// Object is accepted without asking the converter.
			return dataType == typeof(Object) || converter.IsTypeSupported(dataType);
		}

		public Type ToType()
		{
			return converter.ToType(this);
		}

		public NationalInstruments.NetworkVariable.Internal.DataType DataType
		{
			get
			{
				InitializeDataFields();
				return dataType;
			}
		}

		public uint DimensionsCount
		{
			get
			{
				InitializeDataFields();
				return dimensions;
			}
		}

		public uint[] GetDimensions()
		{
			InitializeDataFields();
			return dimensionsArray;
		}

		public NetworkVariableData<TValue> ToData<TValue>()
		{
			return converter.ConvertToData<TValue>(this);
		}

		public String[] GetAttributeNames()
		{
			uint attributeCount = 0;
			// With no attributes the names call is skipped and an empty array is returned. Each
			// native string is wrapped, copied out as ANSI, then disposed.
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetNumberOfDataAttributes(this, ref attributeCount));
			IntPtr[] stringHandles = new IntPtr[attributeCount];
			if (attributeCount > 0)
			{
				ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetDataAttributeNames(this, stringHandles, attributeCount));
			}
			String[] result = new String[stringHandles.Length];
			for (int i = 0; i < stringHandles.Length; i++)
			{
				using (StringHandle stringHandle = StringHandle.FromHandle(stringHandles[i]))
				{
					result[i] = stringHandle.ToStringFromAnsi();
				}
			}
			return result;
		}

		public DataHandle GetAttributeValue(String name)
		{
			DataHandle result;
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVGetDataAttribute(this, name, out result));
			return result;
		}

		public void SetAttributeValue(String name, DataHandle value)
		{
			ExceptionBuilder.CheckErrorAndThrow(NetworkVariableDll.CNVSetDataAttribute(this, name, value));
		}

		public override bool IsInvalid
		{
			get
			{
				return handle == IntPtr.Zero;
			}
		}
		protected override bool ReleaseHandle()
		{
			int status = NetworkVariableDll.CNVDisposeData(handle);
			return status >= 0;
		}
	}
}
