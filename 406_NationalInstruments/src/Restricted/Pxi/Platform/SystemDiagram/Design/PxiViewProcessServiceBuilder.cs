/*
 * Registers design-time services for PXI chassis, controllers, modules and the desktop kind when a
 * process is built. Build pairs each service instance with the kinds it serves through the helper.
 * Several instances are created once and registered for more than one kind, so those kinds share
 * one object. The imported Host is used both for remote system management registration and to
 * fetch the shared discovery catalog, so composition must set it before Build runs.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Pxi.Platform.SystemDiagram.Design;
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;
using NationalInstruments.RealTime.SystemDiagram.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.Mxi.SystemDiagram.Design;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// This class builds the kind-specific services for core kinds that are not found in the Pxi.Platform plugin
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel", "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel", "http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    internal class PxiViewProcessServiceBuilder : IProcessServiceBuilder
    {
        #region IProcessServiceBuilder Implementation

        /// <summary>
        /// Filled by MEF import; Build reads it at two points and would throw a
        /// NullReferenceException if composition had not set it.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Two command content services are registered for the embedded controller kind: one
            // PXI-specific and one for system controllers in general.
            helper.RegisterService<CommandContentService, PxiEmbeddedControllerKind>(new PxiEmbeddedControllerCommandContentService());
            helper.RegisterService<CommandContentService, PxiEmbeddedControllerKind>(new SystemControllerCommandContentService());
            // The desktop that controls a PXI system shows the controllers' resource manager settings.
            helper.RegisterService<CommandContentService, NationalInstruments.Desktop.SystemModel.DesktopKind>(new PxiDesktopCommandContentService());
            // The real-time embedded controller kind is passed for both type arguments, and this
            // helper method also needs Host.
            RemoteSystemCommandContentUtilities.RegisterRemoteSystemManagementServices<PxiRealTimeEmbeddedControllerKind, PxiRealTimeEmbeddedControllerKind>(Host, helper);
            RealTimeSoftwareUtilities.RegisterRealTimeRequiredSoftwareService<PxiRealTimeEmbeddedControllerKind>(helper);

            helper.RegisterService<CommandContentService, PxiChassisKind>(new PxiChassisCommandContentService());
            helper.RegisterService<CommandContentService, PxiGenericChassisKind>(new PxiGenericChassisCommandContentService());

            // One instance serves the generic chassis, controller and peripheral module kinds; the
            // generic chassis also has its own chassis service registered above.
            var pxiGenericCommandContentService = new PxiGenericCommandContentService();
            helper.RegisterService<CommandContentService, PxiGenericChassisKind>(pxiGenericCommandContentService);
            helper.RegisterService<CommandContentService, PxiGenericControllerKind>(pxiGenericCommandContentService);
            helper.RegisterService<CommandContentService, PxiGenericPeripheralModuleBaseKind>(pxiGenericCommandContentService);

            var pxiGenericHardwareAliasDisplayService = new PxiGenericHardwareAliasDisplayService();
            helper.RegisterService<HardwareAliasDisplayService, PxiGenericChassisKind>(pxiGenericHardwareAliasDisplayService);
            helper.RegisterService<HardwareAliasDisplayService, PxiGenericControllerKind>(pxiGenericHardwareAliasDisplayService);
            helper.RegisterService<HardwareAliasDisplayService, PxiGenericPeripheralModuleBaseKind>(pxiGenericHardwareAliasDisplayService);

            // Shared required software service for controllers, chassis, MXI modules and Ethernet
            // modules; real-time embedded controllers also get one registered through
            // RealTimeSoftwareUtilities above.
            var pxiRequiredSoftwareService = new PxiRequiredSoftwareService();
            helper.RegisterService<RequiredSoftwareService, PxiControllerKind>(pxiRequiredSoftwareService);
            helper.RegisterService<RequiredSoftwareService, PxiChassisKind>(pxiRequiredSoftwareService);
            helper.RegisterService<RequiredSoftwareService, PxiMxiModuleKind>(pxiRequiredSoftwareService);
            helper.RegisterService<RequiredSoftwareService, PxiEthernetModuleKind>(pxiRequiredSoftwareService);

            // Each kind listed here gets the same service, which removes the Find Examples command
            // from its configuration pane.
            var removeFindExamplesCommandContentService = new RemoveFindExamplesCommandContentService();
            helper.RegisterService<CommandContentService, PxiChassisKind>(removeFindExamplesCommandContentService);
            helper.RegisterService<CommandContentService, PxiControllerKind>(removeFindExamplesCommandContentService);
            helper.RegisterService<CommandContentService, PxiMxiModuleKind>(removeFindExamplesCommandContentService);
            helper.RegisterService<CommandContentService, PxiGenericPeripheralModuleBaseKind>(removeFindExamplesCommandContentService);
            helper.RegisterService<CommandContentService, PxiEthernetModuleKind>(removeFindExamplesCommandContentService);

            // Reconfigurable MXI port services are registered for both the module kind and the
            // remote controller kind.
            helper.RegisterReconfigurableMxiPortServices<PxiReconfigurableMxiModuleKind>();
            helper.RegisterReconfigurableMxiPortServices<PxiReconfigurableRemoteControllerKind>();

            helper.RegisterService<LabelService, PxiControllerKind>(new SystemControllerLabelService());

            // The simulated creation support for PXIe chassis is built with the composition host's
            // shared discovery catalog, which is fetched once, at the moment Build runs.
            helper.RegisterService<SimulatedCreationSupportService, PxieChassisKind>(new PxiChassisSimulatedCreationSupportService(Host.GetSharedExportedValue<IDiscoveryCatalog>()));
        }
        #endregion
    }
}
