/*
 * Resolves an alias value for system-model content from its first hardware-kind ancestor,
 * preferring that hardware's connection hostname under an upstream connector, then another alias
 * service's value on the hardware, then the base result.
 */
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.Design
{
    public class NetworkInterfaceHardwareAliasService : HardwareAliasService
    {
        public override string GetHardwareAliasValue(ISystemModelContent content)
        {
            var hardware = content.AncestorContent.OfKind<HardwareKind>().FirstOrDefault();
            if (hardware == null) return base.GetHardwareAliasValue(content);

            // The direct cast throws if the parent is not ISystemModelContent.
            if (((ISystemModelContent)content.Parent).IsConnectorUpstream() && hardware.TryGetValue<string>(DiscoverySymbols.ConnectionHostname, out var networkInterfaceHostname))
            {
                return networkInterfaceHostname;
            }

            // No service, or a null or empty value, falls back to the base result.
            var additionalHardwareAliasValue = hardware.QueryService<HardwareAliasService>().FirstOrDefault()?.GetHardwareAliasValue(hardware);
            return string.IsNullOrEmpty(additionalHardwareAliasValue) 
                ? base.GetHardwareAliasValue(content)
                : additionalHardwareAliasValue;
        }
    }
}
