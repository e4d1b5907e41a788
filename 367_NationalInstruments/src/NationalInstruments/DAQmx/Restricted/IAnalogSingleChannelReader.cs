using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface IAnalogSingleChannelReader
    {

        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// Returns a single scalar because the reader covers one channel only.
        /// </summary>
        double ReadSingleSample();
        /// <summary>
        /// Returns a flat array of numberOfSamples values for the one channel.
        /// </summary>
        double[] ReadMultiSample(int numberOfSamples);
        AnalogWaveform<double> ReadWaveformDouble(int numberOfSamples);

        IAsyncResult BeginReadSingleSample(AsyncCallback callback, object state);
        double EndReadSingleSample(IAsyncResult asyncResult);

        //Multi sample reading.
        IAsyncResult BeginReadMultiSample(int numberOfSamples, AsyncCallback callback, object state);
        /// <summary>
        /// Must be given the IAsyncResult from BeginReadMultiSample, not one from another Begin
        /// method.
        /// </summary>
        double[] EndReadMultiSample(IAsyncResult asyncResult);

        //Waveform reading.
        IAsyncResult BeginReadWaveformDouble(int numberOfSamples, AsyncCallback callback, object state);
        /// <summary>
        /// Pairs only with BeginReadWaveformDouble.
        /// </summary>
        AnalogWaveform<double> EndReadWaveformDouble(IAsyncResult asyncResult);

        string ToString();
    }
}
