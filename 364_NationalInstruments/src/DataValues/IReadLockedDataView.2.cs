using System;
using System.Collections.Generic;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.DataValues
{
    /// <summary>
    /// Provides safe, read-only access to a data value.
    /// </summary>
    public interface IReadLockedDataView : IDisposable
    {
        /// <summary>
        /// A version identifier associated with the CLR types that can be used for caching conversion information.
        /// </summary>
        uint Version { get; }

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
