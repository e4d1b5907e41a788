/*
 * Chooses which hardware-distribution warning, if any, to attach to a serial module. The first
 * check is whether the module has matching discovered content; if it does not, the result is the
 * design-only warning. Otherwise every SerialInterfaceKind item in the module and its descendants
 * is checked, and one non-default FIFO setting is enough to raise the non-default-settings
 * warning. If none is found, the result is null and no warning is shown.
 */
using System.Linq;
using NationalInstruments.Serial.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Serial.SystemManagement
{
    internal class SerialHardwareDistributionWarningProvider : IHardwareDistributionWarningProvider
    {
        private const bool IsForceFifoEnableDefault = true;

        /// <summary>
        /// Each constant pairs with the same-named symbol in the chain below. Changing a value here
        /// changes which stored settings count as customized.
        /// </summary>
        private const uint FifoRxMinDefault = 1;
        private const uint FifoRxMaxDefault = 127;
        private const uint FifoRxDefault = 64;
        private const uint FifoRxBufferDefault = 64;
        private const uint FifoTxMinDefault = 1;
        private const uint FifoTxMaxDefault = 128;
        private const uint FifoTxDefault = 128;
        private const uint FifoTxBufferDefault = 128;

        public HardwareDistributionMemberCustomStatus GetCustomWarning(ISystemModelContent content)
        {
            // This check comes first, so content with no discovery match gets the design-only
            // warning even if its settings are non-default.
            if (DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content) == null)
            {
                return CreateWarning("NI.Serial:SerialInterfaceDistributionDesignOnlyWarning");
            }
            
            // Any stops at the first interface that differs. A module with no serial interfaces,
            // or with interfaces that all match the defaults, gets null.
            if (!content.SelfAndDescendantContent.OfKind<SerialInterfaceKind>().Any(HasNonDefaultSetting))
            {
                return null;
            }

            return CreateWarning("NI.Serial:SerialInterfaceDistributionNonDefaultSettingsWarning");
        }

        private HardwareDistributionMemberCustomStatus CreateWarning(string contextHelpId)
        {
           return new HardwareDistributionMemberCustomStatus(HardwareDistributionMemberStatus.Warning, contextHelpId);
        }
        
        /// <summary>
        /// Values are read from the discovered counterpart when one exists, and from the model
        /// content otherwise. The || chain stops at the first mismatch. For example, a FifoRxMax of
        /// 100 returns true at the third check without reading the Tx settings.
        /// </summary>
        private bool HasNonDefaultSetting(ISystemModelContent serialInterface)
        {
            var data = DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(serialInterface);

            return
            HasNonDefaultSetting(data, SerialSymbols.IsForceFifoEnable, IsForceFifoEnableDefault)
            || HasNonDefaultSetting(data, SerialSymbols.FifoRxMin, FifoRxMinDefault)
            || HasNonDefaultSetting(data, SerialSymbols.FifoRxMax, FifoRxMaxDefault)
            || HasNonDefaultSetting(data, SerialSymbols.FifoRxDefault, FifoRxDefault)
            || HasNonDefaultSetting(data, SerialSymbols.FifoRxBuffer, FifoRxBufferDefault)
            || HasNonDefaultSetting(data, SerialSymbols.FifoTxMin, FifoTxMinDefault)
            || HasNonDefaultSetting(data, SerialSymbols.FifoTxMax, FifoTxMaxDefault)
            || HasNonDefaultSetting(data, SerialSymbols.FifoTxDefault, FifoTxDefault)
            || HasNonDefaultSetting(data, SerialSymbols.FifoTxBuffer, FifoTxBufferDefault);
        }

        /// <summary>
        /// The bool and uint overloads hold the same test. The symbol's type picks the overload at
        /// compile time.
        /// </summary>
        private bool HasNonDefaultSetting(ISystemModelContent content, DynamicPropertySymbol<bool> symbol, bool defaultValue)
        {
            return content.CheckValue(symbol, val => val != defaultValue);
        }

        private bool HasNonDefaultSetting(ISystemModelContent content, DynamicPropertySymbol<uint> symbol, uint defaultValue)
        {
            return content.CheckValue(symbol, val => val != defaultValue);
        }
    }
}
