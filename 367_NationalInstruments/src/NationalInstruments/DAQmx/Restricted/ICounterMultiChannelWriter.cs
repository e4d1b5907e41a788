using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface ICounterMultiChannelWriter
    {
        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// One array element per channel; the overloads differ only in how the counter output is
        /// described: ticks, time or frequency.
        /// </summary>
        void WriteSingleSample(bool autoStart, CODataTicks[] data);
        void WriteSingleSample(bool autoStart, CODataTime[] data);
        void WriteSingleSample(bool autoStart, CODataFrequency[] data);

        /// <summary>
        /// Async forms of the three overloads above; all of them complete through EndWrite.
        /// </summary>
        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTicks[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTime[] data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataFrequency[] data, AsyncCallback callback, object state);
        /// <summary>
        /// Accepts the IAsyncResult from any of the three Begin overloads.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);

        string ToString();
    }
}
