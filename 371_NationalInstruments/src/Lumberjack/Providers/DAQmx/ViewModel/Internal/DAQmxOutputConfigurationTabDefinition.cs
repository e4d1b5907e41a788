/*
 * Provides the shared definition for the output configuration tab, with a smaller minimum height
 * than the input tabs and a wide column named from the Output resource string. Its unconfigured
 * header and text describe a missing actuator, using single-target wording when HasExactly(1)
 * holds and common-actuator wording for any other selection.
 */
using System.Collections.Generic;

using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// The DAQmx Output configuration tab definition.
    /// </summary>
    public sealed class DAQmxOutputConfigurationTabDefinition : ChannelSpecConfigurationDialogTabDefinition
    {
        /// <summary>
        /// Private so that callers use the one shared Instance.
        /// </summary>
        private DAQmxOutputConfigurationTabDefinition()
        {
        }

        /// <summary>
        /// A static instance of this class.
        /// </summary>
        public static DAQmxOutputConfigurationTabDefinition Instance { get; } = new DAQmxOutputConfigurationTabDefinition();

        /// <inheritdoc/>
        public override string Name => Core.Resources.LocalizedStrings.ConfigurationTabName;

        /// <inheritdoc/>
        public override double MinHeight => 295;

        /// <inheritdoc />
        public override string GetUnconfiguredHeader(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // One target gets the no-actuator title; any other count, including two or more, gets
            // the no-common-actuator title.
            if (dialogTargets.HasExactly(1))
            {
                return LocalizedStrings.NoActuatorTitle;
            }
            return LocalizedStrings.NoCommonActuatorSelectedOrAvailableTitle;
        }

        /// <inheritdoc />
        public override string GetUnconfiguredText(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            // Uses the same split as the header, so the title and the details always match.
            if (dialogTargets.HasExactly(1))
            {
                return LocalizedStrings.NoActuatorDetails;
            }
            return LocalizedStrings.NoCommonActuatorSelectedOrAvailableDetails;
        }

        /// <inheritdoc />
        public override string GetWideColumnName(
            IReadOnlyCollection<IConfigurationDialogTarget> dialogTargets)
        {
            return LocalizedStrings.Output;
        }
    }
}
