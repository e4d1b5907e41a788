/*
 * A counter reader contract, hidden from editor completion, with one synchronous read for each
 * result type and a Begin/End pair for each of them in the asynchronous pattern. The IAsyncResult
 * returned by a Begin call is passed to the End method of the same name to get the value.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface ICounterReader
    {
        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        //Single sample.
        double ReadSingleSampleDouble();
        /// <summary>
        /// The result type is part of each method name because C# cannot overload methods that
        /// differ only in return type.
        /// </summary>
        int ReadSingleSampleInt32();
        [CLSCompliant(false)]
        uint ReadSingleSampleUInt32();

        //Multi sample.
        double[] ReadMultiSampleDouble(int numberOfSamples);
        int[] ReadMultiSampleInt32(int numberOfSamples);
        [CLSCompliant(false)]
        uint[] ReadMultiSampleUInt32(int numberOfSamples);
        
        //Single sample.
        IAsyncResult BeginReadSingleSampleDouble(AsyncCallback callback, object state);
        double EndReadSingleSampleDouble(IAsyncResult asyncResult);

        IAsyncResult BeginReadSingleSampleInt32(AsyncCallback callback, object state);
        int EndReadSingleSampleInt32(IAsyncResult asyncResult);

        /// <summary>
        /// Begin methods return IAsyncResult, which is CLS-compliant, so only the End method that
        /// returns uint carries CLSCompliant(false).
        /// </summary>
        IAsyncResult BeginReadSingleSampleUInt32(AsyncCallback callback, object state);
        [CLSCompliant(false)]
        uint EndReadSingleSampleUInt32(IAsyncResult asyncResult);

        //Multi sample.
        IAsyncResult BeginReadMultiSampleDouble(int numberOfSamples, AsyncCallback callback, object state);
        double[] EndReadMultiSampleDouble(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSampleInt32(int numberOfSamples, AsyncCallback callback, object state);
        int[] EndReadMultiSampleInt32(IAsyncResult asyncResult);

        IAsyncResult BeginReadMultiSampleUInt32(int numberOfSamples, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        uint[] EndReadMultiSampleUInt32(IAsyncResult asyncResult);

        string ToString();
    }
}
