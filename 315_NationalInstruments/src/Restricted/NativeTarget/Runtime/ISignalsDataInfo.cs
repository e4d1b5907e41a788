using System.Collections.Generic;

using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.PackedData;

namespace NationalInstruments.Restricted.NativeTarget.Runtime
{
    /// <summary>
    /// An interface that satisfies the methods that unpack native structures to other values.
    /// </summary>
    public interface ISignalsDataInfo
    {
        /// <summary>
        /// The identifiers listed here are the keys that GetNewWireValue is expected to accept.
        /// </summary>
        IEnumerable<string> WireIdentifiers { get; }

        /// <summary>
        /// The wireIdentifier passed in is expected to be one of the values from WireIdentifiers.
        /// </summary>
        object GetNewWireValue(string wireIdentifier);
    }
}
