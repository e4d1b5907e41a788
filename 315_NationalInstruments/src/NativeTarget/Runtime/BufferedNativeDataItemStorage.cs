using System;
using NationalInstruments.Core;
using NationalInstruments.DataValues;

namespace NationalInstruments.NativeTarget.Runtime
{
	/// <summary>
	/// Buffered storage: the native side gets a history buffer of the item type. Equality covers
	/// both type and BufferSize.
	/// </summary>
	[Serializable]
	public class BufferedNativeDataItemStorage : INativeDataItemStorage, IEquatable<INativeDataItemStorage>, IEquatable<BufferedNativeDataItemStorage>
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="BufferedNativeDataItemStorage" /> class.
		/// </summary>
		public BufferedNativeDataItemStorage(Type dataItemType, int bufferSize)
		{
			DataItemType = dataItemType;
			BufferSize = bufferSize;
		}

		public int BufferSize { get; private set; }

		#region INativeDataItemStorage

		/// <summary>
		/// Gets the type of data item represented by the storage.
		/// </summary>
		public Type DataItemType { get; private set; }

		/// <summary>
		/// Gets the CLR type of the underlying native data. This is the data type to pass to the native runtime.
		/// </summary>
		/// <remarks>For this class, it is a history buffer type of the data item type.</remarks>
		public Type BindableDataType
		{
			// Examples: double gives IHistoryBuffer<double>, double[] gives
			// IHistoryBuffer<double>, double[,] gives I2DHistoryBuffer<double>, and
			// AnalogWaveform<double>[] gives I2DHistoryBuffer<AnalogWaveform<double>>.
			get
			{
				if (DataItemType.IsArray)
				{
					int bufferRank = GetHistoryBufferRank(DataItemType);

					Type elementType = DataItemType.GetElementType();

					if (bufferRank == 2)
					{
						return typeof(I2DHistoryBuffer<>).MakeGenericType(elementType);
					}

					Log.Assert(635861985, DataItemType.GetArrayRank() == 1, "BufferedNativeDataItemStorage assertion failure");
					return typeof(IHistoryBuffer<>).MakeGenericType(elementType);
				}

				return typeof(IHistoryBuffer<>).MakeGenericType(DataItemType);
			}
		}

		/// <summary>
		/// The default value is an empty buffer of the appropriate type
		/// </summary>
		public object DefaultValue => CreateDefaultHistoryBuffer(DataItemType, BufferSize);

		/// <summary>
		/// Builds concrete buffers with bufferSize capacity using the same rank rules. ICluster
		/// items get a HistoryBuffer2D&lt;object&gt;.
		/// </summary>
		internal static object CreateDefaultHistoryBuffer(Type dataItemType, int bufferSize)
		{
			if (dataItemType.IsArray)
			{
				int bufferRank = GetHistoryBufferRank(dataItemType);

				if (bufferRank == 2)
				{
					// The generic buffer types must keep a public constructor taking one int, or
					// GetConstructor returns null and the Invoke call throws.
					return typeof(HistoryBuffer2D<>).MakeGenericType(dataItemType.GetElementType()).GetConstructor(new[] { typeof(int) }).Invoke(new object[] { bufferSize });
				}

				Log.Assert(3417896977, bufferRank == 1, "BufferedNativeDataItemStorage assertion failure");
				return typeof(HistoryBuffer<>).MakeGenericType(dataItemType.GetElementType()).GetConstructor(new[] { typeof(int) }).Invoke(new object[] { bufferSize });
			}

			if (dataItemType == typeof(ICluster))
			{
				return new HistoryBuffer2D<object>(bufferSize);
			}

			return typeof(HistoryBuffer<>).MakeGenericType(dataItemType).GetConstructor(new[] { typeof(int) }).Invoke(new object[] { bufferSize });
		}

		/// <summary>
		/// Array rank, plus one when the elements are AnalogWaveform&lt;T&gt;. So double[] gives 1,
		/// and double[,] or AnalogWaveform&lt;double&gt;[] give 2. Call this only with array types.
		/// </summary>
		private static int GetHistoryBufferRank(Type dataItemType)
		{
			int baseRank = dataItemType.GetArrayRank();

			Type elementType = dataItemType.GetElementType();
			if (elementType.IsGenericType && elementType.GetGenericTypeDefinition() == typeof(AnalogWaveform<>))
			{
				++baseRank;
			}

			return baseRank;
		}

		/// <summary>
		/// Gets if the storage is buffered or not.
		/// </summary>
		public bool IsBuffered => true;

		#endregion

		public bool Equals(BufferedNativeDataItemStorage other)
		{
			if (ReferenceEquals(other, null))
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			return BufferSize == other.BufferSize && DataItemType == other.DataItemType;
		}

		public bool Equals(INativeDataItemStorage other)
		{
			// Any other storage kind is equal only to this exact instance.
			return other is BufferedNativeDataItemStorage bufferedNativeDataItemStorage ? Equals(bufferedNativeDataItemStorage) : ReferenceEquals(other, this);
		}

		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (ReferenceEquals(this, obj))
			{
				return true;
			}
			return obj.GetType() == GetType() && Equals((BufferedNativeDataItemStorage)obj);
		}

		public override int GetHashCode()
		{
			// Multiplying by 397 spreads BufferSize before the XOR; a size of 2 contributes 794.
			return (BufferSize * 397) ^ (DataItemType != null ? DataItemType.GetHashCode() : 0);
		}

		public static bool operator ==(BufferedNativeDataItemStorage left, BufferedNativeDataItemStorage right)
		{
			return Equals(left, right);
		}

		public static bool operator !=(BufferedNativeDataItemStorage left, BufferedNativeDataItemStorage right)
		{
			return !Equals(left, right);
		}
	}
}
