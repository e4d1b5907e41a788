/*
 * Provides the shared definition for the digital input configuration tab: its name, its minimum
 * height, the bottom group name for the second column, and the sensor messages shown when targets
 * are unconfigured. Each message method uses the single-target wording when HasExactly(1) holds
 * and the common-sensor wording for any other selection.
 */
using System.Collections.Generic;

using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// The Digital Input configuration tab definition.
    /// </summary>
    public sealed class DAQmxDigitalInputConfigurationTabDefinition : ChannelSpecConfigurationDialogTabDefinition
    {
        /// <summary>
        /// Private so that callers use the one shared Instance.
        /// </summary>
        private DAQmxDigitalInputConfigurationTabDefinition()
        {
        }

        /// <summary>
        /// A static instance of this class.
        /// </summary>
        public static DAQmxDigitalInputConfigurationTabDefinition Instance { get; } = new DAQmxDigitalInputConfigurationTabDefinition();

        /// <inheritdoc/>
        public override string Name => Core.Resources.LocalizedStrings.ConfigurationTabName;

        /// <inheritdoc/>
        public override double MinHeight => 521;

        /// <inheritdoc />
        public override string GetUnconfiguredHeader(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // One target gets the no-sensor title; a selection of, say, three targets gets the
            // no-common-sensor title instead.
            if (dialogTargets.HasExactly(1))
            {
                return LocalizedStrings.NoSensorTitle;
            }
            return LocalizedStrings.NoCommonSensorSelectedOrAvailableTitle;
        }

        /// <inheritdoc />
        public override string GetUnconfiguredText(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // Uses the same one-versus-other split as the header, so the title and the details
            // always describe the same case.
            if (dialogTargets.HasExactly(1))
            {
                return LocalizedStrings.NoSensorDetails;
            }
            return LocalizedStrings.NoCommonSensorSelectedOrAvailableDetails;
        }

        /// <inheritdoc />
        public override string GetSecondColumnName(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            return LocalizedStrings.BottomGroupName;
        }
    }
}
