/*
 * Extends the base hardware comparer with DAQ symbols that the planned and the real content must
 * agree on. Each override first lets the base class fill the set, then adds a symbol only when the
 * content reports the matching capability flag as true. Basic matching gains the CJC sensor
 * enabled flag. Supplementary matching gains digital power-up states, pull-up/pull-down states,
 * static AO power-up states with their types, the power-up logic family, and the sensor power
 * settings.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    using System;
    using System.Collections.Generic;
    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

    /// <summary>
    /// Adds DAQ-specific settings that must match between the planned and the real hardware. String
    /// values are compared ignoring case, whatever the user's locale.
    /// </summary>
    public class DaqProductMatchComparer : HardwareMatchComparer
    {
        /// <summary>
        /// Ordinal comparison compares code units one by one, so "ABC" and "abc" match without any
        /// culture-specific casing rules.
        /// </summary>
        protected override StringComparison StringSymbolComparison => StringComparison.OrdinalIgnoreCase;

        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            // Calling the base first keeps its symbols; ISet.Add ignores a symbol that is already
            // present.
            base.AddBasicMatchingSymbols(content, symbolSet);
            // Content without the CJC sensor capability is matched without regard to whether the
            // sensor is enabled.
            if (content.CheckValueIsTrue(DAQmxSymbols.AccessoryHasCJCSensor))
            {
                // if cjc sensor supportd on accessory add the flag to the required
                symbolSet.Add(DAQmxSymbols.AccessoryCJCSensorEnabled);
            }
        }

        protected override void AddSupplementaryMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            base.AddSupplementaryMatchingSymbols(content, symbolSet);
            if (content.CheckValueIsTrue(DAQmxSymbols.IsDigitalPowerUpStateSupported))
            {
                symbolSet.Add(DAQmxSymbols.DigitalPowerUpStates);
            }

            if (content.CheckValueIsTrue(DAQmxSymbols.IsDigitalPullUpPullDownSupported))
            {
                symbolSet.Add(DAQmxSymbols.DigitalPullUpPullDownStates);
            }

            // The values and their types are added together, so both must match whenever static AO
            // power-up is supported.
            if (content.CheckValueIsTrue(DAQmxSymbols.IsStaticAOPowerUpStateSupported))
            {
                symbolSet.Add(DAQmxSymbols.StaticAOPowerUpStates);
                symbolSet.Add(DAQmxSymbols.StaticAOPowerUpStateTypes);
            }

            if (content.CheckValueIsTrue(DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported))
            {
                symbolSet.Add(DAQmxSymbols.DigitalPowerUpStateLogicFamily);
            }
            // All three sensor power settings are added together under the one capability flag.
            if (content.CheckValueIsTrue(DAQmxSymbols.IsSensorPowerSupported))
            {
                symbolSet.Add(DAQmxSymbols.SensorPowerEnabledStates);
                symbolSet.Add(DAQmxSymbols.SensorPowerValues);
                symbolSet.Add(DAQmxSymbols.SensorPowerTypes);
            }
        }
    }
}
