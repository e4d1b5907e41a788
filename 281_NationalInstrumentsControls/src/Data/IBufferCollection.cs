using System;
using System.Collections;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Data
{
    /// <summary>
    /// Represents a collection of data buffers of any data type; disposing it disposes the buffers it owns.
    /// </summary>
    public interface IBufferCollection : IEnumerable, IDisposable
    {
        /// <summary>Gets the number of buffers.</summary>
        int Count { get; }

        /// <summary>Gets the buffer at the index.</summary>
        IBuffer this[int index] { get; }
    }
}
