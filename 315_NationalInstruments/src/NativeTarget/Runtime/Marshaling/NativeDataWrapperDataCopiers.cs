/*
 * Builds buffer readers and writers that sit between native memory and array-view wrappers, so
 * that arrays and single waveforms travel as one-element-or-more arrays behind an
 * IWriteLockedArrayView or IReadLockedArrayView. On reads, the array already held by the current
 * wrapper is handed to the inner reader for reuse, and the result is either a shallow copy of the
 * existing wrapper or a newly built one. On writes, the view is unwrapped back to its array or
 * single item before the inner writer runs.
 */
using System;
using NationalInstruments.DataValues;

namespace NationalInstruments.NativeTarget.Runtime.Marshaling
{
    internal static class NativeDataWrapperDataCopiers
    {
        internal static BufferToDataCopier CreateReader(NativeMarshal marshaler, NativeDataType nativeType)
        {
            // Only array and measurement-data type codes get wrapping; every other code uses the
            // marshaler's own reader unchanged.
            switch (nativeType.NativeTypeCode)
            {
                case NativeTypeCode.arrayCode:
                {
                    BufferToDataCopier copyToData = ArrayDataCopiers.CreateArrayReader(marshaler, nativeType);
                    return WrapArrayReader(copyToData);
                }
                case NativeTypeCode.measureDataCode:
                {
                    BufferToDataCopier copyToData = MeasurementDataCopiers.CreateMeasurementDataReader(marshaler, nativeType);
                    return WrapWaveformReader(copyToData);
                }
                default:
                    return marshaler.GetReader(nativeType);
            }
        }

        private static unsafe BufferToDataCopier WrapArrayReader(BufferToDataCopier read)
        {
            // The incoming dataUpdateState is not passed on; the inner reader always gets null for
            // it.
            return delegate (void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
            {
                var currentArrayView = currentData as IWriteLockedArrayView;
                Array currentArray = (currentArrayView != null) ? currentArrayView.Value : null;
                object value = read(buffer, ReusableData.Wrap(currentArray), dataUpdateState: null);
                // A reference match means the inner reader filled the existing array in place, so
                // the existing wrapper is reused instead of building a new one.
                if ((currentArray != null) && (currentArray == value))
                {
                    return MarkNativeDataWrapperAsChanged(currentArrayView);
                }

                // If the helper gives back null, the raw value read is returned unwrapped.
                return NativeDataWrapperArrayHelper.Create(value as Array) ?? value;
            };
        }

        private static unsafe BufferToDataCopier WrapWaveformReader(BufferToDataCopier read)
        {
            return delegate (void* buffer, object currentData, NativeDataUpdateState dataUpdateState)
            {
                var currentArrayView = currentData as IWriteLockedArrayView;

                // It should be a singleton since the type is not an array.
                object currentWaveForm = currentArrayView?.UnwrapSingleItem();

                // Read native data to waveform.
                object newWaveForm = read(buffer, ReusableData.Wrap(currentWaveForm), dataUpdateState: null);

                // Not good time to mark changed if datatype is not waveform.
                if (!IsAnalogWaveform(newWaveForm))
                {
                    return newWaveForm;
                }

                // Null from ReuseWaveformWrapper, meaning no earlier waveform existed, falls
                // through to wrapping the new one.
                return ReuseWaveformWrapper(currentArrayView, currentWaveForm, newWaveForm) ??
                       WrapNewWaveform(newWaveForm);
            };
        }

        private static bool IsAnalogWaveform(object data)
        {
            Type type = data?.GetType();
            return type != null && type.IsGenericType && type.GetGenericTypeDefinition() == typeof(AnalogWaveform<>);
        }

        private static NativeDataWrapper ReuseWaveformWrapper(
            IWriteLockedArrayView waveformsView, 
            object waveformToReuse,
            object newWaveform)
        {
            if (waveformToReuse == null)
            {
                return null;
            }

            // When the reader produced a different waveform object, it replaces slot 0 of the
            // existing one-element array.
            if (waveformToReuse != newWaveform)
            {
                waveformsView.Value.SetValue(newWaveform, 0);
            }

            return MarkNativeDataWrapperAsChanged(waveformsView);
        }

        private static NativeDataWrapper WrapNewWaveform(object newWaveform)
        {
            // The array's element type is the waveform's runtime type, for example
            // AnalogWaveform<double>, not object.
            var wfArray = Array.CreateInstance(newWaveform.GetType(), 1);
            wfArray.SetValue(newWaveform, 0);
            return NativeDataWrapperArrayHelper.Create(wfArray);
        }

        private static NativeDataWrapper MarkNativeDataWrapperAsChanged(IWriteLockedArrayView arrayView)
        {
            // Returning a shallow copy of the parent gives the caller a different wrapper
            // reference even though the underlying array was reused.
            return arrayView.Parent.CreateShallowCopy();
        }

        internal static DataToBufferCopier CreateArrayWriter(NativeMarshal marshaler, NativeDataType nativeType)
        {
            DataToBufferCopier write = ArrayDataCopiers.CreateArrayWriter(marshaler, nativeType);
            return WrapArrayWriter(write, view => view?.Value);
        }

        internal static DataToBufferCopier CreateWaveformWriter(NativeMarshal marshaler, NativeDataType nativeType)
        {
            DataToBufferCopier write = MeasurementDataCopiers.CreateMeasurementDataWriter(marshaler, nativeType);
            return WrapArrayWriter(write, view => view?.UnwrapSingleItem());
        }

        private static unsafe DataToBufferCopier WrapArrayWriter(
            DataToBufferCopier write,
            Func<IReadLockedArrayView, object> getValue)
        {
            return delegate (void* buffer, object data)
            {
                // Data that is not an IReadLockedArrayView becomes null through the cast and the
                // null-conditional getters, so the inner writer receives null.
                write(buffer, getValue(data as IReadLockedArrayView));
            };
        }
    }
}
