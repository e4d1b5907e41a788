using NationalInstruments.Annotations;
using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.MocCommon.Execution
{
    /// <summary>
    /// Interface for any controls that wish to observe and display data stored by probes
    /// </summary>
    public interface IProbeValueObserver
    {
        /// <summary>
        /// This event will occur when the Value of this ProbeValueObserver changes.
        /// </summary>
        event EventHandler<ProbeValueChangedEventArgs> ProbeValueChanged;

        /// <summary>
        /// The value captured by the associated Probe, or null if there is no value.
        /// </summary>
        [CanBeNull]
        object Value { get; }

        /// <summary>
        /// True if the ProbeValueObserver's probe has a value, false otherwise.
        /// </summary>
        bool HasValue { get; }

        /// <summary>
        /// The probe's data type.  This can be Invalid if the probe type is not compiled yet.
        /// </summary>
        ValriTor DataType { get; }

        /// <summary>
        /// A user-friendly textual representation of this Probe value suitable for display in the user interface.
        /// This value is based on DataTypes and can be more specific than what's returned by Value.ToString()
        /// </summary>
        [NotNull]
        string TextValue { get; }

        /// <summary>
        /// The last time the value of this Probe was updated
        /// </summary>
        DateTime LastUpdateTime { get; }
    }
}
