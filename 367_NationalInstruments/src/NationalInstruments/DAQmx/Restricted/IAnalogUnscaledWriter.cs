using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface IAnalogUnscaledWriter
    {
        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        //UInt32.
        [CLSCompliant(false)]
        void Write(bool autoStart, uint[,] data);
        /// <summary>
        /// Non-compliant because the data is unsigned; callers in languages without unsigned types
        /// should use the signed overloads.
        /// </summary>
        [CLSCompliant(false)]
        IAsyncResult BeginWrite(bool autoStart, uint[,] data, AsyncCallback callback, object state);

        //Int32.
        void Write(bool autoStart, int[,] data);
        /// <summary>
        /// Overloads are told apart only by the element type of the data array.
        /// </summary>
        IAsyncResult BeginWrite(bool autoStart, int[,] data, AsyncCallback callback, object state);

        //UInt16.
        void Write(bool autoStart, ushort[,] data);
        IAsyncResult BeginWrite(bool autoStart, ushort[,] data, AsyncCallback callback, object state);

        //Int16.
        void Write(bool autoStart, short[,] data);
        IAsyncResult BeginWrite(bool autoStart, short[,] data, AsyncCallback callback, object state);

        /// <summary>
        /// Completes an async write begun by any of the BeginWrite overloads, whatever its element
        /// type.
        /// </summary>
        void EndWrite(IAsyncResult asyncResult);

        /// <summary>
        /// Redeclared here so the member appears on the interface itself.
        /// </summary>
        string ToString();
    }
}
