using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// This is an implementation of an <see cref="IModuleUpdateCustomizationService"/> used to copy relevant Symbols during a module update customization service. 
    /// </summary>
    public class ModuleUpdateSymbolCopierService : IModuleUpdateCustomizationService
    {
        /// <inheritdoc/>
        public virtual void UpdateDiagramProcessToMatchDiscovery(IFacade facade, IProcess discoveryProcess, IProcess diagramProcess)
        {
            // Only the symbols used for hardware matching are copied; the rest of the diagram
            // process is left to other customization services. The method is virtual so that a
            // subclass can copy more.
            HardwareMatchmaker.CopySymbolsRelevantForMatching(facade, discoveryProcess, diagramProcess);
        } 
    }
}
