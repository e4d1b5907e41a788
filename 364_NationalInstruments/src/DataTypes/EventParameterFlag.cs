using System;
using NationalInstruments.DataTypes;

namespace NationalInstruments.DataTypes
{
    /// <summary>
    /// Defines additional options on an event parameter definition.
    /// </summary>
    [Flags]
    public enum EventParameterFlag
    {
        /// <summary>
        /// The parameter is hidden from the dynamic event dataname configuration.
        /// </summary>
        Hidden = 0,

        /// <summary>
        /// The parameter is inputable in the dynamic event dataname configuration.
        /// </summary>
        In = 1 << 0,

        /// <summary>
        /// The parameter is outputable in the dynamic event dataname configuration.
        /// </summary>
        Out = 1 << 1,

        /// <summary>
        /// The parameter is a value passed when a user initiates the event, not the system that owns it. For example, user event data is user event data.
        /// In a uses event structure, the user event data passed to the structure must be wired to the dynamic event terminal.
        /// </summary>
        IsUserEventData = 1 << 2,

        /// <summary>
        /// The parameter is a value that can be configured in the dynamic event dataname configuration prior to registration.
        /// </summary>
        ConfigureAtRegistration = 1 << 3,

        /// <summary>
        /// The parameter is a data node.
        /// </summary>
        DataNode = 1 << 4,

        /// <summary>
        /// The parameter will be both ConfigureAtRegistration and a DataNode.
        /// </summary>
        ConfigureAtRegistrationAndDataNode = 1 << 5,

        // Named by 316's UDR native target registration (the flags of a UDR event's data fields it hands the native object
        // manager): the next free bits (numbers not in the tree).
        EventCommonAttributes = 1 << 6,
        Default = 1 << 7,
        RegisterEventOnly = 1 << 8,
        Ignore = 1 << 9,
        Supplied = 1 << 10,
    }
}
