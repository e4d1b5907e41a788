/*
 * Decides which warning, if any, the hardware distribution manager shows for a serial device.
 * GetCustomWarning first checks whether the content has a matching discovered counterpart. It then
 * scans every serial interface at or under the content for settings that differ from the default
 * constants declared here. Each warning has the Warning level and carries a context-help id built
 * under the Serial topic, and null means no custom status.
 */
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using System.Linq;

namespace NationalInstruments.Serial.SystemDesign.SystemManagement
{
    /// <summary>
    /// Factory used to create warnings to display in the hardware distribution manager
    /// </summary>
    internal class SerialHardwareDistributionWarningProvider : IHardwareDistributionWarningProvider
    {
        /// <summary>
        /// Default value for the "Is Force FIFO Enabled" setting.
        /// </summary>
        public const bool IsForceFifoEnableDefault = true;

        /// <summary>
        /// Default value for the Rx FIFO Buffer size.
        /// </summary>
        public const uint FifoRxBufferDefault = 64;

        /// <summary>
        /// Default value for the Tx FIFO Buffer size.
        /// </summary>
        public const uint FifoTxBufferDefault = 128;

        /// <inheritdoc/>
        public HardwareDistributionMemberCustomStatus GetCustomWarning(ISystemModelContent content)
        {
            // Content with no matching discovery content exists only in the design, so it gets the
            // design-only warning and the per-interface setting checks are skipped.
            if (content.FindMatchingDiscoveryContent() == null)
            {
                return CreateWarning(ContextHelpHelper.CreateCommandHelpId("Serial", "SerialInterfaceDistributionDesignOnlyWarning"));
            }

            // SelfAndDescendantContent includes the content itself, and Any stops at the first
            // interface with a non-default setting; with no serial interfaces the result is false.
            if (content.SelfAndDescendantContent.OfKind<SerialInterfaceKind>().Any(HasNonDefaultSetting))
            {
                return CreateWarning(ContextHelpHelper.CreateCommandHelpId("Serial", "SerialInterfaceDistributionNonDefaultSettingsWarning"));
            }

            // Reached only when the content is discovered and every interface holds the defaults.
            return null;
        }

        private HardwareDistributionMemberCustomStatus CreateWarning(string contextHelpId)
        {
            // Only the help id varies between the warnings this provider returns.
            return new HardwareDistributionMemberCustomStatus(HardwareDistributionMemberStatus.Warning, contextHelpId);
        }

        private bool HasNonDefaultSetting(ISystemModelContent serialInterface)
        {
            // Values are read from the discovered counterpart when one exists, otherwise from the
            // interface itself.
            var discoveryContent = serialInterface.GetMatchingDiscoveryContentOrSelf();

            // The three checks short-circuit in order; for example, an Rx buffer of 128 differs
            // from the default 64 and yields true even when force FIFO is still true.
            return HasNonDefaultSetting(discoveryContent, SerialSymbols.IsForceFifoEnabled, IsForceFifoEnableDefault)
                || HasNonDefaultSetting(discoveryContent, SerialSymbols.FifoRxBuffer, FifoRxBufferDefault)
                || HasNonDefaultSetting(discoveryContent, SerialSymbols.FifoTxBuffer, FifoTxBufferDefault);
        }

        private bool HasNonDefaultSetting<T>(ISystemModelContent content, DynamicPropertySymbol<T> symbol, T defaultValue)
        {
            // Compares with Equals on T, so for the uint symbols a value of 64 against the default
            // 64 gives false.
            return content.CheckValue(symbol, val => !val.Equals(defaultValue));
        }
    }
}
