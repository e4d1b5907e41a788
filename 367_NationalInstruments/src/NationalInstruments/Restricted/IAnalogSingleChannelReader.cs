/*
 * Declares what a single-channel analog reader implementation must supply. That means blocking
 * reads and Begin/End pairs for multi-sample, power, single-sample and waveform data. Each has a
 * plain form that returns a new result, and most also have a memory-optimized form that takes a
 * caller buffer and a ReallocationPolicy. AnalogSingleChannelReader holds one of these and
 * forwards to it, so a signature change here must be matched there.
 */
namespace NationalInstruments.Restricted
{
    using NationalInstruments.DAQmx;
    using NationalInstruments.DAQmx.Internal;
    using System;

    /// <summary>
    /// SynchronizeCallbacks, which AnalogSingleChannelReader uses through this interface, is not
    /// declared here, so it must come through ISupportSynchronizationContext.
    /// </summary>
    internal interface IAnalogSingleChannelReader : ISupportSynchronizationContext
    {
        /// <summary>
        /// Begin overloads that take data and a policy carry the caller's buffer. The others leave
        /// the result to the implementation.
        /// </summary>
        IAsyncResult BeginReadMultiSample(int numberOfSamples, AsyncCallback callback, object state, double[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSample(int numberOfSamples, AsyncCallback callback, object state);
        IAsyncResult BeginReadMultiSamplePower(int numberOfSamples, AsyncCallback callback, object state, AIPowerMeasurement[] data, ReallocationPolicy policy);
        IAsyncResult BeginReadMultiSamplePower(int numberOfSamples, AsyncCallback callback, object state);
        IAsyncResult BeginReadSingleSample(AsyncCallback callback, object state);
        IAsyncResult BeginReadSingleSamplePower(AsyncCallback callback, object state);
        IAsyncResult BeginReadWaveformGeneric(int numberOfSamples, AsyncCallback callback, object state, AnalogWaveform<double> data, ReallocationPolicy policy);
        /// <summary>
        /// The waveform Begin methods also have a buffer-without-policy form, for both sample count
        /// and duration.
        /// </summary>
        IAsyncResult BeginReadWaveformGeneric(int numberOfSamples, AsyncCallback callback, object state, AnalogWaveform<double> data);
        IAsyncResult BeginReadWaveformGeneric(int numberOfSamples, AsyncCallback callback, object state);
        IAsyncResult BeginReadWaveformGeneric(TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double> data, ReallocationPolicy policy);
        IAsyncResult BeginReadWaveformGeneric(TimeSpan duration, AsyncCallback callback, object state, AnalogWaveform<double> data);
        IAsyncResult BeginReadWaveformGeneric(TimeSpan duration, AsyncCallback callback, object state);
        /// <summary>
        /// The overloads with a ref count report how many samples were read. The plain ones return
        /// only the array.
        /// </summary>
        double[] EndReadMultiSample(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        double[] EndReadMultiSample(IAsyncResult asyncResult);
        AIPowerMeasurement[] EndReadMultiSamplePower(IAsyncResult asyncResult, ref int actualNumberOfSamplesRead);
        AIPowerMeasurement[] EndReadMultiSamplePower(IAsyncResult asyncResult);
        double EndReadSingleSample(IAsyncResult asyncResult);
        AIPowerMeasurement EndReadSingleSamplePower(IAsyncResult asyncResult);
        /// <summary>
        /// One End method serves every waveform Begin overload.
        /// </summary>
        AnalogWaveform<double> EndReadWaveformGeneric(IAsyncResult asyncResult);
        double[] ReadMultiSample(int numberOfSamples);
        /// <summary>
        /// data is ref, so the implementation can give the caller a different array in place of the
        /// one passed.
        /// </summary>
        double[] ReadMultiSample(int numberOfSamples, ref double[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        AIPowerMeasurement[] ReadMultiSamplePower(int numberOfSamples);
        /// <summary>
        /// Power counterpart of the ref-buffer multi-sample read, with the count also returned by
        /// ref.
        /// </summary>
        AIPowerMeasurement[] ReadMultiSamplePower(int numberOfSamples, ref AIPowerMeasurement[] data, ReallocationPolicy policy, ref int actualNumberOfSamplesRead);
        double ReadSingleSample();
        AIPowerMeasurement ReadSingleSamplePower();
        AnalogWaveform<double> ReadWaveformGeneric(int numberOfSamples);
        AnalogWaveform<double> ReadWaveformGeneric(int numberOfSamples, AnalogWaveform<double> data, ReallocationPolicy policy);
        /// <summary>
        /// A buffer-without-policy blocking read exists only for sample counts.
        /// </summary>
        AnalogWaveform<double> ReadWaveformGeneric(int numberOfSamples, AnalogWaveform<double> data);
        AnalogWaveform<double> ReadWaveformGeneric(TimeSpan duration);
        /// <summary>
        /// The blocking duration read with a buffer always takes a policy, which is why
        /// AnalogSingleChannelReader passes ReallocationPolicy.ToGrow itself.
        /// </summary>
        AnalogWaveform<double> ReadWaveformGeneric(TimeSpan duration, AnalogWaveform<double> data, ReallocationPolicy policy);
    }
}
