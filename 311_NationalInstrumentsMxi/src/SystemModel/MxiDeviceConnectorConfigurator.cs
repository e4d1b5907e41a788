using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;

using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemModel
{
    /// <summary>
    /// Keeps track of connectors and provides methods to facilitate modifying reconfigurable banks.
    /// </summary>
    public class MxiDeviceConnectorConfigurator
    {
        /// <summary>
        /// An empty instance of <see cref="MxiDeviceConnectorConfigurator"/>.
        /// </summary>
        public static readonly MxiDeviceConnectorConfigurator Empty = new MxiDeviceConnectorConfigurator();

        private readonly ISystemModelContent _content;

        /// <summary>
        /// Gets an instance of <see cref="MxiDeviceConnectorConfigurator"/> for the given content.
        /// </summary>
        /// <param name="content">Content to create instance for.</param>
        /// <returns>A <see cref="MxiDeviceConnectorConfigurator"/> for the given content.</returns>
        public static MxiDeviceConnectorConfigurator GetFor(ISystemModelContent content)
        {
            // The lookup climbs to the nearest hardware ancestor. Content outside any hardware
            // gets Empty.
            var hardware = content.SelfAndAncestorContent.OfKind<HardwareKind>().FirstOrDefault();
            var reconfigurableBanks = hardware?.SelfAndDescendantContent.OfKind<ReconfigurableMxiBankKind>() ?? Enumerable.Empty<ISystemModelContent>();
            if (!reconfigurableBanks.Any())
            {
                return Empty;
            }
            else if (content.FindSystemModelFacade() == null)
            {
                return new MxiDeviceConnectorConfigurator(hardware);
            }
            else
            {
                // The cache is keyed on the hardware rather than the passed content, so every
                // content under the same hardware shares one configurator.
                return content.Curator.Host
                    .GetSharedExportedValue<MxiDeviceConnectorConfiguratorCache>()
                    .GetConfigurator(hardware);
            }
        }

        private MxiDeviceConnectorConfigurator()
        {
            BankConfigurators = Enumerable.Empty<MxiBankConfigurator>();
        }

        internal MxiDeviceConnectorConfigurator(ISystemModelContent content)
        {
            _content = content;
            // The result is materialized once, so bank start indexes are computed in order a
            // single time and reused.
            BankConfigurators = GetBankConfigurators().ToList();
        }

        private IEnumerable<MxiBankConfigurator> GetBankConfigurators()
        {
            var banks = _content.SelfAndDescendantContent.OfKind<ReconfigurableMxiBankKind>().Cast<IProcess>();
            int startIndex = 0;
            foreach (var bank in banks)
            {
                yield return new MxiBankConfigurator(bank, startIndex);
                // Each bank starts where the previous one ends. Banks of width 4 and 8 get start
                // indexes 0 and 4, and a third bank would start at 12.
                startIndex += bank.GetValue<int>(MxiSymbols.AvailableLinkWidth);
            }
        }

        /// <summary>
        /// Gets MXI bank configurators for this device.
        /// </summary>
        public IEnumerable<MxiBankConfigurator> BankConfigurators { get; }

        /// <summary>
        /// Gets the starting downstream MXI index for the given connector.
        /// </summary>
        public int GetConnectorStartIndex(ISystemModelContent connector)
        {
            return GetBankStartIndex(connector) +
                   connector.GetValueOrProvidedSymbolDefault(MxiSymbols.LinkOffset);
        }

        /// <summary>
        /// Gets the starting downstream MXI index for the bank the connector is on.
        /// </summary>
        public int GetBankStartIndex(ISystemModelContent connector)
        {
            // A connector whose parent is not a known bank falls back to 0.
            return BankConfigurators.FirstOrDefault(x => x.BankContent == connector.Parent)?.StartIndex ?? 0;
        }

        /// <summary>
        /// Gets the downstream MXI width for the bank the connector is on.
        /// </summary>
        public int GetBankMaxWidth(ISystemModelContent connector)
        {
            var bankConfiguration = BankConfigurators.FirstOrDefault(x => x.BankContent == connector.Parent);
            if (bankConfiguration == null)
            {
                return 0;
            }

            return bankConfiguration.BankContent.GetValueOrProvidedSymbolDefault(MxiSymbols.AvailableLinkWidth);
        }
    }

    [Export(typeof(MxiDeviceConnectorConfiguratorCache)), PartCreationPolicy(CreationPolicy.Shared)]
    internal class MxiDeviceConnectorConfiguratorCache
    {
        /// <summary>
        /// The keys are weakly held, so configurators for discarded hardware can be released. A
        /// cached configurator is never rebuilt for the same key.
        /// </summary>
        private WeakKeyDictionary<ISystemModelContent, MxiDeviceConnectorConfigurator> _cache =
            new WeakKeyDictionary<ISystemModelContent, MxiDeviceConnectorConfigurator>();

        public MxiDeviceConnectorConfigurator GetConfigurator(ISystemModelContent content)
        {
            if (!_cache.TryGetValue(content, out var configurator))
            {
                configurator = new MxiDeviceConnectorConfigurator(content);
                _cache[content] = configurator;
            }

            return configurator;
        }
    }
}
