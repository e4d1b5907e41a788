/*
 * Holds one channel's powered-sensor settings: a channel name, enabled-state and power-type
 * selector lists, and a physical value. Only the physical value can be replaced after
 * construction. Equality compares the name, the selected item of each selector and the physical
 * value's Value using ==, with no tolerance, and does not compare the lists themselves.
 */
using System;
using NationalInstruments.DAQmx.SystemDesigner.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    public class PoweredSensorState : IEquatable<PoweredSensorState>
    {
        public PoweredSensorState(
            string channelName,
            SelectorList enabledState,
            PhysicalValue physicalValue,
            SelectorList powerType)
        {
            ChannelName = channelName;
            EnabledState = enabledState;
            PowerType = powerType;
            PhysicalValue = physicalValue;
        }

        public string ChannelName { get; }
        public SelectorList EnabledState { get; }
        public PhysicalValue PhysicalValue { get; set; }
        public SelectorList PowerType { get; }

        public bool Equals(PoweredSensorState other)
        {
            return ChannelName.Equals(other.ChannelName)
                && EnabledState.SelectedItem.Equals(other.EnabledState.SelectedItem)
                && PhysicalValue.Value == other.PhysicalValue.Value
                && PowerType.SelectedItem.Equals(other.PowerType.SelectedItem);
        }
    }
}
