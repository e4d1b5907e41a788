/*
 * Copies discovered symbols through the base service, then makes each diagram MXI bank hold the
 * same connector configurations as the discovered bank paired with it by position.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Mxi.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.SystemManagement
{
    /// <summary>
    /// Defines the behavior for updating the configuration of a MXI module to match what has been discovered.
    /// </summary>
    public sealed class ReconfigurableMxiModuleUpdateService : ModuleUpdateSymbolCopierService
    {
        public override void UpdateDiagramProcessToMatchDiscovery(IFacade facade, IProcess discoveryProcess,
            IProcess diagramProcess)
        {
            base.UpdateDiagramProcessToMatchDiscovery(facade, discoveryProcess, diagramProcess);
            var configDiscoveryModule = MxiDeviceConnectorConfigurator.GetFor(discoveryProcess);
            var configDiagramModule = MxiDeviceConnectorConfigurator.GetFor(diagramProcess);

            var configPairs = configDiscoveryModule.BankConfigurators.Zip(configDiagramModule.BankConfigurators);
            foreach (var (bankDiscovery, bankDiagram) in configPairs)
            {
                var idealComposition = bankDiscovery.ExistingConnectors.ToHashSet();
                // Snapshot taken so that removing connectors inside the loop does not change the
                // sequence being iterated.
                var currentComposition = bankDiagram.ExistingConnectors.ToList();

                foreach (var currConnConfig in currentComposition)
                {
                    // Remove returns true only for a configuration present in discovery, and
                    // leaves the set holding just those still missing. Example: discovered {A, B},
                    // diagram {B, C}: B is kept, C is removed, and A remains to create.
                    bool isKeeper = idealComposition.Remove(currConnConfig);
                    if (isKeeper == false)
                        bankDiagram.RemoveConnector(currConnConfig);
                }
                
                // Only configurations that discovery has and the diagram lacked reach this loop.
                foreach (var connConfigToCreate in idealComposition)
                {
                    // Resulting connector configurator might be discarded if we created one that is incompatible
                    bankDiagram.CreateConnector(connConfigToCreate);
                }
            }
        }
    }
}
