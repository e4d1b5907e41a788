/*
 * Converts the buffers feeding each scale of a graph into that scale's data type and rebases them
 * onto one shared normalized start, with one pipeline step per scale. CreateSteps groups dimension
 * descriptions by scale, gives a converter to every input listed as mismatched, and wraps a
 * DefaultNormalizationStep<T> for each group that needs one in a SequenceCoordinator. On each run
 * a step first derives a single normalized start from the raw input buffers. It then runs each
 * converter with that start and finally hands the start to the scale observer. OffsetConverter
 * keeps the last converted buffer and its source verifier between runs, so new samples can be
 * appended instead of converting everything again; DirectConverter converts value by value without
 * offsets.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Data.Internal;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Internal
{
	/// <summary>
	/// Converts all data for each scale to a type that can be directly converted, 
	/// and matches the scale to prepare for normalizing the data to a buffer start.
	/// </summary>
	internal abstract class NormalizationStep : AllDataStepBase
	{
		/// <summary>
		/// Passed to VerifyContinuity to mark the incoming data as sequence (interval) data; the
		/// non-sequence path passes its negation.
		/// </summary>
		private const bool IsSequence = true;
		/// <summary>
		/// Builds a DefaultNormalizationStep&lt;T&gt; closed over a runtime type; CreateSteps
		/// closes it over the scale's data type, so each step's TResult is that type.
		/// </summary>
		private static readonly IGenericMaker<Func<IRenderableGraph, int, ScaleGroup, NormalizationStep>>
			_normalizationStepMaker
				= GenericMemberUtility.CreateTypeMaker<IRenderableGraph, int, ScaleGroup, NormalizationStep>(
					typeof (DefaultNormalizationStep<>));

		/// <summary>
		/// While set, TryConvertIntervalData returns null, so ConvertBuffers falls back to the
		/// converter's plain ConvertData and no offset from a normalized start is applied.
		/// </summary>
		internal static readonly ScopedFlag DisableIntervalConversion
			= new ScopedFlag("temporarily disables the conversion of values along a double axis to start at zero, for testing purposes");

		/// <summary>
		/// Create a step to update the buffers accordingly.
		/// </summary>
		public static IPipelineStep CreateSteps(string logCategory,
			IRenderableGraph owner,
			IReadOnlyList<PipelineDataDimensionInfo> dimensionInfo,
			Dictionary<int, Type> mismatchedOutputTypes)
		{
			// Organize each dimension into scales.
			var scaleInfo = new LazyLocalMap<IScale, ScaleGroup>(scale => new ScaleGroup(scale));

			// LazyLocalMap creates a ScaleGroup the first time a scale is looked up, so dimensions
			// sharing a scale end up in one group, in list order.
			foreach (PipelineDataDimensionInfo info in dimensionInfo)
			{
				var scaleGroup = scaleInfo[info.Scale];
				scaleGroup.DimensionInfo.Add(info);

				// Which of these dimensions needs normalization?
				Type resultType;
				// Only inputs listed in mismatchedOutputTypes get a converter; the mapped type is
				// the converter's source and the scale's data type its target. Inputs not in the
				// map get no converter and pass through the step unchanged.
				if (mismatchedOutputTypes.TryGetValue(info.InputIndex, out resultType))
				{
					Log.Verbose(logCategory, "Creating conversion step for plot {0} dimension [{1}] from source type '{2}' to target type '{3}'.",
						info.Source.DataIndex, info.SourceDimension, resultType, scaleGroup.ScaleDataType);

					// CreateConverter can throw through DirectConverter's constructor when the
					// pair has no conversion, so an unsupported pair fails while the steps are
					// built rather than while data flows.
					ISupportDirectConversion converter = CreateConverter(resultType, scaleGroup.ScaleDataType);
					scaleGroup.Converters.Add(info.InputIndex, converter);
				}
			}

			int inputCount = dimensionInfo.Count;
			var steps = new List<IPipelineStep>(scaleInfo.CurrentCount);

			// Create the steps.  Multiple dimensions of the same scale will share a converter.
			foreach (ScaleGroup scaleGroup in scaleInfo.CurrentValues)
			{
				// Only normalize starting values for scales, not zero-based indexes.
				if (scaleGroup.RequiresNormalization)
				{
					Log.Verbose(logCategory, "Creating {0} normalization step for scale {1}.", scaleGroup.ScaleDataType, scaleGroup.Scale);

					Type dataToConvertType = scaleGroup.ScaleDataType;

					// Every step receives the full input count because it reads the whole shared
					// input array and picks its own entries by input index.
					NormalizationStep step = _normalizationStepMaker.Make(dataToConvertType).Invoke(owner, inputCount, scaleGroup);
					steps.Add(step);
				}
			}

			// No scale needs work, so no step is added to the pipeline and null is returned.
			if (steps.Count <= 0)
				return null;
			return new SequenceCoordinator("Converters", steps);
		}

		private NormalizationStep(IRenderableGraph owner, int inputCount)
			: base(owner, inputCount)
		{
		}

		/// <summary>
		/// Determines whether the NormalizationStep contains a conversion operation from dataType to resultType.
		/// </summary>
		public static bool SupportsConversion(Type dataType, Type resultType)
		{
			// Data will be converted to DigitalSample first.
			if (resultType == typeof(DigitalSample) &&
				MathUtility.GetDigitalSampleConverter(dataType) != null)
			{
				return true;
			}
			// Check descriptor, either first or second option.
			var descriptorConverter = _descriptorConverterMaker.Make(dataType, resultType).Invoke();
			// The descriptor maker is closed over both types; a null result means no descriptor
			// converter exists for the pair.
			return descriptorConverter != null;
		}

		internal static ISupportDirectConversion CreateConverterForTesting(Type dataType, Type resultType)
		{
			return CreateConverter(dataType, resultType);
		}

		private static ISupportDirectConversion CreateConverter(Type dataType, Type resultType)
		{
			// Only a DigitalSample target gets a ready digital converter; for any other target
			// null is passed and DirectConverter looks up a descriptor converter itself.
			var digitalConverter = resultType == typeof(DigitalSample)
				? MathUtility.GetDigitalSampleConverter(dataType)
				: null;
			// The maker closes a converter class over the pair; the Cache entries below construct
			// OffsetConverter for int, DateTime and PrecisionDateTime data with double results.
			return _converterMaker.Make(dataType, resultType).Invoke(digitalConverter);
		}

		/// <summary>
		/// Reads the buffer start from the buffer-scope ZeroValue trait, falling back to
		/// CachedStart; null when neither is present.
		/// </summary>
		private static object TryGetBufferStart(TraitSet traits)
		{
			return NamedValueTrait.GetNamedValue(traits, TraitScope.BufferScope, BufferExtensions.ZeroValue)
				?? NamedValueTrait.GetNamedValue(traits, TraitScope.BufferScope, BufferExtensions.CachedStart);
		}

		/// <summary>
		/// Each Cache entry supplies an explicit factory for one data/result pair together with the
		/// operations type of each side, e.g. DateTime with TimeDescriptor and double with
		/// DoubleDescriptor gives OffsetConverter&lt;DateTime, double, TimeSpan, double, ...&gt;.
		/// </summary>
		private static readonly IGenericMaker<Func<object, ISupportDirectConversion>> _converterMaker
			= GenericMemberUtility.CreateTypeMaker<object, ISupportDirectConversion>(
				typeof (OffsetConverter<,,,,,>),
				typeof (DirectConverter<,>))
			.Cache(converter => new OffsetConverter<int, double, int, double, Int32Descriptor, DoubleDescriptor>(converter), Tuple.Create(typeof(int), typeof(Int32Descriptor)), Tuple.Create(typeof(double), typeof(DoubleDescriptor)))
			.Cache(converter => new OffsetConverter<DateTime, double, TimeSpan, double, TimeDescriptor, DoubleDescriptor>(converter), Tuple.Create(typeof(DateTime), typeof(TimeDescriptor)), Tuple.Create(typeof(double), typeof(DoubleDescriptor)))
			.Cache(converter => new OffsetConverter<PrecisionDateTime, double, PrecisionTimeSpan, double, PrecisionTimeDescriptor, DoubleDescriptor>(converter), Tuple.Create(typeof(PrecisionDateTime), typeof(PrecisionTimeDescriptor)), Tuple.Create(typeof(double), typeof(DoubleDescriptor)));

		/// <summary>
		/// Mirrors _converterMaker for SupportsConversion: the same three pairs have explicit
		/// GetConverter calls, other pairs close the generic GetConverter over the given types.
		/// </summary>
		private static readonly IGenericMaker<Func<object>> _descriptorConverterMaker
			= GenericMemberUtility.CreateMethodMaker<object>(
				() => DataTypeDescriptors.GetConverter<object, object>())
			.Cache(() => DataTypeDescriptors.GetConverter<int, double>(), Tuple.Create(typeof(int), typeof(Int32Descriptor)), Tuple.Create(typeof(double), typeof(DoubleDescriptor)))
			.Cache(() => DataTypeDescriptors.GetConverter<DateTime, double>(), Tuple.Create(typeof(DateTime), typeof(TimeDescriptor)), Tuple.Create(typeof(double), typeof(DoubleDescriptor)))
			.Cache(() => DataTypeDescriptors.GetConverter<PrecisionDateTime, double>(), Tuple.Create(typeof(PrecisionDateTime), typeof(PrecisionTimeDescriptor)), Tuple.Create(typeof(double), typeof(DoubleDescriptor)));

		/// <summary>
		/// Converts a whole buffer value by value with a descriptor converter and stamps the result
		/// with the source type's zero as its start; no offset is subtracted from the values.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1812:DirectConverter<TData, TResult> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
		private class DirectConverter<TData, TResult> : ISupportDirectConversion
		{
			private readonly IOpConversion<TData, TResult> _converter;
			/// <summary>
			/// The constructor sets exactly one of _tryTransform and _transform; ConvertData checks
			/// _transform first.
			/// </summary>
			private readonly TryTransform<TData, TResult> _tryTransform;
			private readonly Func<TData, TResult> _transform;
			/// <summary>
			/// Holds the sample size learned from converting default(TData); stays null for
			/// non-DigitalSample results or when that conversion does not succeed.
			/// </summary>
			private readonly Trait _digitalSampleSizeTrait;

			public DirectConverter(object converter)
			{
				// A converter passed in, such as the digital converter from CreateConverter, wins;
				// when it is null or of another type the descriptor registry is asked.
				_converter = converter as IOpConversion<TData, TResult> ?? DataTypeDescriptors.GetConverter<TData, TResult>();
				if (_converter == null)
				{
					throw ExceptionBuilderBase.Format(
						LocalizationHelpers.NotLocalized("Could not find conversion from type {0} to type {1}.").FormatWithCurrentCulture(
							typeof(TData).GetDisplayName(), typeof(TResult).GetDisplayName()));
				}

				// Lossless converters cannot fail, so their Convert is used directly and the
				// per-value result check in TryTransform is skipped.
				var losslessConverter = _converter as IOpLosslessConversion<TData, TResult>;
				if (losslessConverter != null)
				{
					_transform = losslessConverter.Convert;
					_tryTransform = null;
				}
				else
				{
					_tryTransform = TryTransform;
					_transform = null;
				}

				if (typeof(TResult) == typeof(DigitalSample))
				{
					TResult previousLargestSample;
					// Retrieve the digital sample size trait.
					if (_converter.TryConvert(default(TData), out previousLargestSample) == ConversionResult.Success)
					{
						// Only reached when TResult is DigitalSample, so AssertType holds; the
						// converted default value's Count becomes the "Largest Sample Size" trait
						// added to every converted buffer.
						_digitalSampleSizeTrait = new NamedValueTrait("Largest Sample Size", previousLargestSample.AssertType<DigitalSample>().Count);
					}
				}
			}
			public override string ToString()
			{
				string simpleName = GetType().Name;
				// Strips the generic arity suffix, e.g. "DirectConverter`2" becomes
				// "DirectConverter", which is then rebuilt with the type arguments' display names.
				string classPrefix = simpleName.Substring(0, simpleName.IndexOf('`'));
				return "{0}<{1},{2}>".FormatWithCurrentCulture(classPrefix, typeof(TData).GetDisplayName(), typeof(TResult).GetDisplayName());
			}
			public IBuffer ConvertData(IBuffer buffer)
			{
				var data = buffer.AssertType<Buffer<TData>>();
				return ConvertData(data);
			}
			private void AddDigitalSampleSizeTrait(TraitSet traits)
			{
				if (_digitalSampleSizeTrait != null)
				{
					traits.Add(_digitalSampleSizeTrait);
				}
			}
			private Buffer<TResult> ConvertData(Buffer<TData> data)
			{
				// The source unit and traits are carried over; with the try delegate,
				// default(TResult) is handed to Transform for values whose conversion reports
				// failure.
				Buffer<TResult> convertedData = _transform != null
					? data.Transform(_transform, data.Unit, data.Traits)
					: data.Transform(_tryTransform, default(TResult), data.Unit, data.Traits);
				// Add digital sample size trait if possible after explicit conversion to DigitalSample.
				AddDigitalSampleSizeTrait(convertedData.Traits);

				// Transformed data needs a buffer start.
				TData normalizedStart = DataNormalization.TryGetDataTypeZeroValue<TData>();
				// The start is the zero value of the source type, not of TResult, because no
				// offset was subtracted from the values.
				if (normalizedStart != null)
				{
					convertedData.Traits.Add(new NamedValueTrait(BufferExtensions.ZeroValue, normalizedStart));
				}

				return convertedData;
			}
			/// <summary>
			/// Any outcome other than Unsupported counts as success, so a conversion that loses
			/// precision still yields its result.
			/// </summary>
			private bool TryTransform(TData value, out TResult result)
			{
				return _converter.TryConvert(value, out result) != ConversionResult.Unsupported;
			}
		}

		/// <summary>
		/// Converts values into offsets from a normalized start, computed as value plus shift minus
		/// start, and keeps the last converted buffer so later calls convert only new samples and
		/// append them. The cache is tied to the source's Verifier trait; a changed verifier, a
		/// HasReset flag or a gap in the sample count discards it.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1812:OffsetConverter<TData, TResult> is an internal class that is apparently never instantiated. If so, remove the code from the assembly. If this class is intended to contain only static members, make it static (Shared in Visual Basic).", Justification = "Moving to roslyn")]
		private class OffsetConverter<TData, TResult, TOffset, TResultOffset, TOperations, TResultOperations>
			: DirectConverter<TData, TResult>, ISupportNormalizedConversion<TResult>, IDisposable
			where TOperations : struct,
				IOpAddition<TData, TOffset>,
				IOpSubtraction<TData, TOffset>,
				IOpComparison<TOffset>, IOpNumeric<TOffset>
			where TResultOperations : struct,
				IOpAddition<TResult, TResultOffset>, IOpAddition<TResultOffset, TResultOffset>, IOpSubtraction<TResult, TResultOffset>, IOpScalarMultiplication<TResultOffset>,
				IOpComparison<TResult>, IOpComparison<TResultOffset>, IOpNumeric<TResult>, IOpNumeric<TResultOffset>
		{
			/// <summary>
			/// Stateless operation structs that supply generic arithmetic and comparison on data,
			/// offsets and results.
			/// </summary>
			private static readonly TResultOperations ResultOps = new TResultOperations();
			private static readonly TOperations DataOps = new TOperations();

			/// <summary>
			/// Read through CachedConvertedBuffer; its size and traits decide whether new data can
			/// be appended (VerifyContinuity) and which start is reported
			/// (TryGetCachedBufferStart).
			/// </summary>
			private Buffer<TResult> _cachedConvertedBuffer;
			/// <summary>
			/// Verifier of the source that produced the cache; null until the first failed check
			/// adopts one, so the first buffer never reuses a cache.
			/// </summary>
			private int? _verifier;

			public OffsetConverter(object converter)
				: base(converter)
			{
			}
			public override string ToString()
			{
				int bufferSize = _cachedConvertedBuffer == null ? 0 : _cachedConvertedBuffer.Size;
				object bufferStart = _cachedConvertedBuffer == null
					? null
					: NamedValueTrait.GetNamedValue(_cachedConvertedBuffer.Traits, TraitScope.BufferScope, BufferExtensions.ZeroValue);
				string verifierMessage = _verifier == null ? null : ", Verifier=" + _verifier;
				return "{0}: Cached={1}, Start='{2}'{3}".FormatWithCurrentCulture(base.ToString(), bufferSize, bufferStart ?? "<null>", verifierMessage);
			}
			public void Dispose()
			{
				ResetCachedConvertedBuffer();
			}

			/// <summary>
			/// Trait selector for BufferPool.Join that returns null for every trait, so the joined
			/// cache-plus-new buffer starts without traits and CombineConvertedData adds only the
			/// ones it chooses.
			/// </summary>
			private static Trait RemoveAllTraits(Trait trait)
			{
				return null;
			}

			/// <summary>
			/// Missing traits count as not monotonic; any monotonicity other than NonMonotonic
			/// counts as monotonic.
			/// </summary>
			private static bool IsDataMonotonic(TraitSet traits)
			{
				return traits != null && (traits.GetMonotonicity() != Monotonicity.NonMonotonic);
			}
			private static bool TryConvertToType<TInput, TOutput>(TInput rawValue, out TOutput convertedValue)
			{
				return ConversionUtility.TryConvertToType(rawValue, out convertedValue).IsSuccess();
			}

			/// <summary>
			/// Computes (value + shift) − normalizedStart and converts the difference to TResult.
			/// Example with int data, zero shift and start 100: value 105 gives difference 5 and
			/// result 5.0. Fails when the conversion fails or the difference is not a defined
			/// value.
			/// </summary>
			private static bool TryOffsetFromNormalizedStart(TData value, TData normalizedStart, TOffset shift, out TResult resultOffset)
			{
				TData correctedValue = DataOps.Add(value, shift);
				TOffset difference = DataOps.Difference(correctedValue, normalizedStart);
				if (TryConvertToType(difference, out resultOffset))
				{
					return DataOps.IsDefined(difference);
				}
				return false;
			}
			private static bool AreEqualResultValues(object left, object right)
			{
				// Null on either side never compares equal, so a missing interval value always
				// starts a new consolidated trait.
				if (left == null || right == null)
					return false;
				return ResultOps.Compare(left.AssertType<TResult>(), right.AssertType<TResult>()) == 0;
			}
			/// <summary>
			/// Builds Interval traits for the cache followed by the new buffer: new traits are
			/// shifted by the cache size and adjacent runs with equal values are merged. Example:
			/// cache of 10 with interval 1, new buffer of 6 with 1 on [0,3) and 2 on [3,6). The new
			/// traits become 1 on [10,13) and 2 on [13,16); the first matches the cache's last
			/// trait and merges into interval 1 starting at the cache trait's start with length 13.
			/// </summary>
			private static IEnumerable<NamedValueTrait> GetConsolidatedIntervalTraits(Buffer<TResult> newTimingBuffer, Buffer<TResult> cachedTimingBuffer)
			{
				var cachedIntervalTraits = cachedTimingBuffer.Traits.GetNamedTraits("Interval").ToList();

				// Nothing new to merge, so the cache's own Interval traits are returned as they
				// are.
				if (newTimingBuffer == null || newTimingBuffer.Size == 0)
					return cachedIntervalTraits;

				var newIntervalTraits = newTimingBuffer.Traits.GetNamedTraits("Interval").ToList();
				var consolidatedIntervalTraits = new List<NamedValueTrait>();

				//To start, set the current target trait to the first new interval trait
				var currentTarget = newIntervalTraits[0];

				//The start of the target's scope needs to be shifted by the cached buffer's size
				//since it is being added BEFORE the new buffer
				int targetStart = cachedTimingBuffer.Size;
				int indexOffset = cachedTimingBuffer.Size;
				TraitScope targetRange = new TraitScope(targetStart, currentTarget.Scope.Length.AssertValue());
				object targetValue = currentTarget.Value;

				foreach (NamedValueTrait newTrait in newIntervalTraits)
				{
					object newTraitValue = newTrait.Value; ;

					//check if the new trait equals the current consolidation target's value
					if (!AreEqualResultValues(newTraitValue, targetValue))
					{
						//if it doesn't, commit the current target to the list and move the target into the next trait
						consolidatedIntervalTraits.Add(new NamedValueTrait(targetRange, "Interval", targetValue));
						// Scopes here are built from start and end indices, whereas the TraitScope
						// constructor above takes a start and a length.
						targetRange = Create.TraitScope(newTrait.Scope.StartIndex.AssertValue() + indexOffset, newTrait.Scope.EndIndex.AssertValue() + indexOffset);
					}
					else
					{
						//if it does equal, the current target's scope needs to be extended to include the new trait's scope.
						//the start index doesn't change, but the end must be adjusted according to the cached buffer's size and this new trait's scope
						targetRange = Create.TraitScope(targetRange.StartIndex.AssertValue(), newTrait.Scope.EndIndex.AssertValue() + indexOffset);
					}

					targetValue = newTraitValue;
					currentTarget = newTrait;
				}

				//make sure the last trait was committed
				if (consolidatedIntervalTraits.Count == 0 || !ReferenceEquals(consolidatedIntervalTraits.Last(), currentTarget))
				{
					consolidatedIntervalTraits.Add(new NamedValueTrait(targetRange, "Interval", targetValue));
				}

				//now check if the last cached trait has the same value as the first new trait
				if (cachedTimingBuffer.Size > 0)
				{
					// Last() needs the cache to carry at least one Interval trait whenever it
					// holds data; that trait is compared with the first merged new run.
					var lastCachedIntervalTrait = cachedIntervalTraits.Last();
					var firstNewTrait = consolidatedIntervalTraits[0];

					var value = lastCachedIntervalTrait.Value;

					if (AreEqualResultValues(value, firstNewTrait.Value))
					{
						//if they do, simply remove the new trait and extend the cached trait to include both
						consolidatedIntervalTraits.Remove(firstNewTrait);
						consolidatedIntervalTraits.AddRange(cachedIntervalTraits.Where(t => !ReferenceEquals(t, lastCachedIntervalTrait)));

						// A null length, as on a buffer-scope trait, is replaced by the whole size
						// of that side; e.g. a cache trait over 10 samples plus a new run of
						// length 3 gives length 13.
						TraitScope combinedScope = new TraitScope(lastCachedIntervalTrait.Scope.StartIndex.AssertValue(),
							(lastCachedIntervalTrait.Scope.Length ?? cachedTimingBuffer.Size) + (firstNewTrait.Scope.Length ?? newTimingBuffer.Size));
						consolidatedIntervalTraits.Add(new NamedValueTrait(combinedScope, "Interval", value));
					}
					// Need to add buffer trait if the buffer scope was not changed.
					else if (cachedIntervalTraits.Count == 1 &&
						cachedIntervalTraits[0].Scope == TraitScope.BufferScope)
					{
						// The cache's only trait has buffer scope, which after the join would span
						// the new samples too, so it is re-added covering only [0, cache size).
						consolidatedIntervalTraits.Add(new NamedValueTrait(new TraitScope(0, cachedTimingBuffer.Size), "Interval", cachedIntervalTraits[0].Value));
					}
					else
					{
						consolidatedIntervalTraits.AddRange(cachedIntervalTraits);
					}
				}

				return consolidatedIntervalTraits;
			}
			/// <summary>
			/// The getter never returns null: an unset cache becomes an empty pooled buffer. The
			/// setter disposes the previous buffer first, so a buffer given to it is owned by this
			/// converter from then on.
			/// </summary>
			private Buffer<TResult> CachedConvertedBuffer { get { return _cachedConvertedBuffer ?? (_cachedConvertedBuffer = BufferPool.GetEmptyBuffer<TResult>()); } set { FrameworkExtensions.SafeDispose(_cachedConvertedBuffer); _cachedConvertedBuffer = value; } }
			private void ResetCachedConvertedBuffer()
			{
				CachedConvertedBuffer = null;
			}

			/// <summary>
			/// Produces the converted buffer for the latest source data, reusing the cache where
			/// possible, or null when interval conversion is not possible, in which case
			/// ConvertBuffers falls back to plain ConvertData. One unbroken sequence is rebuilt
			/// from its first value, interval and stride; sequences split by joins are converted
			/// per segment and appended to the cache; monotonic non-sequence data with a verifier
			/// has only its new samples converted value by value.
			/// </summary>
			[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope", Justification = "Purpose of method is to create buffer.")]
			private Buffer<TResult> TryConvertIntervalData(Buffer<TData> data, object normalizedStartValue, TOffset shift)
			{
				var size = data.Size;
				// Empty data or a missing normalized start cannot be offset, so nothing is
				// produced.
				if (DisableIntervalConversion.Value || normalizedStartValue == null || size == 0)
					return null;
				var sequenceInfos = data.GetSequenceInfos(false);
				Buffer<TResult> newConvertedData;

				SequenceInfo initialInfo = sequenceInfos.FirstOrDefault();

				int? verifier = data.Traits.GetIntegerTrait(BufferExtensions.Verifier);
				bool hasReset = data.Traits.HasBooleanTrait(BufferExtensions.HasReset);
				TData normalizedStart = normalizedStartValue.ConvertToType<TData>();
				// A single sequence without joins is fully described by its first value, interval
				// and stride, so the cache is not needed and is cleared before building.
				if (sequenceInfos.Length == 1 &&
					initialInfo.JoinIndices.IsEmpty)
				{
					//It's a sequence buffer without any joins
					ResetCachedConvertedBuffer();
					// Runs after the reset only to record the incoming verifier and flag a reset
					// when it changed, which UpdateTraits later uses.
					VerifyCachedConvertedBuffer(verifier, ref hasReset);
					newConvertedData = TryConvertSequenceBuffer(size, data.Unit, (TData)data[0], normalizedStart, shift, initialInfo.Interval, initialInfo.Stride);
				}
				else if (sequenceInfos.Length > 0)
				{
					//It's a buffer with joins
					int? newSamplesCount = VerifyContinuity(IsSequence, data, verifier, ref hasReset);
					// FindNewJoins may replace data with a slice holding only the new samples;
					// size still holds the original length, which CombineConvertedJoins uses to
					// trim the result back to the source's length.
					var newJoins = FindNewJoins(ref data, newSamplesCount, sequenceInfos);
					ICollection<Buffer<TResult>> convertedBuffers = TryConvertNewJoins(data, newJoins, normalizedStart, shift, initialInfo.Stride);

					newConvertedData = CombineConvertedJoins(convertedBuffers, data.Unit, size);
				}
				else if (verifier != null && IsDataMonotonic(data.Traits))
				{
					//It's a Non-Interleaved non-sequence buffer
					var newSamplesCount = VerifyContinuity(!IsSequence, data, verifier, ref hasReset);
					// A missing new-samples count means the whole buffer is treated as new.
					newConvertedData = TryConvertNonSequenceBuffer(data, newSamplesCount ?? data.Size, normalizedStart, shift);
				}
				else
				{
					newConvertedData = null;
				}

				if (newConvertedData != null)
				{
					// Traits come from the source buffer (the slice, for joined data) and are set
					// before the result is stored, so the cache carries the ZeroValue start that
					// TryGetCachedBufferStart reads later.
					UpdateTraits(data.Traits, newConvertedData.Traits, normalizedStartValue, initialInfo, hasReset);

					// Replacing the cache disposes the previous one, which CombineConvertedData
					// has already read by this point.
					CachedConvertedBuffer = newConvertedData.GetReadable();
				}

				return newConvertedData;
			}

			/// <summary>
			/// Check the verifier, existence of reset, and add whether the source data is "valid" with the cached converted buffer.
			/// </summary>
			private bool VerifySource(IBuffer buffer)
			{
				// Checks without changing state: a changed verifier only sets this local reset
				// flag, so the cache and _verifier stay as they are.
				int? newVerifier = buffer.Traits.GetIntegerTrait(BufferExtensions.Verifier);
				bool hasReset = buffer.Traits.HasBooleanTrait(BufferExtensions.HasReset);

				return VerifySource(newVerifier, ref hasReset);
			}
			/// <summary>
			/// True only when the source reports no reset, has a verifier, and that verifier equals
			/// the cache's. Example: cache verifier 7 and incoming 7 without HasReset passes;
			/// incoming 8 sets hasReset and fails.
			/// </summary>
			private bool VerifySource(int? verifier, ref bool hasReset)
			{
				if (hasReset || verifier == null)
				{
					//Trait information is bad, can't use it.
					return false;
				}
				if (this._verifier != verifier)
				{
					//Verifier changed; add a reset
					hasReset = true;
					return false;
				}

				return true;
			}
			/// <summary>
			/// On a failed check the cache is dropped and the new verifier, possibly null, is
			/// adopted, so the next buffer from the same source can pass.
			/// </summary>
			private void VerifyCachedConvertedBuffer(int? verifier, ref bool hasReset)
			{
				if (!VerifySource(verifier, ref hasReset))
				{
					//Source data is bad, so throw away the conversion.
					ResetCachedConvertedBuffer();
					_verifier = verifier;
				}
			}
			/// <summary>
			/// Works out how many trailing samples of data are new relative to the cache, or resets
			/// the cache and counts the whole buffer as new. The count comes from the Aggregator
			/// trait, else "New Samples Count"; when neither exists, null is returned.
			/// </summary>
			private int? VerifyContinuity(bool isSequence, Buffer<TData> data, int? verifier, ref bool hasReset)
			{
				//First, check the source data's verifier and reset fields.
				VerifyCachedConvertedBuffer(verifier, ref hasReset);

				//At this point, the verifier is valid and it's safe to use the trait list.
				//Now, verify the "Interval" trait dimension works.
				if (!hasReset && isSequence != (CachedConvertedBuffer.Traits.GetNamedValue(TraitScope.BufferScope, "Interval") != null))
				{
					// The cache holds sequence data exactly when it has a buffer-scope Interval
					// trait; a cache of the other kind cannot be extended, so a reset is forced.
					hasReset = true;
				}

				//Next check "New Samples Count".
				int? newSamplesCount = data.Traits.GetIntegerTrait(BufferExtensions.Aggregator) ?? data.Traits.GetIntegerTrait("New Samples Count");
				// A gap means the cache plus the new samples does not reach the source's length.
				// Example: cache 10, 3 new, data 20 gives 13 < 20, so the cache is cleared and all
				// 20 samples count as new.
				if (hasReset || CachedConvertedBuffer.Size + newSamplesCount.GetValueOrDefault() < data.Size)
				{
					ResetCachedConvertedBuffer();
					if (newSamplesCount != null)//Recoverable - offer to use the whole buffer.
						newSamplesCount = data.Size;
				}

				// A count larger than the buffer is logged and clamped, e.g. 25 new samples in a
				// 20-sample buffer becomes 20.
				if (newSamplesCount > data.Size)
				{
					object dataSource = data.Traits.GetNamedValue(TraitScope.BufferScope, BufferExtensions.ObservedDataSource);
					Log.Warning("Data Conversion", LocalizationHelpers.NotLocalized("Received data '{0}'{1} reports more new samples than data size: {2}"),
						data, dataSource == null ? null : LocalizationHelpers.NotLocalized(" from ") + dataSource, newSamplesCount);
					//Recover by assuming the entire array is new.
					newSamplesCount = data.Size;
				}
				if (newSamplesCount < 1)
				{
					//If newSamplesType is zero, it's possible that things aren't as expected, but recover anyway.
					newSamplesCount = data.Size;
				}

				return newSamplesCount;
			}
			/// <summary>
			/// Returns the join indices of the part of data that will be converted, relative to
			/// that part.
			/// </summary>
			private IndexSet FindNewJoins(ref Buffer<TData> data, int? newSamplesCount, IEnumerable<SequenceInfo> infos)
			{
				IndexSet newJoins;
				// A null count compares false here, so then the joins of every sequence in the
				// unsliced data are used.
				if (newSamplesCount > 0)
				{
					if (CachedConvertedBuffer.Size > 0)
					{
						int count = newSamplesCount.AssertValue();
						// With a non-empty cache only the last count samples are converted, and
						// the caller's data is replaced by this slice through ref. Example: 20
						// samples with 3 new keep indices 17 to 19.
						data = data.Slice(data.Size - count, count);
					}

					// Join positions come from the slice's "Join Locations" trait; without one the
					// new samples form a single segment.
					NamedIndicesTrait trait = data.Traits.GetTraits<NamedIndicesTrait>().FirstOrDefault(t => t.Name.OrdinalEqual("Join Locations"));
					newJoins = trait != null ? trait.IndexSet : IndexSet.Empty;
				}
				else
				{
					newJoins = IndexSet.Union(infos.Select(s => s.JoinIndices));
				}
				return newJoins;
			}
			/// <summary>
			/// Builds an interval buffer of size values starting at startValue's offset from the
			/// normalized start and stepping by rawInterval; null when either conversion fails.
			/// </summary>
			private static Buffer<TResult> TryConvertSequenceBuffer(int size, Unit unit, TData startValue, TData normalizedStart, TOffset shift, object rawInterval, int stride)
			{
				TResult firstValueFromNormalizedStart;
				TResultOffset interval;
				if (TryOffsetFromNormalizedStart(startValue, normalizedStart, shift, out firstValueFromNormalizedStart)
					&& TryConvertToType(rawInterval, out interval))
				{
					return SequenceBufferPool.CreateIntervalBuffer<TResult, TResultOffset, TResultOperations>(size, unit, firstValueFromNormalizedStart, interval, stride);
				}
				return null;
			}

			/// <summary>
			/// Converts only the last newSamplesCount values one by one and appends them to the
			/// cache, trimming the result to the source's size. Example: a source of 8 with 3 new
			/// converts indices 5 to 7.
			/// </summary>
			[SuppressMessage("Microsoft.Design", "SA1503:Braces must not be omitted", Justification = "Moving to roslyn")]
			private Buffer<TResult> TryConvertNonSequenceBuffer(Buffer<TData> data, int newSamplesCount, TData normalizedStart, TOffset shift)
			{
				int originalSize = data.Size;
				// Given to Transform for values whose offset cannot be computed, so one bad value
				// does not fail the whole buffer.
				TResult defaultValue = Default<TResult>.InvalidValue;

				using (Buffer<TData> slicedData = data.Slice(originalSize - newSamplesCount, newSamplesCount))
				using (Buffer<TResult> transformedData = slicedData.Transform(
						(TData value, out TResult result) => TryOffsetFromNormalizedStart(value, normalizedStart, shift, out result),
						defaultValue, data.Unit, data.Traits))
				{
					return CombineConvertedData(transformedData, originalSize, false);
				}
			}
			/// <summary>
			/// Splits data at each join index plus its end and converts each segment as its own
			/// sequence, using the Interval trait whose scope contains the segment's start.
			/// Example: joins {4, 9} in 12 samples give [0,4), [4,9), [9,12). If any segment fails,
			/// the converted ones are disposed and null is returned.
			/// </summary>
			private static ICollection<Buffer<TResult>> TryConvertNewJoins(Buffer<TData> data, IndexSet newJoins, TData normalizedStart, TOffset shift, int stride)
			{
				var traits = new List<NamedValueTrait>(data.Traits.GetNamedTraits("Interval").ToList());

				var buffers = new List<Buffer<TResult>>(newJoins.ValueCount + 1);
				int bufferStart = 0;

				foreach (int bufferEnd in newJoins.Values.Concat(data.Size.MakeEnumerable()))
				{
					// Interval traits are consumed from the front, so they must be ordered by
					// scope and one must contain every segment start.
					while (!traits[0].Scope.Contains(bufferStart))
					{
						traits.RemoveAt(0);
					}

					// A join at the current start yields an empty segment, which is skipped.
					if (bufferStart == bufferEnd) continue;

					Buffer<TResult> convertedBuffer = TryConvertSequenceBuffer(bufferEnd - bufferStart,
						data.Unit, (TData)data[bufferStart], normalizedStart, shift, traits[0].Value, stride);

					if (convertedBuffer == null)
					{
						buffers.DisposeAll();
						return null;
					}
					buffers.Add(convertedBuffer);

					bufferStart = bufferEnd;
				}

				return buffers;
			}
			/// <summary>
			/// Joins the converted segments in order, releases them, and appends the result to the
			/// cache with Interval traits consolidated; a null segment list stays null.
			/// </summary>
			private Buffer<TResult> CombineConvertedJoins(ICollection<Buffer<TResult>> convertedBuffers, Unit unit, int size)
			{
				if (convertedBuffers == null)
					return null;

				using (Buffer<TResult> convertedData = BufferPool.Join(convertedBuffers, unit))
				{
					convertedBuffers.DisposeAll();
					return CombineConvertedData(convertedData, size, true);
				}
			}

			/// <summary>
			/// Appends convertedBuffer to the cache without traits and keeps only the last size
			/// values, so the result has the source's length. Example: cache 10, 3 new, size 10
			/// keeps positions 3 to 12 of the joined 13.
			/// </summary>
			private Buffer<TResult> CombineConvertedData(Buffer<TResult> convertedBuffer, int size, bool consolidateIntervalTraits)
			{
				using (Buffer<TResult> newCachedBuffer = BufferPool.Join(
					new[] { CachedConvertedBuffer, convertedBuffer },
					Unit.None,
					RemoveAllTraits))
				{
					Buffer<TResult> result = newCachedBuffer.Slice(newCachedBuffer.Size - size, size);

					if (result.Size > 1 && convertedBuffer.Size == 1)
					{
						using (WritableBuffer<TResult> uninterleaved = result.MakeWritable())
						{
							result = uninterleaved.GetReadable();
						}
					}

					if (consolidateIntervalTraits)
					{
						// CachedConvertedBuffer is still the previous cache here, since
						// TryConvertIntervalData replaces it only after this returns.
						var newTraits = GetConsolidatedIntervalTraits(convertedBuffer, CachedConvertedBuffer);
						result.Traits.UnionWith(newTraits);
					}
					return result;
				}
			}
			/// <summary>
			/// Rebuilds the converted buffer's traits from the source: stride and stream
			/// monotonicity from the first sequence info when there is one, the source's
			/// non-sequence traits otherwise, the normalized start as ZeroValue, and the source's
			/// stream-scope traits.
			/// </summary>
			private static void UpdateTraits(TraitSet dataTraits, TraitSet convertedDataTraits, object normalizedStart, SequenceInfo initialInfo, bool hasReset)
			{
				List<Trait> newTraits = new List<Trait>();

				IEnumerable<Trait> nonSequenceNonDataTraits;
				if (!initialInfo.IsEmpty)
				{
					newTraits.Add(new NamedValueTrait("Stride", initialInfo.Stride));
					newTraits.Add(MonotonicityTrait.GetTrait(TraitScope.StreamScope, initialInfo.Monotonicity, true));
					nonSequenceNonDataTraits = initialInfo.NonIntervalNonZeroValueTraits;
				}
				else
				{
					nonSequenceNonDataTraits = dataTraits.RemoveSequenceTraits(false, false);
				}

				// After a reset only traits for which PurgeChartState returns non-null are kept;
				// the kept traits themselves are not replaced.
				var unresetNonDataTraits = hasReset ?
					nonSequenceNonDataTraits.Where(t => DefaultDataItemDescription.PurgeChartState(t) != null) :
					nonSequenceNonDataTraits;
				newTraits.AddRange(unresetNonDataTraits);

				// This ZeroValue is what TryGetBufferStart reads from the cache on the next call.
				newTraits.Add(new NamedValueTrait(BufferExtensions.ZeroValue, normalizedStart));

				newTraits.AddRange(dataTraits.GetTraits(TraitScope.StreamScope));
				convertedDataTraits.UnionWith(newTraits);
			}
			/// <summary>
			/// The cached start is returned only when the source passes VerifySource against the
			/// cache, a check that alters no state.
			/// </summary>
			private object TryGetCachedBufferStart(IBuffer buffer)
			{
				if (!VerifySource(buffer))
					return null;

				return TryGetBufferStart(CachedConvertedBuffer.Traits);
			}
			#region ISupportNormalizedConversion Members

			/// <summary>
			/// Picks the start in this order: the cache's start, the buffer's ZeroValue or
			/// CachedStart trait, the first sample if the data is monotonic, then TData's zero.
			/// Empty buffers skip the cache and the first sample. A buffer that is not
			/// Buffer&lt;TData&gt; and has no trait start gives null.
			/// </summary>
			object ISupportNormalizedConversion<TResult>.TryGetBufferStart(IBuffer buffer)
			{
				if (buffer.Size == 0)
				{
					return TryGetBufferStart(buffer.Traits) ?? DataNormalization.TryGetDataTypeZeroValue<TData>();
				}
				var sourceData = buffer as Buffer<TData>;
				return (TryGetCachedBufferStart(buffer) ?? TryGetBufferStart(buffer.Traits))
					?? (IsDataMonotonic(sourceData?.Traits) ? (object)sourceData[0] : sourceData == null ? null : (object)DataNormalization.TryGetDataTypeZeroValue<TData>());
			}
			/// <summary>
			/// Source-type data goes through TryConvertIntervalData with zero shift. Data already
			/// of TResult is rebased: if its own start differs from normalizedStart, a temporary
			/// same-type OffsetConverter with an empty cache converts it, shifted by the
			/// difference; otherwise only its ZeroValue trait is rewritten.
			/// </summary>
			Buffer<TResult> ISupportNormalizedConversion<TResult>.ConvertData(IBuffer buffer, object normalizedStart)
			{
				Buffer<TResult> converted;
				if (!(buffer as Buffer<TResult> is Buffer<TResult> readableBuffer))
				{
					var sourceData = buffer.AssertType<Buffer<TData>>();
					converted = TryConvertIntervalData(sourceData, normalizedStart, DataOps.Zero);
				}
				else
				{
					/*
					 * Normalize the values of alternative result types represented by double - such as timestamp or enumerated values.
					 * Modify and clone the readable buffer by adjusting the start value.
					 */
					object traitStart = TryGetBufferStart(readableBuffer.Traits);
					var normalizedValue = normalizedStart.ConvertToType<TResult>();
					// A start that is missing or not convertible to TResult skips the shift.
					if (TryConvertToType(traitStart, out TResult valueStart) && ResultOps.Compare(valueStart, normalizedValue) != 0)
					{
						TResultOffset shift = ResultOps.Difference(valueStart, normalizedValue);
						// Passing null makes the temporary converter look up the
						// TResult-to-TResult descriptor converter; it is disposed right after this
						// one use.
						using (OffsetConverter<TResult, TResult, TResultOffset, TResultOffset, TResultOperations, TResultOperations> resultsConversion = new OffsetConverter<TResult, TResult, TResultOffset, TResultOffset, TResultOperations, TResultOperations>(null))
						{
							converted = resultsConversion.TryConvertIntervalData(readableBuffer, normalizedStart, shift);
						}
					}
					else
					{
						// Values are kept; only a ZeroValue trait is replaced by one holding the
						// normalized value, and every other trait passes through.
						converted = readableBuffer.GetReadable(
							trait => ((trait as NamedValueTrait)?.Name).OrdinalEqual(BufferExtensions.ZeroValue)
								? new NamedValueTrait(BufferExtensions.ZeroValue, normalizedValue)
								: trait);
					}
				}
				return converted;
			}
			#endregion
		}

		#region Auxillary types
		/// <summary>
		/// Per-input starts gathered by GetBufferStarts, with null entries for inputs without a
		/// start, plus the type they share; default(Starts), whose Values is null, means none were
		/// found.
		/// </summary>
		private struct Starts
		{
			public Starts(IList<object> values, Type sharedStartType)
			{
				Values = values;
				SharedStartType = sharedStartType;
			}
			public static Starts Empty { get { return default(Starts); } }

			public bool IsEmpty { get { return Values == null; } }
			public IList<object> Values { get; }
			public Type SharedStartType { get; }

			public override string ToString()
			{
				if (IsEmpty)
					return "Empty";
				string startType = SharedStartType?.GetDisplayName() ?? "—";
				string values = string.Join(", ", Values.Select(start => start ?? "<null>"));
				return "{0}<{1}>: Values[{2}] = {{ {3} }}"
					.FormatWithCurrentCulture(GetType().GetDisplayName(), startType, Values.Count, values);
			}
		}
		#endregion
		#region Scale group
		/// <summary>
		/// One or more dimensions that share a scale.
		/// </summary>
		private sealed class ScaleGroup
		{
			private IDataMapper _dataMapper;

			public ScaleGroup(IScale scale)
			{
				this.Scale = scale;
			}

			public IScale Scale { get; }
			public List<PipelineDataDimensionInfo> DimensionInfo { get; } = new List<PipelineDataDimensionInfo>();
			public Dictionary<int, ISupportDirectConversion> Converters { get; } = new Dictionary<int, ISupportDirectConversion>();

			/// <summary>
			/// Only the first dimension's mapper is used, and it is cached for the whole group.
			/// </summary>
			public IDataMapper DataMapper => _dataMapper ?? (_dataMapper = DimensionInfo.FirstOrDefault().DataMapper);

			public Type ScaleDataType => DataMapper?.DataType;



			/// <summary>
			/// True when any input of the group needs conversion or any dimension starts with a
			/// buffer-scope ZeroValue trait; groups with neither get no step.
			/// </summary>
			public bool RequiresNormalization
			{
				get
				{
					return Converters.Count > 0
						|| DimensionInfo.Exists(info =>
							info.InitialTraits != null
							&& info.InitialTraits.GetNamedTrait(TraitScope.BufferScope, BufferExtensions.ZeroValue) != null);
				}
			}

			public override string ToString()
			{
				return "{0}: Inputs={1}, Converters={2}, Scale='{3}'"
					.FormatWithCurrentCulture(GetType().GetDisplayName(), DimensionInfo.Count, Converters.Count, Scale);
			}
		}
		#endregion

		#region Normalization step - default

		/// <summary>
		/// Converts input data-sets to a consistent data type for a given scale, computes the scale start, and caches the converted buffers.
		/// </summary>
		private sealed class DefaultNormalizationStep<TResult> : NormalizationStep, IDisposable
		{
			/// <summary>
			/// Shared with the ScaleGroup and keyed by input index; the converters are disposed
			/// with this step.
			/// </summary>
			private readonly Dictionary<int, ISupportDirectConversion> _converters;
			private readonly IScaleObserverInternal _observer;
			private readonly IDataMapper _dataMapper;
			private readonly int[] _inputIndices;
			private readonly bool _attemptNormalization;
			public DefaultNormalizationStep(IRenderableGraph owner, int inputCount, ScaleGroup scaleGroup)
				: base(owner, inputCount)
			{
				var observer = owner.GetScaleObserver(scaleGroup.Scale);
				_converters = scaleGroup.Converters;
				_dataMapper = scaleGroup.DataMapper;
				_observer = observer as IScaleObserverInternal;
				_inputIndices = GetInputIndices(scaleGroup.DimensionInfo);

				// Normalization is attempted only with an internal scale observer, a scale that
				// provides source data, and converters that all support normalized conversion to
				// TResult; a group with no converters meets the last condition.
				_attemptNormalization = _observer != null
					&& scaleGroup.Scale is ISourceDataProvider
					&& scaleGroup.Converters.Values.All((ISupportDirectConversion converter) => converter is ISupportNormalizedConversion<TResult>);
			}

			public override string ToString()
			{
				return "{0}: Inputs={{{1}}} ({2}/{3}), Converters={4}, AttemptNormalization={5}"
				  .FormatWithCurrentCulture(
					  GetType().GetDisplayName(),
					  Log.Format(_inputIndices),
					  _inputIndices.Length,
					  Contracts.Summary.InputCount,
					  _converters.Count,
					  _attemptNormalization);
			}
			public void Dispose()
			{
				_converters.Values.OfType<IDisposable>().DisposeAll();
			}

			/// <summary>
			/// Buffers are extracted, converted inputs are replaced in the array, and the whole
			/// array is published back.
			/// </summary>
			protected override void Invoke(PipelineDataSet data)
			{
				/*
				 * Algorithm:
				 * (1) Calculate data normalization -> buffer starts
				 * (2) Normalize the data
				 * (3) Reset the normalized buffer starts AFTER normalizing data -- else the values will be double-normalized
				 */

				IBuffer[] input = data.ExtractAll<IBuffer>();
				NormalizeData(input);
				data.PublishAll(input);
			}
			/// <summary>
			/// Configuration attached to the observer's underlying scale wins over the owner's;
			/// without either, DataNormalization.Lowest is used. Succeeds only when the result has
			/// AttemptNormalization set.
			/// </summary>
			private bool TryGetDataNormalization(out DataNormalization normalization)
			{
				if (_attemptNormalization)
				{
					normalization =
						(((IScale)_observer).UnwrapObserver() as DependencyObject)
							.GetValueOrDefault(GraphConfiguration.GetConvertedDataNormalization)
						?? (Owner as DependencyObject).GetValueOrDefault(GraphConfiguration.GetConvertedDataNormalization)
						?? DataNormalization.Lowest;
				}
				else
				{
					normalization = null;
				}
				return normalization != null && normalization.AttemptNormalization;
			}
			private bool TryGetBufferStarts(IBuffer[] input, out Starts starts)
			{
				// Prefer non-empty buffers as basis for normalization
				starts = GetBufferStarts(input, allowEmptyBuffers: false);
				// Try empty buffers in case that's all there is
				if (starts.IsEmpty)
				{
					starts = GetBufferStarts(input, allowEmptyBuffers: true);
				}
				return !starts.IsEmpty;
			}

			/// <summary>
			/// Without normalization or any buffer start, the start is TResult's zero value;
			/// otherwise the shared start type is used, else the mapper's data type.
			/// </summary>
			private object GetNormalizedStart(IBuffer[] input)
			{
				object normalizedStart;
				if (TryGetDataNormalization(out DataNormalization normalization) && TryGetBufferStarts(input, out Starts starts))
				{
					Type startType = starts.SharedStartType ?? _dataMapper.DataType;
					normalizedStart = DataNormalization.TryGetNormalizedStart(normalization, startType, Owner, _observer, starts.Values);
				}
				else
				{
					normalizedStart = DataNormalization.TryGetDataTypeZeroValue<TResult>();
				}
				return normalizedStart;
			}

			/// <summary>
			/// The start is computed before conversion because it is read from the raw input
			/// buffers and their converters' caches; the scale is refreshed last with the same
			/// start.
			/// </summary>
			private void NormalizeData(IBuffer[] input)
			{
				var normalizedStart = GetNormalizedStart(input);
				ConvertBuffers(input, normalizedStart);

				RefreshScale(_observer, normalizedStart);
			}
			private void ConvertBuffers(IBuffer[] input, object normalizedStart)
			{
				foreach (KeyValuePair<int, ISupportDirectConversion> kvp in _converters)
				{
					int index = kvp.Key;
					ISupportDirectConversion converter = kvp.Value;

					IBuffer inputBuffer = input[index];
					if (inputBuffer == null)
					{
						// No incoming data, so nothing to convert.
						continue;
					}

					var normalizedConverter = converter as ISupportNormalizedConversion<TResult>;
					// A plain converter has nothing to do for data already of TResult; a
					// normalized converter still runs so the data is rebased onto the shared
					// start.
					if (normalizedConverter == null && inputBuffer is Buffer<TResult>)
					{
						// No need for explicit conversion because buffer is already of the correct type.
						continue;
					}

					// The original buffer is disposed once its converted replacement is in the
					// input array.
					using (inputBuffer)
					{
						// A null from the normalized conversion, e.g. when TryConvertIntervalData
						// gives up, falls back to converting values without offsets.
						IBuffer convertedBuffer = normalizedConverter?.ConvertData(inputBuffer, normalizedStart)
							?? converter.ConvertData(inputBuffer);
						input[index] = convertedBuffer;
					}
				}
			}
			private static void RefreshScale(IScaleObserverInternal observer, object normalizedStart)
			{
				// Perform a second invalidation pass for this value to invalidate 
				// the scales if they're using buffer introspection to determined stuff.
				if (observer != null)
				{
					observer[BufferExtensions.ScaleRefreshValue] = normalizedStart;
				}
			}

			#region Local utilities
			/// <summary>
			/// A buffer flagged InvalidData, or smaller than minimumSize (1 to require data, 0 to
			/// allow empty), contributes no start.
			/// </summary>
			private static bool IsUsableBuffer(IBuffer buffer, int minimumSize)
			{
				return buffer != null && buffer.Size >= minimumSize && !buffer.Traits.HasBooleanTrait(BufferExtensions.InvalidData);
			}
			/// <summary>
			/// Inputs with a converter ask it, so its cached start or the raw data's start is used;
			/// AssertType holds because this path runs only when _attemptNormalization required
			/// every converter to be normalized. Other inputs read their trait start.
			/// </summary>
			private object TryGetBufferStart(int inputIndex, IBuffer buffer)
			{
				if (_converters.TryGetValue(inputIndex, out ISupportDirectConversion converter))
				{
					return converter.AssertType<ISupportNormalizedConversion<TResult>>().TryGetBufferStart(buffer);
				}
				else
				{
					return TryGetBufferStart(buffer.Traits);
				}
			}
			/// <summary>
			/// Collects each usable input's start and the type they share, counting a null start as
			/// the mapper's data type. Example: one DateTime start and one null start with a double
			/// mapper give DateTime then double, so no shared type is reported and
			/// GetNormalizedStart uses the mapper's type. Empty when no input has a non-null start.
			/// </summary>
			private Starts GetBufferStarts(IBuffer[] input, bool allowEmptyBuffers)
			{
				int minimumSize = allowEmptyBuffers ? 0 : 1;
				Type sharedStartType = null;
				int valuesCount = 0;
				var validValues = new List<object>(_inputIndices.Length);
				foreach (int inputIndex in _inputIndices)
				{
					IBuffer buffer = input[inputIndex];
					if (IsUsableBuffer(buffer, minimumSize))
					{
						object valueStart = TryGetBufferStart(inputIndex, buffer);
						validValues.Add(valueStart);
						Type valueStartType;
						if (valueStart != null)
						{
							++valuesCount;
							valueStartType = valueStart.GetType();
						}
						else
						{
							valueStartType = _dataMapper.DataType;
						}
						if (sharedStartType == null)
						{
							sharedStartType = valueStartType;
						}
						else if (sharedStartType != valueStartType)
						{
							// Buffer starts are not all the same, so give up and do not introspect the buffer starts
							// for convenience, treat 'void' as a signal to use DataNormalization.GetNormalizedStart()
							sharedStartType = typeof(void);
						}
					}
				}
				// typeof(void) marks conflicting start types and is turned into null here.
				Type realSharedStartType = sharedStartType == typeof(void) ? null : sharedStartType;
				return valuesCount > 0 ? new Starts(validValues, realSharedStartType) : Starts.Empty;
			}
			#endregion
		}

		#endregion
		#region Interfaces


		/// <summary>
		/// Implemented by DirectConverter: converts a buffer of the source type to the target type
		/// without using a start.
		/// </summary>
		internal interface ISupportDirectConversion
		{
			IBuffer ConvertData(IBuffer buffer);
		}
		/// <summary>
		/// Adds start discovery and start-relative conversion on top of direct conversion;
		/// OffsetConverter implements it.
		/// </summary>
		internal interface ISupportNormalizedConversion<TResult> : ISupportDirectConversion
		{
			object TryGetBufferStart(IBuffer buffer);

			Buffer<TResult> ConvertData(IBuffer buffer, object normalizedStart);
		}
		#endregion
	}
}
