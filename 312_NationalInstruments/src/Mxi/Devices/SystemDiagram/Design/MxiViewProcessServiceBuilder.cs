/*
 * Registers MXI device services with the process service builder that is identified by the
 * SystemModel namespace URI in its attribute. Build creates one
 * RemoveFindExamplesCommandContentService and registers it as the CommandContentService for both
 * PciMxiModuleKind and SwitchboxKind. It then attaches a hardware match comparer, a module update
 * customization service and the reconfigurable MXI port services to
 * PciReconfigurableMxiModuleKind.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Mxi.Devices.SystemDiagram.Design;
using NationalInstruments.Mxi.Devices.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.Mxi.Devices.SystemDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.Mxi.SystemManagement;
using NationalInstruments.Core;
using NationalInstruments.Mxi.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Mxi.Devices.SystemDiagram.Design
{
    /// <summary>
    /// CreationPolicy.Shared makes the composition container supply a single builder instance to
    /// every importer.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/Mxi.Devices.LabVIEW.Extensions/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class MxiViewProcessServiceBuilder : IProcessServiceBuilder
    {
        #region IProcessServiceBuilder Implementation
        /// <summary>
        /// Calls methods on <see cref="helper"/> to register services.
        /// </summary>
        /// <param name="helper">Helper object that provides methods to register the
        /// services. <see cref="IKindServiceBuilderHelper"/></param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // One instance backs both kinds registered next, so any state it holds is shared
            // between module and switchbox items.
            RemoveFindExamplesCommandContentService removeCommandContentService = new RemoveFindExamplesCommandContentService();
            helper.RegisterService<CommandContentService, PciMxiModuleKind>(removeCommandContentService);
            helper.RegisterService<CommandContentService, SwitchboxKind>(removeCommandContentService);
            // This and the next two registrations target only the reconfigurable kind, so
            // PciMxiModuleKind and SwitchboxKind receive just the command content service.
            helper.RegisterService<IHardwareMatchComparer, PciReconfigurableMxiModuleKind>(new ReconfigurableMxiModuleMatchComparer());
            helper.RegisterService<IModuleUpdateCustomizationService, PciReconfigurableMxiModuleKind>(new ReconfigurableMxiModuleUpdateService());
            helper.RegisterReconfigurableMxiPortServices<PciReconfigurableMxiModuleKind>();
        }
        #endregion IProcessServiceBuilder Implementation
    }
}
