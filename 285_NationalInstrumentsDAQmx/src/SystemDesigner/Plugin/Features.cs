/*
 * Declares two task panel feature toggles, both off by default, and exposes them to the feature
 * toggle framework through FeatureToggles. TemporaryEnable returns a guard that turns one toggle
 * on and restores its earlier value when the guard is disposed, so a caller can scope the change
 * with a using block.
 */
using NationalInstruments.FeatureToggles;
using System;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    // This is unsupported code and can change at any time. Do not use this and its contents
    // in your code in production.
    [ExportFeatureToggles]
    public class Features : IFeatureTogglesProvider
    {

        /// <summary>
        /// Every toggle is grouped under "Task Panels", and its key is "TaskPanels." followed by
        /// its name.
        /// </summary>
        private static FeatureToggleItem CreateToggle(string name, bool enableNow)
            => new FeatureToggleItem("Task Panels", name, $"TaskPanels.{name}")
            {
                IsToggled = enableNow
            };

        #region Toggles

        public static readonly FeatureToggleItem ConfigPowerUpStatesOnSimulatedDevices = CreateToggle(nameof(ConfigPowerUpStatesOnSimulatedDevices), false);

        public static readonly FeatureToggleItem ConfigPoweredSensorStatesOnSimulatedDevices = CreateToggle(nameof(ConfigPoweredSensorStatesOnSimulatedDevices), false);

        #endregion


        /// <summary>
        /// A new array is built on every read, but it holds the same two shared static toggle
        /// objects.
        /// </summary>
        public System.Collections.Generic.IEnumerable<NationalInstruments.FeatureToggles.FeatureToggleItem> FeatureToggles => new[]
        {
            ConfigPowerUpStatesOnSimulatedDevices,
            ConfigPoweredSensorStatesOnSimulatedDevices
        };
        
        public static IDisposable TemporaryEnable(FeatureToggleItem feature)
        {
            return new FeatureGuard(feature);
        }
        
        class FeatureGuard : IDisposable
        {
            private readonly bool initialValue;
            private readonly FeatureToggleItem feature;

            /// <summary>
            /// The earlier value is saved before the toggle is forced on. With nested guards on one
            /// toggle, disposing them in reverse order brings back the very first value.
            /// </summary>
            public FeatureGuard(FeatureToggleItem feature)
            {
                this.feature = feature;
                initialValue = feature.IsToggled;
                this.feature.IsToggled = true;
            }

            public void Dispose()
            {
                feature.IsToggled = initialValue;
            }
        }
    }
}
