using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.DAQmx.Restricted
{
    /// <summary>
    /// Kept for backwards compatibility with a beta version of the API.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Never)]
    public interface IAnalogUnscaledReader
    {
        /// <summary>
        /// Gets or sets the object used to marshal calls to the control's thread.
        /// </summary>
        System.ComponentModel.ISynchronizeInvoke SynchronizingObject { get; set; }

        //Int16.
        short[,] ReadInt16(int samplesPerChannel);
        /// <summary>
        /// Returns raw, unscaled integer samples, two-dimensional across channels and
        /// samplesPerChannel samples.
        /// </summary>
        IAsyncResult BeginReadInt16(int samplesPerChannel, AsyncCallback callback, object state);
        short[,] EndReadInt16(IAsyncResult asyncResult);

        //UInt16.
        ushort[,] ReadUInt16(int samplesPerChannel);
        /// <summary>
        /// Each Begin method pairs only with the End method of the same integer type.
        /// </summary>
        IAsyncResult BeginReadUInt16(int samplesPerChannel, AsyncCallback callback, object state);
        ushort[,] EndReadUInt16(IAsyncResult asyncResult);

        //Int32.
        int[,] ReadInt32(int samplesPerChannel);
        IAsyncResult BeginReadInt32(int samplesPerChannel, AsyncCallback callback, object state);
        int[,] EndReadInt32(IAsyncResult asyncResult);

        //UInt32.
        [CLSCompliant(false)]
        uint[,] ReadUInt32(int samplesPerChannel);
        /// <summary>
        /// The Begin call stays CLS compliant because it takes no unsigned parameter; only the End
        /// call returning uint is marked non-compliant.
        /// </summary>
        IAsyncResult BeginReadUInt32(int samplesPerChannel, AsyncCallback callback, object state);
        [CLSCompliant(false)]
        uint[,] EndReadUInt32(IAsyncResult asyncResult);

        string ToString();
    }
}
