/*
 * Supplies the shared definition for the filtering tab of the DAQmx configuration dialogs, whose
 * second column carries the tab's own name. The unconfigured text it returns depends on how many
 * targets are selected and whether any of them is unconfigured.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// A filtering configuration tab inside the DAQmx configuration dialogs.
    /// </summary>
    public sealed class FilteringConfigurationTabDefinition : ChannelSpecConfigurationDialogTabDefinition
    {
        private FilteringConfigurationTabDefinition() { }

        /// <summary>
        /// An instance of the tab definition.
        /// </summary>
        public static FilteringConfigurationTabDefinition Instance { get; } = new FilteringConfigurationTabDefinition();

        /// <inheritdoc/>
        public override string Name => LocalizedStrings.FilteringConfigurationTabName;

        /// <inheritdoc/>
        public override double MinHeight => 521;

        /// <inheritdoc />
        public override string GetUnconfiguredText(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // True when at least one target reports Configured as false; false for an empty
            // collection.
            var configuredChannels = dialogTargets.Any(t => !t.Configured);

            // One target, or any unconfigured target, gets the not-configured filtering text;
            // otherwise, for example with two configured targets, the incompatible-channels text
            // is returned.
            if (dialogTargets.HasExactly(1) || configuredChannels)
            {
                return LocalizedStrings.ChannelNotConfiguredFilteringSubtext;
            }
            return LocalizedStrings.SomeIncompatibleChannelsSelectedFilteringSubtext;
        }

        /// <inheritdoc />
        public override string GetSecondColumnName(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            return LocalizedStrings.FilteringConfigurationTabName;
        }
    }
}
