/*
 * Offers names for a new simulated PXI chassis: PXIChassis1 through PXIChassis255, minus any alias
 * already used by a PXI chassis in the given system.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    internal class PxiChassisSimulatedCreationSupportService : SimulatedCreationSupportService
    {
        private readonly IDiscoveryCatalog _discoveryCatalog;

        public PxiChassisSimulatedCreationSupportService(IDiscoveryCatalog discoveryCatalog)
        {
            _discoveryCatalog = discoveryCatalog;
        }

        public override IReadOnlyList<string> GetHardwareNameChoices(string persistentSystemId, XName catalogName)
        {
            var aliases = _discoveryCatalog.Hardware.OfKind<PxiChassisKind>().Where(h => DiscoveryUtilities.IsContentInSystem(h, persistentSystemId))
                .Select(h => h.GetValueOrProvidedSymbolDefault<string>(DiscoverySymbols.HardwareAlias));

            // Except keeps the numeric order and drops taken names; for example, aliases
            // PXIChassis1 and PXIChassis3 leave PXIChassis2, PXIChassis4 … PXIChassis255, and
            // aliases outside this pattern change nothing.
            return Enumerable.Range(1, 255).Select(x => $"PXIChassis{x}").Except(aliases).ToList();
        }
    }
}
