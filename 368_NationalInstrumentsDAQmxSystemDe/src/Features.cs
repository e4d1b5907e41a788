/*
 * Declares two feature toggles, both created switched off, and exposes them to the feature-toggle
 * host through FeatureToggles. TemporaryEnable turns a toggle on until the returned object is
 * disposed, which puts back whatever value it had before, so it fits a using block.
 */
using System;
using NationalInstruments.FeatureToggles;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    [ExportFeatureToggles]
    public class Features : IFeatureTogglesProvider
    {
        public static readonly FeatureToggleItem ConfigurePowerUpStatesOnSimulatedDevices = CreateToggle("ConfigurePowerUpStatesOnSimulatedDevices"
            , false);

        public static readonly FeatureToggleItem ConfigurePoweredSensorStatesOnSimulatedDevices = CreateToggle("ConfigurePoweredSensorStatesOnSimulatedDevices", false);

        public System.Collections.Generic.IEnumerable<FeatureToggleItem> FeatureToggles
        {
            get
            {
                return new[]
                {
                    ConfigurePowerUpStatesOnSimulatedDevices,ConfigurePoweredSensorStatesOnSimulatedDevices
                };
            }
        }

        public static IDisposable TemporaryEnable(FeatureToggleItem feature)
        {
            return new FeatureGuard(feature);
        }

        private class FeatureGuard : IDisposable
        {
            private readonly bool _initialValue;
            private readonly FeatureToggleItem _feature;

            public FeatureGuard(FeatureToggleItem feature)
            {
                _feature = feature;
                // The prior state is captured before forcing the toggle on, so disposing returns
                // an already enabled toggle to enabled rather than to off.
                _initialValue = feature.IsToggled;
                _feature.IsToggled = true;
            }

            public void Dispose()
            {
                _feature.IsToggled = _initialValue;
            }
        }

        private static FeatureToggleItem CreateToggle(string name, bool enableNow)
        {
            // Every toggle falls under the "Task Panels" group with its key prefixed
            // "TaskPanels.", for example "TaskPanels.ConfigurePowerUpStatesOnSimulatedDevices".
            return new FeatureToggleItem("Task Panels", name, "TaskPanels." + name) { IsToggled = enableNow };
        }
    }
}
