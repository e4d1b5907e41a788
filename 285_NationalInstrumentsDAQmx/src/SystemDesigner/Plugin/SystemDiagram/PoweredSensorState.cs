/*
 * Holds one channel's powered-sensor settings: its name, its enabled-state selector, its physical
 * value and its power-type selector. All four are set by the constructor and cannot be reassigned,
 * except the physical value. Equality compares the name, the selected item of each selector and
 * the values inside the physical values.
 */
using System;
using NationalInstruments.DAQmx.SystemDesigner.Controls;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram
{
    public class PoweredSensorState : IEquatable<PoweredSensorState>
    {
        public PoweredSensorState(string channelName, SelectorList enabledState, PhysicalValue physicalValue,
            SelectorList powerType)
        {
            ChannelName = channelName;
            EnabledState = enabledState;
            PowerType = powerType;
            PhysicalValue = physicalValue;
        }

        public string ChannelName { get; }
        public SelectorList EnabledState { get; }
        /// <summary>
        /// This is the only settable property, so the value part of equality can change after
        /// construction.
        /// </summary>
        public PhysicalValue PhysicalValue { get; set; }
        public SelectorList PowerType { get; }

        public bool Equals(PoweredSensorState other)
        {
            // Passing a null other, or having any of these members null on either side, throws
            // here instead of returning false. The values are compared with plain == and no
            // tolerance.
            return ChannelName.Equals(other.ChannelName) &&
                   EnabledState.SelectedItem.Equals(other.EnabledState.SelectedItem) &&
                   PhysicalValue.Value == other.PhysicalValue.Value &&
                   PowerType.SelectedItem.Equals(other.PowerType.SelectedItem);
        }
    }
}
