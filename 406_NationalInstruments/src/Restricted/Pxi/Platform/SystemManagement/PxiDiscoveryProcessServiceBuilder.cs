/*
 * Registers PXI discovery services against system-model kinds for processes in the three
 * namespaces named on the attribute. Build binds hardware match comparers to chassis, generic
 * peripheral module, controller and reconfigurable remote controller kinds, then resource change
 * services to chassis, desktop and embedded controller kinds, and finally a hardware distribution
 * warning provider to chassis.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.Mxi.SystemManagement;
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Diagnosis.Core;
using PxiSystemModel = NationalInstruments.Pxi.SystemModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// The shared creation policy makes the composition container hand out one builder instance to
    /// every importer.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel",
        "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel",
        "http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    internal class PxiDiscoveryProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Each call creates a new service instance and binds it to the kind given as the second
        /// type argument.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<IHardwareMatchComparer, PxiSystemModel.PxiChassisKind>(new PxiChassisMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, PxiSystemModel.PxiGenericPeripheralModuleBaseKind>(new PxiGenericModuleMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, PxiSystemModel.PxiControllerKind>(new PxiControllerMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, PxiReconfigurableRemoteControllerKind>(new ReconfigurableMxiModuleMatchComparer());

            // register resource changed services
            helper.RegisterSystemApiResourceChangeService<PxiSystemModel.PxiChassisKind>(new PxiChassisResourceChangeService());

            // Desktop hosts and embedded PXI controllers use the same resource change service
            // type, but each kind gets its own instance.
            helper.RegisterSystemApiResourceChangeService<DesktopKind>(new PxiControllerResourceChangeService());
            helper.RegisterSystemApiResourceChangeService<PxiSystemModel.PxiEmbeddedControllerKind>(new PxiControllerResourceChangeService());

            // Only the chassis kind receives a distribution warning provider.
            helper.RegisterService<IHardwareDistributionWarningProvider, PxiSystemModel.PxiChassisKind>(new PxiChassisHardwareDistributionWarningProvider());
        }
    }
}
