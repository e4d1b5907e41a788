/*
 * Provides the shared definition for the input configuration tab. It names the second and third
 * columns after the middle and right groups and gives no wide column name. Its unconfigured header
 * and text use the sensor wording, choosing single-target text when HasExactly(1) holds and
 * common-sensor text otherwise.
 */
using System.Collections.Generic;

using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// The DAQmx Input configuration tab definition.
    /// </summary>
    public sealed class DAQmxInputConfigurationTabDefinition : ChannelSpecConfigurationDialogTabDefinition
    {
        private DAQmxInputConfigurationTabDefinition()
        {
        }

        /// <summary>
        /// A static instance of this class.
        /// </summary>
        public static DAQmxInputConfigurationTabDefinition Instance { get; } = new DAQmxInputConfigurationTabDefinition();

        /// <inheritdoc/>
        public override string Name => Core.Resources.LocalizedStrings.ConfigurationTabName;

        /// <inheritdoc/>
        public override double MinHeight => 521;

        /// <inheritdoc />
        public override string GetUnconfiguredHeader(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // One target gets the no-sensor title; any other count, for example two, gets the
            // no-common-sensor title.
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
            // Uses the same split as the header, so the title and the details describe the same
            // case.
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
            return LocalizedStrings.MiddleGroupName;
        }

        /// <inheritdoc />
        public override string GetThirdColumnName(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            return LocalizedStrings.RightGroupName;
        }

        /// <inheritdoc />
        public override string GetWideColumnName(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // Returns null rather than a name, so callers get no wide column name for this tab.
            return null;
        }
    }
}
