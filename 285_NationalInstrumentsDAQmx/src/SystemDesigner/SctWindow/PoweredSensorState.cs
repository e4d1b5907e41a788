using System;
using NationalInstruments.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.SctWindow
{
    /// <summary>
    /// Represents the powered sensor state of a channel
    /// </summary>
    public class PoweredSensorState : IEquatable<PoweredSensorState>
    {
        /// <summary>
        /// Constructs an instance of PoweredSensorState
        /// </summary>
        /// <param name="channelName">The full name of the channel</param>
        /// <param name="enabledState">The enabled state of the channel</param>
        /// <param name="value">The numeric value of the channel</param>
        /// <param name="powerType">The power type of the channel</param>
        public PoweredSensorState(
            string channelName,
            SelectorList enabledState,
            PhysicalValue value,
            SelectorList powerType)
        {
            // Nothing is validated here, yet Equals dereferences every field, so a null argument
            // only fails later during comparison.
            ChannelName = channelName;
            EnabledState = enabledState;
            PowerType = powerType;
            // Value is the only settable property, so it can change after construction and alter
            // the result of Equals.
            Value = value;
        }

        /// <summary>
        /// The full name of the channel
        /// </summary>
        public string ChannelName { get; }

        /// <summary>
        /// The enabled state of the channel
        /// </summary>
        public SelectorList EnabledState { get;  }

        /// <summary>
        /// The numeric value of the channel
        /// </summary>
        public PhysicalValue Value { get; set; }

        /// <summary>
        /// The power type of the channel
        /// </summary>
        public SelectorList PowerType { get; }

        /// <summary>
        /// Determines whether two instances of PoweredSensorState are 'equal'
        /// </summary>
        /// <param name="other">The instance of PoweredSensorState to be compared against the current instance</param>
        /// <returns>True if the channel name, enabled state, value and power type match</returns>
        public bool Equals(PoweredSensorState other)
        {
            // Returns false if other is null; throws if any compared member is null. Selector lists are compared by
            // selected item only, and Value by its numeric Value alone. Channel names use ordinal,
            // case-sensitive equality. GetHashCode is not overridden, so hash-based collections
            // will not treat equal instances as matches.
            return other != null &&
                ChannelName.Equals(other.ChannelName) &&
                EnabledState.SelectedItem.Equals(other.EnabledState.SelectedItem) &&
                Value.Value == other.Value.Value &&
                PowerType.SelectedItem.Equals(other.PowerType.SelectedItem);
        }
    }
}
