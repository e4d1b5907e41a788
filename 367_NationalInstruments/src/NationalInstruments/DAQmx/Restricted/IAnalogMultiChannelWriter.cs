using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface IAnalogMultiChannelWriter
    {
        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        //Sync.
        void WriteSingleSample(bool autoStart, double[] data);
        /// <summary>
        /// The two-dimensional array carries samples for every channel in one call.
        /// </summary>
        void WriteMultiSample(bool autoStart, double[,] data);
        void WriteWaveformDouble(bool autoStart, AnalogWaveform<double>[] data);

        //Async.
        IAsyncResult BeginWriteSingleSample(bool autoStart, double[] data, AsyncCallback callback, object state);
        /// <summary>
        /// Each async write, whatever its data shape, is finished by the single EndWrite.
        /// </summary>
        IAsyncResult BeginWriteMultiSample(bool autoStart, double[,] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteWaveformDouble(bool autoStart, AnalogWaveform<double>[] data, AsyncCallback callback, object state);
        /// <summary>
        /// Takes the IAsyncResult returned by any of the Begin write methods above.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);

        string ToString();
    }
}
