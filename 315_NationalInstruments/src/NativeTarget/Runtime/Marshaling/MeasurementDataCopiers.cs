/*
 * Converts measurement values (timestamps, analog and complex waveforms, and digital tables and
 * waveforms) between managed objects and a native memory layout, and packs or unpacks that layout
 * to FlatBuffers tables. Factory methods switch on the type's MeasurementDataFlavor and return
 * closures. Each closure is built once, from offsets and sub-copiers that GetWaveformInfo or
 * GetDigitalTableInfo compute from the native type, and is then reused for every value. Writers
 * flatten a waveform into timestamp, delta, Y data and an attribute variant at those offsets, and
 * readers rebuild the waveform with its timing and extended properties. Deltas that a regular
 * interval cannot hold are kept in the "NI.DeltaTimeOverride" extended property, so they survive a
 * read followed by a write.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Google.FlatBuffers;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PackedData;
using NationalInstruments.Restricted;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
	internal static partial class MeasurementDataCopiers
	{
		#region Helper Classes

		/// <summary>
		/// Byte offsets of each waveform field, measured from the start of the waveform's native
		/// struct, plus the sub-copiers for the fields that need one. TCopier is BufferToDataCopier
		/// for readers and DataToBufferCopier for writers, so one layout computation serves both
		/// directions.
		/// </summary>
		private struct WaveformInfo<TCopier>
		{
			public int TimestampOffset
			{
				get;
				set;
			}

			public int DeltaOffset
			{
				get;
				set;
			}

			public int YOffset
			{
				get;
				set;
			}

			public int ErrorOffset
			{
				get;
				set;
			}

			public int AttributesOffset
			{
				get;
				set;
			}

			public TCopier YCopier
			{
				get;
				set;
			}

			public TCopier ErrorCopier
			{
				get;
				set;
			}

			public TCopier AttributesCopier
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Layout for a digital table: the transitions array sits at offset zero and the data array
		/// at DataOffset. Each has its own copier, of the direction given by TCopier.
		/// </summary>
		private struct DigitalTableInfo<TCopier>
		{
			public int TransitionsOffset
			{
				get;
				set;
			}

			public int DataOffset
			{
				get;
				set;
			}

			public TCopier TransitionCopier
			{
				get;
				set;
			}

			public TCopier DataCopier
			{
				get;
				set;
			}
		}

		/// <summary>
		/// Chooses, per element type T, between the analog and complex waveform APIs. This lets the
		/// generic reader create waveforms and reach their backing arrays without branching on T
		/// itself.
		/// </summary>
		private abstract class WaveformHelper<T>
		{
			/// <summary>
			/// Created on first use and then kept. Each closed generic type, one per T, has its own
			/// copy of this field.
			/// </summary>
			private static WaveformHelper<T> _instance;

			private static WaveformHelper<T> Instance
			{
				get
				{
					return _instance ?? (_instance = CreateInstance());
				}
			}

			private static WaveformHelper<T> CreateInstance()
			{
				// Only ComplexSingle and ComplexDouble use the complex waveform services. Every
				// other T, including the ten integer and floating types the factories pass in,
				// goes to Analog.
				return (typeof(T) == typeof(ComplexSingle) || typeof(T) == typeof(ComplexDouble)) ?
					(WaveformHelper<T>)new Complex() :
					new Analog();
			}

			/// <summary>
			/// Creates a waveform with 0 samples and then loads the array into it without raising
			/// its changed event.
			/// </summary>
			internal static ITimedWaveform CreateWaveformFromArray(T[] array)
			{
				return Instance.CreateFromArrayCore(array);
			}

			protected abstract ITimedWaveform CreateFromArrayCore(T[] array);

			/// <summary>
			/// Returns the array behind an existing waveform so the Y reader can refill it. The
			/// result is null when the waveform is null or lacks the matching service, and the
			/// reader then has nothing to reuse.
			/// </summary>
			internal static T[] GetReusableArray(ITimedWaveform waveform)
			{
				return Instance.GetReusableArrayCore(waveform);
			}

			protected abstract T[] GetReusableArrayCore(ITimedWaveform waveform);

			private sealed class Analog : WaveformHelper<T>
			{
				protected override ITimedWaveform CreateFromArrayCore(T[] array)
				{
					var waveform = WaveformHelpers.CreateAnalogWaveform<T>(0);
					GetService(waveform).LoadDataNoChangedEvent(array);
					return waveform;
				}

				protected override T[] GetReusableArrayCore(ITimedWaveform waveform)
				{
					var reusableData = GetService(waveform);
					// Only the ArraySegment's underlying Array is returned, so the caller gets the
					// whole backing array rather than the segment's bounds.
					return (reusableData == null) ? null : reusableData.GetBuffer().Array;
				}

				private IAnalogWaveformService2<T> GetService(ITimedWaveform waveform)
				{
					return (waveform == null) ? null : waveform.GetService<IAnalogWaveformService2<T>>();
				}
			}

			private sealed class Complex : WaveformHelper<T>
			{
				protected override ITimedWaveform CreateFromArrayCore(T[] array)
				{
					var waveform = WaveformHelpers.CreateComplexWaveform<T>(0);
					GetService(waveform).LoadDataNoChangedEvent(array);
					return waveform;
				}

				protected override T[] GetReusableArrayCore(ITimedWaveform waveform)
				{
					var reusableData = GetService(waveform);
					return (reusableData == null) ? null : reusableData.GetBuffer().Array;
				}

				private IComplexWaveformService2<T> GetService(ITimedWaveform waveform)
				{
					return (waveform == null) ? null : waveform.GetService<IComplexWaveformService2<T>>();
				}
			}
		}

		/// <summary>
		/// Turns a base pointer to one waveform's native struct into a pointer to each field by
		/// adding the offsets from WaveformInfo. WaveformInfo is a struct, so the helper holds its
		/// own copy of it.
		/// </summary>
		private unsafe struct BufferHelper<TCopier>
		{
			private void* _buffer;
			private readonly WaveformInfo<TCopier> _info;

			public void* TimestampBuffer
			{
				get
				{
					return (byte*)_buffer + _info.TimestampOffset;
				}
			}

			public void* DeltaBuffer
			{
				get
				{
					return (byte*)_buffer + _info.DeltaOffset;
				}
			}

			public void* YBuffer
			{
				get
				{
					return (byte*)_buffer + _info.YOffset;
				}
			}

			public void* ErrorBuffer
			{
				get
				{
					return (byte*)_buffer + _info.ErrorOffset;
				}
			}

			public void* AttributesBuffer
			{
				get
				{
					return (byte*)_buffer + _info.AttributesOffset;
				}
			}

			public BufferHelper(WaveformInfo<TCopier> info, void* buffer)
			{
				_buffer = buffer;
				_info = info;
			}
		}

		/// <summary>
		/// Packs a waveform's native struct into a FlatBuffers PackedWaveformValue. The public
		/// packer fields are set by GetWaveformInfo during construction, so Pack relies on the
		/// constructor having made that call.
		/// </summary>
		private class WaveformPacker
		{
			private readonly WaveformInfo<BufferToDataCopier> _info;

			public NativeDataPacker TimestampPacker;
			public NativeDataPacker YPacker;
			public NativeDataPacker ErrorPacker;
			public NativeDataPacker AttributesPacker;

			public WaveformPacker(NativeMarshal marshaler, NativeDataType waveformType)
			{
				// Passing this as packer makes GetWaveformInfo fill the packer fields as a side
				// effect. The copiers it also builds come from GetReader.
				_info = GetWaveformInfo(marshaler, waveformType, marshaler.GetReader, packer: this);
			}

			public unsafe PackedDataOffset Pack(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
			{
				var helper = new BufferHelper<BufferToDataCopier>(_info, buffer);
				// FlatBuffers requires nested values to be written before their parent table is
				// started. The timestamp, Y array and attributes are therefore packed first, and
				// their offsets are handed to CreatePackedWaveformValue last.
				var packedT0 = TimestampPacker.Pack(builder, alwaysPackAsTable, helper.TimestampBuffer, null, null);
				// The delta is a plain double in the native struct and a scalar in the packed
				// table, so it is read directly rather than through a packer.
				var dt = *(double*)helper.DeltaBuffer;
				var packedY = YPacker.Pack(builder, alwaysPackAsTable, helper.YBuffer, null, null);
				ErrorPacker.Pack(builder, alwaysPackAsTable, helper.ErrorBuffer, null, null);
				var packedAttributes = AttributesPacker.Pack(builder, alwaysPackAsTable, helper.AttributesBuffer, null, null);
				// The untyped offsets from the child packers are rewrapped in the typed Offset
				// structs that CreatePackedWaveformValue takes.
				return new PackedDataOffset(PackedWaveformValue.CreatePackedWaveformValue(builder, new Offset<PackedTimeStampValue>(packedT0.Value), dt, new Offset<PackedBlittable1DArrayValue>(packedY.Value), new Offset<PackedVariantValue>(packedAttributes.Value)).Value);
			}
		}

		/// <summary>
		/// Reverse of WaveformPacker: writes a PackedWaveformValue's fields into a native waveform
		/// struct at the offsets from GetWaveformInfo. That call, made in the constructor, also
		/// fills the unpacker fields.
		/// </summary>
		private class WaveformUnpacker
		{
			private readonly WaveformInfo<DataToBufferCopier> _info;

			public NativeDataUnpacker TimestampUnpacker;
			public NativeDataUnpacker DeltaUnpacker;
			public NativeDataUnpacker YUnpacker;
			public NativeDataUnpacker ErrorUnpacker;
			public NativeDataUnpacker AttributesUnpacker;

			public WaveformUnpacker(NativeMarshal marshaler, NativeDataType waveformType)
			{
				_info = GetWaveformInfo(marshaler, waveformType, marshaler.GetWriter, unpacker: this);
			}

			public unsafe void Unpack(void* buffer, PackedWaveformValue packedData)
			{
				var helper = new BufferHelper<DataToBufferCopier>(_info, buffer);
				// Each field comes from inside the packed waveform table, so the non-root entry of
				// each field's unpacker is used.
				TimestampUnpacker.UnpackFromNonRootSource(helper.TimestampBuffer, packedData.T0.Value);
				*(double*)helper.DeltaBuffer = packedData.Dt;
				YUnpacker.UnpackFromNonRootSource(helper.YBuffer, packedData.Y);
				AttributesUnpacker.UnpackFromNonRootSource(helper.AttributesBuffer, packedData.Attributes);
			}
		}

		#endregion

		#region Dynamic Copier Creation

		/// <summary>
		/// Computes each field's offset by asking the interop library where the next field may
		/// start after the previous one ends, in struct order: timestamp, delta, Y, errors,
		/// attributes. For example, if the timestamp takes 16 bytes and the alignment call returns
		/// 16, delta starts at 16, and the search for Y starts at 16 plus the delta size. The
		/// timestamp always sits at offset 0. An optional packer or unpacker is filled with
		/// per-field packers or unpackers built from the same element types.
		/// </summary>
		private static WaveformInfo<TCopier> GetWaveformInfo<TCopier>(NativeMarshal marshaler, NativeDataType waveformType, Func<NativeDataType, TCopier> extra, WaveformPacker packer = null, WaveformUnpacker unpacker = null)
		{
			// Element 0 of waveformType is the struct whose five elements are the fields in the
			// order above. The using statements dispose each element type handle once the offsets
			// and sub-copiers have been taken from it.
			using (var waveStruct = waveformType.GetElementType(0))
			using (var t0Type = waveStruct.GetElementType(0))
			using (var deltaType = waveStruct.GetElementType(1))
			using (var yType = waveStruct.GetElementType(2))
			using (var errorsType = waveStruct.GetElementType(3))
			using (var attributesType = waveStruct.GetElementType(4))
			{
				var t0Size = marshaler.InteropLibrary.GetNativeDataSize(t0Type);
				int deltaOffset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(waveStruct, t0Size);
				var deltaSize = marshaler.InteropLibrary.GetNativeDataSize(deltaType);
				int yOffset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(waveStruct, deltaOffset + deltaSize);
				var ySize = marshaler.InteropLibrary.GetNativeDataSize(yType);
				int errorsOffset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(waveStruct, yOffset + ySize);
				var errorsSize = marshaler.InteropLibrary.GetNativeDataSize(errorsType);
				int attributesOffset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(waveStruct, errorsOffset + errorsSize);

				if (packer != null)
				{
					packer.TimestampPacker = marshaler.GetPacker(t0Type);
					packer.YPacker = marshaler.GetPacker(yType);
					packer.ErrorPacker = marshaler.GetPacker(errorsType);
					packer.AttributesPacker = marshaler.GetPacker(attributesType);
				}

				if (unpacker != null)
				{
					unpacker.TimestampUnpacker = marshaler.GetUnpacker(t0Type);
					unpacker.DeltaUnpacker = marshaler.GetUnpacker(deltaType);
					unpacker.YUnpacker = marshaler.GetUnpacker(yType);
					unpacker.ErrorUnpacker = marshaler.GetUnpacker(errorsType);
					unpacker.AttributesUnpacker = marshaler.GetUnpacker(attributesType);
				}

				// Copiers are built only for Y, errors and attributes. The callers read and write
				// the timestamp and delta fields inline.
				return new WaveformInfo<TCopier>
				{
					TimestampOffset = 0,
					DeltaOffset = deltaOffset,
					YOffset = yOffset,
					ErrorOffset = errorsOffset,
					AttributesOffset = attributesOffset,

					YCopier = extra(yType),
					ErrorCopier = extra(errorsType),
					AttributesCopier = extra(attributesType)
				};
			}
		}

		/// <summary>
		/// Same offset scheme for a digital table's two fields: transitions at offset 0, then data
		/// at the first aligned offset after the transitions' native size.
		/// </summary>
		private static DigitalTableInfo<TCopier> GetDigitalTableInfo<TCopier>(NativeMarshal marshaler, NativeDataType digitalTableType, Func<NativeDataType, TCopier> extra)
		{
			using (var digitalStruct = digitalTableType.GetElementType(0))
			using (var transitionsType = digitalStruct.GetElementType(0))
			using (var dataType = digitalStruct.GetElementType(1))
			{
				var transitionsSize = marshaler.InteropLibrary.GetNativeDataSize(transitionsType);
				int dataOffset = (int)marshaler.InteropLibrary.GetNativeDataSpaceAlignmentOffset(digitalStruct, transitionsSize);

				return new DigitalTableInfo<TCopier>
				{
					TransitionsOffset = 0,
					DataOffset = dataOffset,

					TransitionCopier = extra(transitionsType),
					DataCopier = extra(dataType)
				};
			}
		}
		#endregion

		#region Reader Creation

		/// <summary>
		/// Returns a reader closure for the flavor. Both complex flavors go through
		/// CreateAnalogWaveformReader, which picks the complex waveform APIs through
		/// WaveformHelper. Any flavor not listed throws NativeMarshalException.
		/// </summary>
		public static unsafe BufferToDataCopier CreateMeasurementDataReader(NativeMarshal marshaler, NativeDataType type)
		{
			switch (type.MeasurementDataFlavor)
			{
				case NativeDataLibrary.MeasurementDataFlavor.Timestamp:
					// Timestamps need no layout info, so this closure captures neither the
					// marshaler nor the type and reads the 16-byte field directly.
					return (void* buffer, object oldData, NativeDataUpdateState dataUpdateState) =>
					{
						return ReadTimestamp(buffer, oldData, dataUpdateState);
					};

				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat32Waveform:
					return CreateAnalogWaveformReader<float>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat64Waveform:
					return CreateAnalogWaveformReader<double>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt8Waveform:
					return CreateAnalogWaveformReader<sbyte>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt16Waveform:
					return CreateAnalogWaveformReader<short>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt32Waveform:
					return CreateAnalogWaveformReader<int>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt64Waveform:
					return CreateAnalogWaveformReader<long>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt8Waveform:
					return CreateAnalogWaveformReader<byte>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt16Waveform:
					return CreateAnalogWaveformReader<ushort>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt32Waveform:
					return CreateAnalogWaveformReader<uint>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt64Waveform:
					return CreateAnalogWaveformReader<ulong>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex64Waveform:
					return CreateAnalogWaveformReader<ComplexSingle>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex128Waveform:
					return CreateAnalogWaveformReader<ComplexDouble>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.DigitalTable:
					return CreateDigitalTableReader(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.DigitalWaveform:
					return CreateDigitalWaveformReader(marshaler, type);
			}
			throw new NativeMarshalException(
				string.Format(
					CultureInfo.InvariantCulture,
					"Cannot marshal measurement type <{0}>.",
					type.MeasurementDataFlavor));
		}

		/// <summary>
		/// Gives the managed type that the reader for the same flavor produces. Both digital
		/// flavors map to DigitalWaveform because both digital readers return one. Unknown flavors
		/// throw, as in the factories.
		/// </summary>
		public static Type GetMeasurementDataManagedType(NativeDataType type)
		{
			switch (type.MeasurementDataFlavor)
			{
				case NativeDataLibrary.MeasurementDataFlavor.Timestamp:
					return typeof(PrecisionDateTime);

				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat32Waveform:
					return typeof(AnalogWaveform<float>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat64Waveform:
					return typeof(AnalogWaveform<double>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt8Waveform:
					return typeof(AnalogWaveform<sbyte>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt16Waveform:
					return typeof(AnalogWaveform<short>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt32Waveform:
					return typeof(AnalogWaveform<int>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt64Waveform:
					return typeof(AnalogWaveform<long>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt8Waveform:
					return typeof(AnalogWaveform<byte>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt16Waveform:
					return typeof(AnalogWaveform<ushort>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt32Waveform:
					return typeof(AnalogWaveform<uint>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt64Waveform:
					return typeof(AnalogWaveform<ulong>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex64Waveform:
					return typeof(ComplexWaveform<ComplexSingle>);

				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex128Waveform:
					return typeof(ComplexWaveform<ComplexDouble>);

				case NativeDataLibrary.MeasurementDataFlavor.DigitalTable:
				case NativeDataLibrary.MeasurementDataFlavor.DigitalWaveform:
					return typeof(DigitalWaveform);
			}
			throw new NativeMarshalException(
				string.Format(
					CultureInfo.InvariantCulture,
					"Cannot marshal measurement type <{0}>.",
					type.MeasurementDataFlavor));
		}

		/// <summary>
		/// Writer counterpart of CreateMeasurementDataReader. It covers the same flavors and throws
		/// the same exception for any flavor it does not list.
		/// </summary>
		public static unsafe DataToBufferCopier CreateMeasurementDataWriter(NativeMarshal marshaler, NativeDataType type)
		{
			switch (type.MeasurementDataFlavor)
			{
				case NativeDataLibrary.MeasurementDataFlavor.Timestamp:
					return (void* buffer, object data) =>
					{
						WriteTimestamp(buffer, data);
					};

				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat32Waveform:
					return GetAnalogWaveformWriter<float>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat64Waveform:
					return GetAnalogWaveformWriter<double>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt8Waveform:
					return GetAnalogWaveformWriter<sbyte>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt16Waveform:
					return GetAnalogWaveformWriter<short>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt32Waveform:
					return GetAnalogWaveformWriter<int>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformInt64Waveform:
					return GetAnalogWaveformWriter<long>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt8Waveform:
					return GetAnalogWaveformWriter<byte>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt16Waveform:
					return GetAnalogWaveformWriter<ushort>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt32Waveform:
					return GetAnalogWaveformWriter<uint>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt64Waveform:
					return GetAnalogWaveformWriter<ulong>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex64Waveform:
					return GetAnalogWaveformWriter<ComplexSingle>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex128Waveform:
					return GetAnalogWaveformWriter<ComplexDouble>(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.DigitalTable:
					return GetDigitalTableWriter(marshaler, type);

				case NativeDataLibrary.MeasurementDataFlavor.DigitalWaveform:
					return GetDigitalWaveformWriter(marshaler, type);
			}
			throw new NativeMarshalException(
				string.Format(
					CultureInfo.InvariantCulture,
					"Cannot marshal measurement type <{0}>.",
					type.MeasurementDataFlavor));
		}

		/// <summary>
		/// Decodes the fractions-then-seconds layout into a PrecisionDateTime of Utc kind.
		/// </summary>
		internal static unsafe object ReadTimestamp(void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
		{
			ulong fractionalSeconds;
			long seconds;
			ReadTimestampFields(buffer, out seconds, out fractionalSeconds);
			try
			{
				return PrecisionDateTime.FromLabViewTime(seconds, fractionalSeconds, DateTimeKind.Utc);
			}
			catch (ArgumentOutOfRangeException)
			{
				// Seconds that PrecisionDateTime cannot represent are clamped. A positive count
				// gives MaxValue, and zero or a negative count gives MinValue.
				return (seconds > 0) ? PrecisionDateTime.MaxValue : PrecisionDateTime.MinValue;
			}
		}

		private static unsafe void MarshalTimestampFields(void* buffer, long seconds, ulong fractionalSeconds)
		{
			// The layout that ReadTimestampFields reads: the fractions in the first 8 bytes, the seconds in the next 8.
			*(ulong*)buffer = fractionalSeconds;
			*(long*)((byte*)buffer + 8) = seconds;
		}

		/// <summary>
		/// Reads the layout that MarshalTimestampFields writes. The fractions are read as a long
		/// and converted to ulong.
		/// </summary>
		private static unsafe void ReadTimestampFields(void* buffer, out long seconds, out ulong fractionalSeconds)
		{
			fractionalSeconds = (ulong)(*(long*)buffer);
			seconds = *(long*)((byte*)buffer + 8);
		}

		internal static unsafe void WriteTimestamp(void* buffer, object data)
		{
			// The cast fails for anything but a boxed PrecisionDateTime, null included. The value
			// is converted to UTC before it is split into seconds and fractions, which matches the
			// Utc kind that ReadTimestamp assumes.
			var timestamp = ((PrecisionDateTime)data).ToUniversalTime();
			long labViewSeconds;
			ulong fractions;
			timestamp.ToLabViewTime(out labViewSeconds, out fractions);
			MarshalTimestampFields(buffer, labViewSeconds, fractions);
		}

		#endregion

		#region Writer Creation

		/// <summary>
		/// Builds the layout once and returns a closure that flattens one waveform per call. A null
		/// value writes a default timestamp, a delta of 1.0, an empty ArraySegment and a void
		/// variant, so the timestamp, delta, Y and attributes fields are written even then.
		/// </summary>
		private static unsafe DataToBufferCopier GetAnalogWaveformWriter<T>(NativeMarshal marshaler, NativeDataType waveformType)
		{
			var info = GetWaveformInfo(marshaler, waveformType, marshaler.GetWriter);
			var isComplexWaveform = (typeof(T) == typeof(ComplexSingle) || typeof(T) == typeof(ComplexDouble));
			return (void* nativeData, object data) =>
			{
				var precisionTimestamp = new PrecisionDateTime();
				double dt = 1.0;
				var variant = new NIVariant(null, SolvaNia.Void);
				var buffer = new ArraySegment<T>();
				if (data != null)
				{
					if (isComplexWaveform)
					{
						// Accepts either the waveform itself or a one-element array of it, through
						// UnwrapSingleWaveform.
						var waveform = UnwrapSingleWaveform<ComplexWaveform<T>>(data);
						GetWaveformAttributeData(variant, waveform.PrecisionTiming, waveform.ExtendedProperties, ref precisionTimestamp, ref dt);
						buffer = waveform.GetService<IComplexWaveformService2<T>>().GetBuffer();
					}
					else
					{
						var waveform = UnwrapSingleWaveform<AnalogWaveform<T>>(data);
						GetWaveformAttributeData(variant, waveform.PrecisionTiming, waveform.ExtendedProperties, ref precisionTimestamp, ref dt);
						buffer = waveform.GetService<IAnalogWaveformService2<T>>().GetBuffer();
					}
				}
				// Fields are written at the offsets from GetWaveformInfo. The timestamp uses the
				// same encoding as the Timestamp flavor's writer.
				WriteTimestamp((byte*)nativeData + info.TimestampOffset, precisionTimestamp);
				*(double*)((byte*)nativeData + info.DeltaOffset) = dt;
				info.YCopier((byte*)nativeData + info.YOffset, buffer);
				info.AttributesCopier((byte*)nativeData + info.AttributesOffset, variant);
			};
		}

		/// <summary>
		/// A one-element TWaveform array yields its element. Anything else, including an array of
		/// another length, is cast to TWaveform directly, and that cast throws when the types do
		/// not fit.
		/// </summary>
		private static TWaveform UnwrapSingleWaveform<TWaveform>(object data) where TWaveform : IWaveform
		{
			var array = data as TWaveform[];
			return (array == null || array.Length != 1) ? (TWaveform)data : array[0];
		}

		/// <summary>
		/// Fills the timestamp and delta from the waveform's timing and copies every extended
		/// property except "NI.DeltaTimeOverride" into the attribute variant. The timestamp is left
		/// unchanged when the timing has none.
		/// </summary>
		private static void GetWaveformAttributeData(NIVariant variant, PrecisionWaveformTiming precisionTiming, ExtendedPropertyDictionary extendedProperties, ref PrecisionDateTime timestamp, ref double delta)
		{
			if (precisionTiming.HasTimeStamp)
			{
				timestamp = precisionTiming.StartTime;
			}
			// An override, which SetWaveformTiming sets for zero, infinite or NaN deltas, takes
			// precedence over the sample interval, so such a delta is written back unchanged. It
			// also keeps the irregular timing that SetWaveformTiming creates for infinite or NaN
			// deltas from reaching the throw below.
			if (extendedProperties.Contains("NI.DeltaTimeOverride"))
			{
				// The cast unboxes, so the property must hold a double.
				delta = (double)extendedProperties["NI.DeltaTimeOverride"];
			}
			else
			{
				switch (precisionTiming.SampleIntervalMode)
				{
					case WaveformSampleIntervalMode.Regular:
						delta = precisionTiming.SampleInterval.TotalSeconds;
						break;
					case WaveformSampleIntervalMode.None:
					case WaveformSampleIntervalMode.Irregular:
						// Without an override, a waveform with no interval or an irregular one
						// cannot be written, and the whole write fails. For example, a waveform
						// whose SampleIntervalMode is Irregular and that has no override throws
						// here.
						throw new NotSupportedException();
				}
			}

			foreach (string key in extendedProperties.Keys)
			{
				if (key != "NI.DeltaTimeOverride")
				{
					var extendedProperty = extendedProperties[key];
					// Each property is wrapped in an NIVariant typed by
					// GetValriTorForExtendedPropertyValue. That method rejects null values, so a
					// property holding null fails the write.
					variant.AddAttribute(key, new NIVariant(extendedProperty, extendedProperty.GetValriTorForExtendedPropertyValue()));
				}
			}
		}

		/// <summary>
		/// Converts the waveform's data to a byte matrix of the same shape. It then passes that
		/// matrix and the optional transitions array to the two sub-copiers at their offsets.
		/// </summary>
		private static unsafe DataToBufferCopier GetDigitalTableWriter(NativeMarshal marshaler, NativeDataType waveformType)
		{
			var info = GetDigitalTableInfo(marshaler, waveformType, marshaler.GetWriter);
			return (void* nativeData, object data1) =>
			{
				// These arrays are local to each call. A null input writes null values rather
				// than those of an earlier call.
				uint[] transitions = null;
				byte[,] data = null;
				if (data1 != null)
				{
					var digitalWaveform = (DigitalWaveform)data1;
					var copiedData = digitalWaveform.GetService<IDigitalWaveformService>().GetData();
					data = new byte[copiedData.GetLength(0), copiedData.GetLength(1)];
					for (var i = 0; i < copiedData.GetLength(0); i++)
					{
						for (var j = 0; j < copiedData.GetLength(1); j++)
						{
							// Each state is narrowed to a byte. The digital table reader converts
							// it back with the matching cast.
							data[i, j] = (byte)copiedData[i, j];
						}
					}
					// This cast throws if the transitions property is not a uint array. A waveform
					// without that property writes null transitions.
					transitions = digitalWaveform.ExtendedProperties.Contains("NI.TransitionsToCompressData") ? (uint[])digitalWaveform.ExtendedProperties["NI.TransitionsToCompressData"] : null;
				}

				info.TransitionCopier((byte*)nativeData + info.TransitionsOffset, transitions);
				info.DataCopier((byte*)nativeData + info.DataOffset, data);
			};
		}

		/// <summary>
		/// Follows the analog writer's flow with two differences. The Y copier receives the
		/// DigitalWaveform itself, or null. A waveform with neither an override nor a regular
		/// interval keeps the default delta of 1.0 instead of throwing.
		/// </summary>
		private static unsafe DataToBufferCopier GetDigitalWaveformWriter(NativeMarshal marshaler, NativeDataType waveformType)
		{
			var info = GetWaveformInfo(marshaler, waveformType, marshaler.GetWriter);
			return (void* nativeData, object data) =>
			{
				var precisionTimestamp = new PrecisionDateTime();
				double dt = 1.0;
				var variant = new NIVariant(null, SolvaNia.Void);
				DigitalWaveform digitalWaveform = null;
				if (data != null)
				{
					digitalWaveform = (DigitalWaveform)data;
					if (digitalWaveform.PrecisionTiming.HasTimeStamp)
					{
						precisionTimestamp = digitalWaveform.PrecisionTiming.StartTime;
					}

					if (digitalWaveform.ExtendedProperties.Contains("NI.DeltaTimeOverride"))
					{
						dt = (double)digitalWaveform.ExtendedProperties["NI.DeltaTimeOverride"];
					}
					else if (digitalWaveform.PrecisionTiming.SampleIntervalMode == WaveformSampleIntervalMode.Regular)
					{
						dt = digitalWaveform.PrecisionTiming.SampleInterval.TotalSeconds;
					}
					foreach (string key in digitalWaveform.ExtendedProperties.Keys)
					{
						// Both reserved keys are left out of the attributes. The override travels
						// in the delta field, and the transitions key is the one the digital table
						// writer reads.
						if (!key.Equals("NI.DeltaTimeOverride") && !key.Equals("NI.TransitionsToCompressData"))
						{
							variant.AddAttribute(key, new NIVariant((object)digitalWaveform.ExtendedProperties[key], digitalWaveform.ExtendedProperties[key].GetValriTorForExtendedPropertyValue()));
						}
					}
				}
				WriteTimestamp((byte*)nativeData + info.TimestampOffset, precisionTimestamp);
				*(double*)((byte*)nativeData + info.DeltaOffset) = dt;
				info.YCopier((byte*)nativeData + info.YOffset, digitalWaveform);
				info.AttributesCopier((byte*)nativeData + info.AttributesOffset, variant);
			};
		}
		#endregion

		#region Reader Creation
		/// <summary>
		/// The reader closure reuses the previous value when it can. The old waveform's backing
		/// array is handed to the Y copier. If the copier returns that same array instance, the old
		/// waveform object is updated in place; otherwise a new waveform is built around the
		/// returned array. Timing and attributes are then applied to whichever waveform results.
		/// </summary>
		internal static unsafe BufferToDataCopier CreateAnalogWaveformReader<T>(NativeMarshal marshaler, NativeDataType waveformType)
		{
			var info = GetWaveformInfo(marshaler, waveformType, marshaler.GetReader);
			return (void* buffer, object oldData, NativeDataUpdateState dataUpdateState) =>
			{
				var oldDataWaveform = ReusableData.UnwrapTo<ITimedWaveform>(oldData);
				// A null old waveform, or one without the matching service, gives a null array, so
				// the copier has nothing to reuse.
				var oldArray = WaveformHelper<T>.GetReusableArray(oldDataWaveform);
				var newArray = GetNewArray(info, oldArray, buffer);
				// This compares references. With no old array, the copier's result or the empty
				// fallback never equals null, so the first read always creates a fresh waveform.
				var newDataWaveform = (oldArray == newArray) ? oldDataWaveform : WaveformHelper<T>.CreateWaveformFromArray(newArray);
				var timestamp = (PrecisionDateTime)ReadTimestamp((byte*)buffer + info.TimestampOffset, null, null);
				var delta = *(double*)((byte*)buffer + info.DeltaOffset);
				SetWaveformTiming(newDataWaveform, timestamp, delta);
				var newAttributes = (NIVariant)info.AttributesCopier((byte*)buffer + info.AttributesOffset, null, null);
				// Attributes are merged into the existing extended properties. On a reused
				// waveform, keys absent from the new variant keep their old values.
				SetWaveformAttributeData(newDataWaveform, newAttributes);
				return newDataWaveform;
			};
		}

		/// <summary>
		/// The Y copier gets the old array wrapped for reuse. A null result becomes an empty array,
		/// so the waveform never holds null data.
		/// </summary>
		private static unsafe T[] GetNewArray<T>(WaveformInfo<BufferToDataCopier> info, T[] oldArray, void* buffer)
		{
			var yBuffer = (byte*)buffer + info.YOffset;
			return (T[])info.YCopier(yBuffer, ReusableData.Wrap(oldArray), null) ?? new T[0];
		}

		/// <summary>
		/// Maps the native delta to waveform timing. A finite nonzero delta, say 0.001, gives a
		/// regular 1 ms interval and removes any override left from an earlier read. Zero, infinity
		/// and NaN are kept in "NI.DeltaTimeOverride" so the writers can restore them.
		/// </summary>
		private static void SetWaveformTiming(ITimedWaveform waveform, PrecisionDateTime timestamp, double delta)
		{
			if (double.IsInfinity(delta) || double.IsNaN(delta))
			{
				waveform.ExtendedProperties["NI.DeltaTimeOverride"] = delta;
				if (waveform is DigitalWaveform)
				{
					// Digital waveforms get a regular interval of zero from the start time instead
					// of irregular timestamps.
					waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(PrecisionTimeSpan.Zero, timestamp);
				}
				else
				{
					// One timestamp per sample, all equal to the start time. The count comes from
					// SampleCount, so the samples must already be loaded before this call, and
					// both waveform readers load them first.
					var timestamps = new PrecisionDateTime[waveform.SampleCount];
					for (int i = 0; i < timestamps.Length; i++)
					{
						timestamps[i] = timestamp;
					}
					waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithIrregularInterval(timestamps);
				}
			}
			else if (delta == 0.0)
			{
				// Zero is not a valid interval, so handle it gracefully.
				waveform.ExtendedProperties["NI.DeltaTimeOverride"] = delta;
				// The timing gets a one-second interval, while the override property holds the
				// zero that was read.
				waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(1.0), timestamp);
			}
			else
			{
				waveform.PrecisionTiming = PrecisionWaveformTiming.CreateWithRegularInterval(new PrecisionTimeSpan(delta), timestamp);
				waveform.ExtendedProperties.Remove("NI.DeltaTimeOverride");
			}
		}

		/// <summary>
		/// Copies each variant attribute into the extended properties. Values whose type is basic,
		/// or an array of a basic type, are stored as their raw data; anything else is stored as
		/// the NIVariant itself. This mirrors the wrapping done in GetWaveformAttributeData.
		/// </summary>
		private static void SetWaveformAttributeData(ITimedWaveform waveform, NIVariant variant)
		{
			var extendedProperties = waveform.ExtendedProperties;
			foreach (var pair in variant.VariantAttributes)
			{
				if (pair.Value.InnerType.IsValriTorBasicDotNetType())
				{
					extendedProperties[pair.Name] = pair.Value.Data;
				}
				else
				{
					extendedProperties[pair.Name] = pair.Value;
				}
			}
		}

		/// <summary>
		/// Builds a DigitalWaveform from a digital table. Null arrays from the copiers become empty
		/// ones, each byte becomes a DigitalState, and the timing is set to Empty. Transitions are
		/// kept in "NI.TransitionsToCompressData" only when there is at least one, so an empty
		/// transitions array that is read in is written back as null.
		/// </summary>
		internal static unsafe BufferToDataCopier CreateDigitalTableReader(NativeMarshal marshaler, NativeDataType waveformType)
		{
			var info = GetDigitalTableInfo(marshaler, waveformType, marshaler.GetReader);
			return (void* buffer, object oldData, NativeDataUpdateState dataUpdateState) =>
			{
				DigitalWaveform newDataWaveform = null;
				var transitions = ((uint[])info.TransitionCopier((byte*)buffer + info.TransitionsOffset, null, null)) ?? new uint[0];
				var lvData = ((byte[,])info.DataCopier((byte*)buffer + info.DataOffset, null, null)) ?? new byte[0, 0];
				var data = new DigitalState[lvData.GetLength(0), lvData.GetLength(1)];
				for (var i = 0; i < lvData.GetLength(0); i++)
				{
					for (var j = 0; j < lvData.GetLength(1); j++)
					{
						data[i, j] = (DigitalState)lvData[i, j];
					}
				}
				// The waveform is sized from the converted matrix's two dimensions before LoadData
				// fills it.
				newDataWaveform = WaveformHelpers.CreateDigitalWaveform(data.GetLength(0), data.GetLength(1));
				var digitalWaveformService = newDataWaveform.GetService<IDigitalWaveformService>();
				digitalWaveformService.LoadData(data);
				digitalWaveformService.SetTimingNoChangedEvent(PrecisionWaveformTiming.Empty);
				if (transitions.Length > 0)
				{
					newDataWaveform.ExtendedProperties["NI.TransitionsToCompressData"] = transitions;
				}
				return newDataWaveform;
			};
		}

		/// <summary>
		/// The Y copier builds the DigitalWaveform itself. Timing and attributes are then applied
		/// as in the analog reader, after the samples exist.
		/// </summary>
		internal static unsafe BufferToDataCopier CreateDigitalWaveformReader(NativeMarshal marshaler, NativeDataType waveformType)
		{
			var info = GetWaveformInfo(marshaler, waveformType, marshaler.GetReader);
			return (void* buffer, object oldData, NativeDataUpdateState dataUpdateState) =>
			{
				var newDataWaveform = (DigitalWaveform)info.YCopier((byte*)buffer + info.YOffset, null, null);
				var timestamp = (PrecisionDateTime)ReadTimestamp((byte*)buffer + info.TimestampOffset, null, null);
				var delta = *(double*)((byte*)buffer + info.DeltaOffset);
				SetWaveformTiming(newDataWaveform, timestamp, delta);
				var newAttributes = (NIVariant)info.AttributesCopier((byte*)buffer + info.AttributesOffset, null, null);
				SetWaveformAttributeData(newDataWaveform, newAttributes);
				return newDataWaveform;
			};
		}

		/// <summary>
		/// Basic .NET types that map one-to-one onto a ValriTor.
		/// GetValriTorForExtendedPropertyValue looks up a value's type here, and
		/// IsValriTorBasicDotNetType scans the map's values.
		/// </summary>
		private static readonly Dictionary<Type, ValriTor> _basicDotNetTypeToValriTorMap = new Dictionary<Type, ValriTor>()
		{
			{ typeof(sbyte), SolvaNia.Int8 },
			{ typeof(short), SolvaNia.Int16 },
			{ typeof(int), SolvaNia.Int32 },
			{ typeof(long), SolvaNia.Int64 },
			{ typeof(byte), SolvaNia.UInt8 },
			{ typeof(ushort), SolvaNia.UInt16 },
			{ typeof(uint), SolvaNia.UInt32 },
			{ typeof(ulong), SolvaNia.UInt64 },
			{ typeof(float), SolvaNia.Single },
			{ typeof(double), SolvaNia.Double },
			{ typeof(string), SolvaNia.String },
			{ typeof(bool), SolvaNia.Boolean }
		};

		/// <summary>
		/// Returns true when the type, ignoring modifiers, equals one of the twelve mapped
		/// ValriTors or is an array of any rank of one of them. The scan is linear over the
		/// entries.
		/// </summary>
		private static bool IsValriTorBasicDotNetType(this ValriTor type)
		{
			foreach (var basicValriTor in _basicDotNetTypeToValriTorMap.Values)
			{
				if (type.EqualsWithoutModifiers(basicValriTor) || type.IsArrayOfTypeAnyDimensions((comparisonType) => { return comparisonType.EqualsWithoutModifiers(basicValriTor); }))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gives the ValriTor used to wrap a property value. Arrays of basic types keep their rank,
		/// for example a double[,] becomes a 2-D Double array. Anything else becomes Variant. A
		/// null value is rejected.
		/// </summary>
		private static ValriTor GetValriTorForExtendedPropertyValue(this object extendedPropertiesValue)
		{
			Verifier.VerifyArgumentIsNotNull(extendedPropertiesValue, "extendedPropertiesValue");
			var type = extendedPropertiesValue.GetType();
			// For an array, only the element type is looked up. A jagged array such as double[][]
			// has element type double[], which is not in the map, so it falls through to Variant,
			// as does an array of any other unmapped element type.
			if (type.IsArray && type.HasElementType)
			{
				var elementType = type.GetElementType();
				if (_basicDotNetTypeToValriTorMap.ContainsKey(elementType))
				{
					return _basicDotNetTypeToValriTorMap[elementType].MakeArray(type.GetArrayRank());
				}
			}
			else if (_basicDotNetTypeToValriTorMap.ContainsKey(type))
			{
				return _basicDotNetTypeToValriTorMap[type];
			}
			return SolvaNia.Variant;
		}
		#endregion

		#region Packer creation
		/// <summary>
		/// Only timestamps and the twelve uniform waveform flavors get packers. Both digital
		/// flavors and any other flavor return null.
		/// </summary>
		internal static unsafe NativeDataPacker CreatePacker(NativeMarshal marshaler, NativeDataType type)
		{
			switch (type.MeasurementDataFlavor)
			{
				case NativeDataLibrary.MeasurementDataFlavor.Timestamp:
					return new NativeDataPacker(true, PackTimestampForPacker);
				case NativeDataLibrary.MeasurementDataFlavor.UniformInt16Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat64Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat32Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt8Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt16Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt32Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformInt8Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformInt32Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex64Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex128Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformInt64Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt64Waveform:
					return CreateAnalogWaveformPacker(marshaler, type);
				case NativeDataLibrary.MeasurementDataFlavor.DigitalTable:
					return null;
				case NativeDataLibrary.MeasurementDataFlavor.DigitalWaveform:
					return null;
				default:
					return null;
			}
		}

		/// <summary>
		/// Adapts PackTimestamp to the packer delegate shape by converting the typed offset to a
		/// PackedDataOffset.
		/// </summary>
		private static unsafe PackedDataOffset PackTimestampForPacker(FlatBufferBuilder builder, bool alwaysPackAsTable, void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
		{
			var offset = PackTimestamp(builder, buffer);
			return new PackedDataOffset(offset.Value);
		}

		/// <summary>
		/// Reads the seconds and fractions from the native layout and writes them as a
		/// PackedTimeStampValue table.
		/// </summary>
		private static unsafe Offset<PackedTimeStampValue> PackTimestamp(FlatBufferBuilder builder, void* buffer)
		{
			ulong fractionalSeconds;
			long seconds;
			ReadTimestampFields(buffer, out seconds, out fractionalSeconds);
			return PackedTimeStampValue.CreatePackedTimeStampValue(builder, seconds, fractionalSeconds);
		}

		/// <summary>
		/// The packer closes over a WaveformPacker whose layout and sub-packers were fixed when it
		/// was created.
		/// </summary>
		private unsafe static NativeDataPacker CreateAnalogWaveformPacker(NativeMarshal marshaler, NativeDataType waveformType)
		{
			var packer = new WaveformPacker(marshaler, waveformType);
			return new NativeDataPacker(true, packer.Pack);
		}
		#endregion

		#region Unpacker Creation
		/// <summary>
		/// Covers the same flavors as CreatePacker and returns null for anything else. Each
		/// unpacker has two entries: one for a standalone packed value and one for a field of a
		/// packed cluster.
		/// </summary>
		internal static unsafe NativeDataUnpacker CreateUnpacker(NativeMarshal marshaler, NativeDataType type)
		{
			switch (type.MeasurementDataFlavor)
			{
				case NativeDataLibrary.MeasurementDataFlavor.Timestamp:
					return new NativeDataUnpacker(UnpackTimestamp, UnpackTimestampFromCluster);
				case NativeDataLibrary.MeasurementDataFlavor.UniformInt16Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat64Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformFloat32Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt8Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt16Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt32Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformInt8Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformInt32Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex64Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformComplex128Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformInt64Waveform:
				case NativeDataLibrary.MeasurementDataFlavor.UniformUInt64Waveform:
					return CreateAnalogWaveformUnpacker(marshaler, type);
				default:
					return null;
			}
		}

		/// <summary>
		/// Both timestamp entries write the same native layout. They differ only in where the
		/// PackedTimeStampValue is taken from.
		/// </summary>
		private static unsafe void UnpackTimestamp(void* buffer, IUnpackingSource packedData)
		{
			var packedTimestamp = packedData.Value<PackedTimeStampValue>().Value;
			MarshalTimestampFields(buffer, packedTimestamp.Seconds, packedTimestamp.Fractions);
		}

		private static unsafe void UnpackTimestampFromCluster(void* buffer, PackedClusterValue packedCluster, int fieldIndex)
		{
			var packedTimestamp = packedCluster.GetClusterElement<PackedTimeStampValue>(fieldIndex).Value;
			MarshalTimestampFields(buffer, packedTimestamp.Seconds, packedTimestamp.Fractions);
		}

		/// <summary>
		/// Both delegates share one WaveformUnpacker, so the layout and field unpackers are
		/// computed once per waveform type.
		/// </summary>
		private unsafe static NativeDataUnpacker CreateAnalogWaveformUnpacker(NativeMarshal marshaler, NativeDataType waveformType)
		{
			var unpacker = new WaveformUnpacker(marshaler, waveformType);
			UnpackProcedure unpack = (buffer, packedData) =>
			{
				var packedValue = packedData.Value<PackedWaveformValue>().Value;
				unpacker.Unpack(buffer, packedValue);
			};
			UnpackFromClusterProcedure unpackFromCluster = (buffer, packedData, fieldIndex) =>
			{
				var packedValue = packedData.GetClusterElement<PackedWaveformValue>(fieldIndex).Value;
				unpacker.Unpack(buffer, packedValue);
			};
			return new NativeDataUnpacker(unpack, unpackFromCluster);
		}
		#endregion
	}
}
