using System;
using System.Collections.Generic;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides safe read-write access to a data value.
    /// </summary>
    public interface IWriteLockedDataView : IDisposable
    {
        /// <summary>
        /// A list of the CLR types used to represent the data value.
        /// </summary>
        IReadOnlyList<Type> ClrTypes { get; }

        /// <summary>
        /// The native data container that this data view wraps.  Useful when the consumer wants access to something else in addition to the value.
        /// </summary>
        NativeDataWrapper Parent { get; }
    }
}
