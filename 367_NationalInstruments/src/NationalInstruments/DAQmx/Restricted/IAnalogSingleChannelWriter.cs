using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface IAnalogSingleChannelWriter
    {

        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        //Sync.
        void WriteSingleSample(bool autoStart, double data);
        /// <summary>
        /// A flat array holds the samples for the single channel.
        /// </summary>
        void WriteMultiSample(bool autoStart, double[] data);
        void WriteWaveformDouble(bool autoStart, AnalogWaveform<double> data);

        //Async.
        IAsyncResult BeginWriteSingleSample(bool autoStart, double data, AsyncCallback callback, object state);
        //Multi sample.
        IAsyncResult BeginWriteMultiSample(bool autoStart, double[] data, AsyncCallback callback, object state);
        //Waveform.
        IAsyncResult BeginWriteWaveformDouble(bool autoStart, AnalogWaveform<double> data, AsyncCallback callback, object state);

        //End async.
        void EndWrite(IAsyncResult asyncResult);

        /// <summary>
        /// Redeclared here so the member appears on the interface itself.
        /// </summary>
        string ToString();
    }
}
