/*
 * Customizes hardware matching for DAQmx content. String symbols are compared ordinally ignoring
 * case, and the DAQmx-specific symbols are added to the base class's symbol sets. Each added
 * symbol is conditional: it is included only when the content reports that it supports the related
 * capability, so devices without that feature are not compared on it. The basic set gains the CJC
 * sensor setting, and the supplementary set gains digital, analog output and sensor power
 * configuration symbols.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Specialized DAQmx comparer
    /// </summary>
    public class DaqProductMatchComparer : HardwareMatchComparer
    {
        #region Overrides

        /// <summary>
        /// Compare DAQmx devices case insensitive.
        /// </summary>
        protected override StringComparison StringSymbolComparison
        {
            get
            {
                // Ordinal comparison ignoring case, so results do not depend on the user's locale.
                return StringComparison.OrdinalIgnoreCase;
            }
        }

        /// <summary>
        /// Adds to the basic matching symbols the CJC sensor enabled setting, only for accessories
        /// that report a CJC sensor.
        /// </summary>
        protected override void AddBasicMatchingSymbols(ISystemModelContent content, ISet<DynamicPropertySymbol> symbolSet)
        {
            // The base symbols are added first and this override only appends to them; an ISet
            // ignores a symbol that is added twice.
            base.AddBasicMatchingSymbols(content, symbolSet);
            if (content.CheckValueIsTrue(DAQmxSymbols.AccessoryHasCJCSensor))
            {
                symbolSet.Add(DAQmxSymbols.AccessoryCJCSensorEnabled);
            }
        }

        /// <summary>
        /// Extends the supplementary symbols, checking each capability flag on its own so any
        /// combination of supported features can apply.
        /// </summary>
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
            // Static analog output power-up values and their types are always added together, so
            // both are compared whenever either one is.
            if (content.CheckValueIsTrue(DAQmxSymbols.IsStaticAOPowerUpStateSupported))
            {
                symbolSet.Add(DAQmxSymbols.StaticAOPowerUpStates);
                symbolSet.Add(DAQmxSymbols.StaticAOPowerUpStateTypes);
            }
            if (content.CheckValueIsTrue(DAQmxSymbols.IsDigitalPowerUpStateLogicFamilySupported))
            {
                symbolSet.Add(DAQmxSymbols.DigitalPowerUpStateLogicFamily);
            }
            // All three sensor power symbols (enabled states, values and types) are added as a
            // group when sensor power is supported.
            if (content.CheckValueIsTrue(DAQmxSymbols.IsSensorPowerSupported))
            {
                symbolSet.Add(DAQmxSymbols.SensorPowerEnabledStates);
                symbolSet.Add(DAQmxSymbols.SensorPowerValues);
                symbolSet.Add(DAQmxSymbols.SensorPowerTypes);
            }
        }

        #endregion Overrides
    }
}
