/*
 * Supplies the fixed name, minimum height and message text for the advanced tab of the channel
 * configuration dialog through one shared object reached via Instance. The dialog passes in the
 * selected targets, and the unconfigured text depends on how many targets there are and whether
 * any of them is unconfigured.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// The advanced configuration tab definition.
    /// </summary>
    public sealed class AdvancedConfigurationTabDefinition : ChannelSpecConfigurationDialogTabDefinition
    {
        /// <summary>
        /// Private so that Instance is the only object of this type other code can get.
        /// </summary>
        private AdvancedConfigurationTabDefinition()
        {
        }

        /// <summary>
        /// A static instance of this class.
        /// </summary>
        public static AdvancedConfigurationTabDefinition Instance { get; } = new AdvancedConfigurationTabDefinition();

        /// <inheritdoc />
        public override bool Enabled => true;

        /// <inheritdoc />
        public override string Name => LocalizedStrings.AdvancedTabName;

        /// <inheritdoc/>
        public override double MinHeight => 521;

        /// <inheritdoc />
        public override string GetUnconfiguredText(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // True as soon as at least one target reports Configured as false; an empty collection
            // gives false.
            var configuredChannels = dialogTargets.Any(t => !t.Configured);

            // One target, or any unconfigured target, gets the not-configured text; otherwise, for
            // example with two configured targets, the incompatible-selection text is returned.
            if (dialogTargets.HasExactly(1) || configuredChannels)
            {
                return LocalizedStrings.ChannelNotConfiguredDeviceSubtext;
            }
            return LocalizedStrings.SomeIncompatibleChannelsSelectedDeviceSubtext;
        }

        /// <inheritdoc />
        public override string GetSecondColumnName(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            return LocalizedStrings.AdvancedTabName;
        }
    }
}
