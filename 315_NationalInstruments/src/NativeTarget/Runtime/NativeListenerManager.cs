using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.NativeTarget.Runtime
{
    /// <summary>
    /// Flags used to carry additional configuration to the AddDataListener method.
    /// </summary>
    enum AddDataListenerOption
    {
        /// <summary>
        /// Declared as flag bits: new options need distinct powers of two so they can be combined.
        /// </summary>
        None = 0,
        /// <summary>
        /// If this flag is set, our listener wrapper will be configured to ensure that there is a listener on the dataspace for any data items, items within which have listeners.
        /// </summary>
        WatchForDataspaceChanges = 0x01,
    }

    /// <summary>
    /// Indicates whether a listener was added or removed to an item.
    /// </summary>
    enum ListenerAddedOrRemoved
    {
        /// <summary>
        /// There are no listeners before, and one or more listeners after, this operation.
        /// </summary>
        FirstListenerAdded,
        /// <summary>
        /// There was exactly one listener before, and none after, this operation.
        /// </summary>
        LastListenerRemoved,
    }
}
