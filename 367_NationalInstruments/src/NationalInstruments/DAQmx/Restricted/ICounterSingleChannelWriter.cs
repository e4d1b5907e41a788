using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface ICounterSingleChannelWriter
    {
        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        /// <summary>
        /// The overloads differ only in how the counter output is described: ticks, time or
        /// frequency.
        /// </summary>
        void WriteSingleSample(bool autoStart, CODataTicks data);
        void WriteSingleSample(bool autoStart, CODataTime data);
        void WriteSingleSample(bool autoStart, CODataFrequency data);

        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTicks data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataTime data, AsyncCallback callback, object state);
        IAsyncResult BeginWriteSingleSample(bool autoStart, CODataFrequency data, AsyncCallback callback, object state);

        /// <summary>
        /// Accepts the IAsyncResult from any of the three Begin overloads above.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);

        string ToString();
    }
}
