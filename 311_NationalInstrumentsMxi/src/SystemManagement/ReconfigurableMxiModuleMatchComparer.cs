using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Mxi.SystemManagement
{
    /// <summary>
    /// Defines the logic for comparing the MXI banks and connectors on two MXI Modules.
    /// Note that a module can be identical even if its banks have different sets of connectors,
    /// in which case the module is considered to be of type changed.
    /// </summary>
    public class ReconfigurableMxiModuleMatchComparer : HardwareMatchComparer
    {
        /// <summary>
        /// A module that the base comparison finds identical is downgraded to Changed when its
        /// banks hold different connector sets. The child results are kept.
        /// </summary>
        public override HardwareCompareResult<ISystemModelContent> Compare(ISystemModelContent a, ISystemModelContent b)
        {
            var result = base.Compare(a, b);
            return (result.MatchType == HardwareMatchType.Exact &&
                    !this.ConfiguratorsMatch(a, b)) ? new HardwareCompareResult<ISystemModelContent>(a, b, HardwareMatchType.Partial, result.ChildCompareResults) : result;
        }

        private bool ConfiguratorsMatch(ISystemModelContent a, ISystemModelContent b)
        {
            var configA = MxiDeviceConnectorConfigurator.GetFor(a);
            var configB = MxiDeviceConnectorConfigurator.GetFor(b);
            var banksA = configA.BankConfigurators;
            var banksB = configB.BankConfigurators;
            // Different bank counts never match; Zip would otherwise silently drop the extra
            // banks.
            if (banksA.Count() != banksB.Count())
                return false;
            // Banks are paired by position, so a reordered but otherwise equal set counts as a
            // mismatch.
            var configuratorPairsToCheck = banksA.Zip(banksB);
            return configuratorPairsToCheck.All(BankConfiguratorsMatch);
        }

        private bool BankConfiguratorsMatch(KeyValuePair<MxiBankConfigurator, MxiBankConfigurator> bankPair)
        {

            // Connector order is ignored; duplicates collapse in the set comparison.
            var connsA = bankPair.Key.ExistingConnectors.ToHashSet();
            var connsB = bankPair.Value.ExistingConnectors.ToHashSet();
            return connsA.SetEquals(connsB);
        }
    }
}
