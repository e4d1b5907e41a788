using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public interface IAnalogMultiChannelReader
    {

        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// Returns one value per channel in the task.
        /// </summary>
        double[] ReadSingleSample();
        /// <summary>
        /// The result is two-dimensional, with samplesPerChannel samples taken for each channel;
        /// for example, 3 channels and 100 samples give 300 values.
        /// </summary>
        double[,] ReadMultiSample(int samplesPerChannel);
        /// <summary>
        /// Returns one waveform per channel.
        /// </summary>
        AnalogWaveform<double>[] ReadWaveformDouble(int samplesPerChannel);

        /// <summary>
        /// Every Begin call must be paired with its matching End call, passing back the
        /// IAsyncResult it returned.
        /// </summary>
        IAsyncResult BeginReadSingleSample(AsyncCallback callback, object state);
        double[] EndReadSingleSample(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSample(int samplesPerChannel, AsyncCallback callback, object state);
        double[,] EndReadMultiSample(IAsyncResult asyncResult);

        IAsyncResult BeginReadWaveformDouble(int samplesPerChannel, AsyncCallback callback, object state);
        AnalogWaveform<double>[] EndReadWaveformDouble(IAsyncResult asyncResult);

        /// <summary>
        /// Redeclared here so the member appears on the interface itself.
        /// </summary>
        string ToString();
    }
}
