/*
 * Describes a cluster (a record whose fields may have different types) as a set of dimensions, one
 * per field, and splits buffers of clusters into one buffer per field. Two cluster shapes get
 * special handling: a pair of arrays is treated as scatter data, and a cluster of (number, number,
 * numeric array) is treated as a spectrum whose frequencies are generated from a start value and a
 * step. Type queries inspect the runtime values of a sample cluster, while the decompose helpers
 * walk every cluster in a buffer and join the results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataValues;

namespace NationalInstruments.Restricted.Core.DataValues
{
	/// <summary>
	/// Descriptor for the compound data type ICluster which can contain the fields of different data types.
	/// </summary>
	public partial struct ClusterDescriptor<TCluster> : IDataTypeDescriptor<TCluster>, IOpMultiDimensional<TCluster>
		where TCluster : ICluster
	{
		/// <inheritdoc />
		public TCluster GetDefaultValue()
		{
			// Clusters have no default value through this descriptor, so callers must supply
			// values themselves.
			throw new NotSupportedException();
		}

		/// <summary>
		/// These two arrays are paired by index: ComplexDouble maps to double and ComplexSingle
		/// maps to float.
		/// </summary>
		private static readonly Type[] _complexTypes = new[] { typeof(ComplexDouble), typeof(ComplexSingle) };
		private static readonly Type[] _complexElementTypes = new[] { typeof(double), typeof(float) };

		/// <inheritdoc />
		public ReadOnlyCollection<Type> GetDimensionDataTypes(TCluster value, Trait decomposeOption)
		{
			// A null sample has no fields to inspect, so it reports no dimensions.
			if (value == null)
			{
				return Type.EmptyTypes.ToReadOnlyCollection();
			}
			var magicSpectrumClusterMagnitudeType = GetMagicSpectrumClusterMagnitudeType(value);
			// A spectrum-shaped cluster always reports two dimensions: the generated frequency as
			// double, then the magnitude element type.
			if (magicSpectrumClusterMagnitudeType != null)
			{
				return new[] { typeof(double), magicSpectrumClusterMagnitudeType }.ToReadOnlyCollection();
			}
			bool containsSuperfluousComplexData, isScatterArrayCluster;
			var result = GetDimensionDataTypesCore(value, decomposeOption, out containsSuperfluousComplexData, out isScatterArrayCluster);
			// When complex fields share a cluster with other fields, each complex type is reported
			// as its real element type. For example, (ComplexDouble, int) becomes [double, int].
			if (containsSuperfluousComplexData)
			{
				for (var i = 0; i < result.Length; i++)
				{
					var type = result[i];
					var index = _complexTypes.IndexOf(type);
					if (index >= 0)
					{
						result[i] = _complexElementTypes[index];
					}
				}
			}
			return result.ToReadOnlyCollection();
		}


		/// <inheritdoc />
		public Buffer<TCluster> ComposeValues(IList<IBuffer> dimensionValues, Trait composeOption)
		{
			throw new NotSupportedException();
		}

		private static bool IsScatterArrayCluster(TCluster value)
		{
			// Only a cluster with exactly two fields, both of them IList, qualifies as scatter
			// data.
			var isScatterArrayCluster = value != null && value.Count == 2;
			for (var i = 0; isScatterArrayCluster && i < value.Count; i++)
			{
				isScatterArrayCluster = value[i] is IList;
			}
			return isScatterArrayCluster;
		}

		private static Type[] GetDimensionDataTypesCore(TCluster value, Trait decomposeOption, out bool containsSuperfluousComplexData, out bool isScatterArrayCluster)
		{
			var hasComplex = false;
			isScatterArrayCluster = IsScatterArrayCluster(value);
			var fieldTypes = new Type[value.Count];
			for (var i = 0; i < fieldTypes.Length; i++)
			{
				var fieldValue = (object)value[i];
				// Field types come from the runtime values, so a null field is reported as object.
				fieldTypes[i] = fieldValue?.GetType() ?? typeof(object);
				if (isScatterArrayCluster)
				{
					// For scatter data the dimension is the array's element type, and complex
					// detection is skipped, so the complex flag stays false.
					fieldTypes[i] = ((IList)value[i]).GetElementType();
				}
				else
				{
					if (!hasComplex)
					{
						hasComplex = _complexTypes.Contains(fieldTypes[i]);
					}
				}
			}
			// In polar mode a two-field cluster reports its fields in swapped order. For example,
			// polar (double, float) becomes [float, double].
			if (decomposeOption.Contains(CoordinateSystemTrait.Polar) && fieldTypes.Length == 2)
			{
				var temp = fieldTypes[0];
				var temp2 = fieldTypes[1];
				fieldTypes[0] = temp2;
				fieldTypes[1] = temp;
			}
			// A cluster that holds only a single complex field is not flagged.
			containsSuperfluousComplexData = hasComplex && fieldTypes.Length > 1;
			return fieldTypes;
		}

		/// <summary>
		/// This maker is built from an expression that names Decompose; the null, false, false and
		/// 0 arguments only satisfy the signature.
		/// </summary>
		private static readonly IGenericMaker<Func<Buffer<TCluster>, bool, bool, int, IBuffer>> _decomposeMaker =
			GenericMemberUtility.CreateMethodMaker<Buffer<TCluster>, bool, bool, int, IBuffer>(
				() => Decompose<object>(null, false, false, 0));

		private static IBuffer Decompose<TField>(Buffer<TCluster> values, bool containsSuperfluousComplexData, bool isScatterArrayCluster, int fieldIndex)
		{
			if (fieldIndex == 0)
			{
				// The IsMultiSample trait is added once per decomposition, while field 0 is
				// processed, and it is added to the source buffer.
				if (isScatterArrayCluster || IsLVArray(typeof(TField)))
				{
					// a cluster that contains an array as an element with another array is always the scatter
					// plot data type
					values.Traits.Add(new NamedValueTrait("IsMultiSample", true));
				}
			}

			Buffer<TField> normalBuffer;
			if (isScatterArrayCluster)
			{
				var innerBuffers = new Buffer<TField>[values.Size];
				for (var i = 0; i < values.Size; i++)
				{
					var cluster = values[i];
					if (cluster == null)
					{
						// A null cluster adds nothing to the joined buffer.
						innerBuffers[i] = BufferPool.GetEmptyBuffer<TField>();
						continue;
					}
					var buffer = (IList<TField>)cluster[fieldIndex] ?? new TField[0];
					innerBuffers[i] = BufferPool.Default.GetBuffer(buffer, Unit.None);
				}
				normalBuffer = BufferPool.Join(innerBuffers, Unit.None);
				// The per-cluster buffers are disposed once they have been joined.
				innerBuffers.DisposeAll();
			}
			else
			{
				var buffer = BufferPool.Default.GetWritableBuffer<TField>(values.Size, Unit.None);
				try
				{
					for (var i = 0; i < values.Size; i++)
					{
						var cluster = values[i];
						// A null cluster leaves its slot in the writable buffer unset, so the
						// per-field buffer keeps one entry per cluster.
						if (cluster != null)
						{
							var clusterValue = cluster[fieldIndex];
							buffer[i] = (TField)clusterValue;
						}
					}
					// The writable buffer is disposed in the finally block even when a cast fails,
					// and only the readable result escapes.
					normalBuffer = buffer.MakeReadable();
				}
				finally
				{
					((IDisposable)buffer)?.Dispose();
				}
			}

			// A complex field is reduced to the first component produced by its own descriptor.
			// The remaining components are disposed, and the using block releases the intermediate
			// buffer.
			if (containsSuperfluousComplexData && _complexTypes.Contains(typeof(TField)))
			{
				var complexDescriptor = (IOpMultiDimensional<TField>)DataTypeDescriptors.GetDescriptorInstance<TField>();
				using (normalBuffer)
				{
					var components = complexDescriptor.DecomposeValues(normalBuffer, null);
					var result = components[0];
					components.Skip(1).DisposeAll();
					return result;
				}
			}
			return normalBuffer;
		}

		private static bool IsLVArray(Type fieldType)
		{
			// The result is true when the type implements IList<T> for some T.
			var enumeratedArguments = GenericMemberUtility.GetAssignedTypeArguments(typeof(IList<>), fieldType);
			return enumeratedArguments.Count > 0;
		}

		private static Type GetMagicSpectrumClusterMagnitudeType(TCluster value)
		{
			// The spectrum shape requires exactly three fields; a null numeric field fails the
			// numeric check.
			if (value == null || value.Count != 3
				|| !IsNumericType(value[0]?.GetType()) // first is numeric
				|| !IsNumericType(value[1]?.GetType()) // second is numeric
				|| !(value[2] is IList))               // third is array
			{
				return null;
			}

			var element = ((IList)value[2]);
			return GetNumericArrayElementType(element);
		}

		private static bool IsNumericType(Type type)
		{
			if (type == null)
			{
				return false;
			}
			// Check if Numeric | This covers all primitives (sbyte | short int e.g.).
			var expectedDescriptorType = typeof(IOpNumeric<>).MakeGenericType(type);
			// A type counts as numeric when its registered descriptor implements IOpNumeric of
			// that same type.
			var actualDescriptorType = DataTypeDescriptors.GetDescriptorType(type);
			return actualDescriptorType != null && expectedDescriptorType.IsAssignableFrom(actualDescriptorType);
		}

		private static Type GetNumericArrayElementType(IList array)
		{
			// Only one-dimensional arrays can hold spectrum magnitudes.
			if (array.GetRank() != 1)
			{
				return null;
			}
			var elementType = array.GetElementType();
			if (!IsNumericType(elementType))
			{
				return null;
			}
			return elementType;
		}

		private static readonly IGenericMaker<Func<Buffer<TCluster>, IBuffer[]>> _decomposeMagicSpectrumClusterMaker
			= GenericMemberUtility.CreateMethodMaker<Buffer<TCluster>, IBuffer[]>(
				() => DecomposeMagicSpectrumCluster<object>(null));

		private static IBuffer[] DecomposeMagicSpectrumCluster<TMagnitudeType>(Buffer<TCluster> values)
		{
			// The result is two joined buffers, frequencies then magnitudes, and both hold one
			// entry per magnitude across all clusters.
			values.Traits.Add(new NamedValueTrait("IsMultiSample", true));

			var count = values.Size;
			var freqBuffers = new Buffer<double>[count];
			var magnitudeBuffers = new Buffer<TMagnitudeType>[count];
			try
			{
				for (int i = 0; i < count; ++i)
				{
					var cluster = values[i];
					var f0 = Convert.ToDouble(cluster[0], CultureInfo.InvariantCulture);
					var df = Convert.ToDouble(cluster[1], CultureInfo.InvariantCulture);
					var magnitudes = (IList<TMagnitudeType>)cluster[2] ?? new TMagnitudeType[0];

					// Each frequency buffer is sized to match its own magnitude array, which keeps
					// the two joined outputs aligned.
					freqBuffers[i] = CreateSpectrumFrequencyBuffer(magnitudes.Count, f0, df);
					magnitudeBuffers[i] = BufferPool.Default.GetBuffer(magnitudes, Unit.None);
				}

				var joinedFreqBuffer = BufferPool.Join(freqBuffers, Unit.None);
				var joinedMagnitudeBuffer = BufferPool.Join(magnitudeBuffers, Unit.None);
				return new IBuffer[] { joinedFreqBuffer, joinedMagnitudeBuffer };
			}
			finally
			{
				// The per-cluster buffers are always released here, including any already created
				// if a cluster throws partway through the loop.
				freqBuffers.WhereNotNull().DisposeAll();
				magnitudeBuffers.WhereNotNull().DisposeAll();
			}
		}

		private static Buffer<double> CreateSpectrumFrequencyBuffer(int magnitudeLength, double f0, double df)
		{
			Buffer<double> freqBuffer;
			// With special values the frequencies are filled in by repeated addition. For example,
			// f0=10 and df=0.5 with three magnitudes give 10, 10.5 and 11; zero magnitudes give an
			// empty buffer.
			if (df.IsSpecialValue() || f0.IsSpecialValue())
			{
				var freqs = new double[magnitudeLength];
				if (freqs.Length > 0)
				{
					freqs[0] = f0;
					for (var i = 1; i < freqs.Length; ++i)
					{
						freqs[i] = freqs[i - 1] + df;
					}
				}
				freqBuffer = BufferPool.Default.GetBuffer(freqs, Unit.None);
			}
			else
			{
				// For ordinary values the frequencies come from a generated interval buffer
				// instead of a stored array.
				freqBuffer = SequenceBufferPool.CreateIntervalBuffer(magnitudeLength, Unit.None, f0, df);
			}
			return freqBuffer;
		}
	}
}
