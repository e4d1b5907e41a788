/*
 * Registers the PXI discovery services with the process service helper, one registration per
 * service type and hardware kind. The helper gets a secondary creation service for generic
 * chassis, hardware match comparers for chassis, slots, controllers and peripheral modules, module
 * update customization, System API resource change handlers and a chassis warning provider. A
 * single shared instance serves all callers, so every service object created in Build is made once
 * and then reused for its kinds.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Mxi.SystemManagement;
using NationalInstruments.Pxi.SystemModel;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Restricted.Pxi.Platform.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
namespace NationalInstruments.Pxi.Platform.SystemManagement
{
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder(
        "http://www.ni.com/Pxi.Framework.LabVIEW.Extensions/SystemModel",
        "http://www.ni.com/Pxi.Platform.LabVIEW.Extensions/SystemModel",
        "http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    internal class PxiDiscoveryProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Generic chassis get a second creation pass, which adds or removes slot content to
            // match the slot count the hardware reports.
            helper.RegisterService<SecondaryCreationService<ISystemApiBackEnd>, PxiGenericChassisKind>(new PxiGenericChassisSecondaryCreationService());
            helper.RegisterService<IHardwareMatchComparer, PxiChassisKind>(new PxiChassisMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, PxiGenericChassisKind>(new PxiGenericChassisMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, PxiGenericChassisSlotKind>(new PxiChassisSlotMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, PxiControllerKind>(new PxiControllerMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, PxiGenericControllerKind>(new PxiGenericControllerMatchComparer());
            helper.RegisterService<IHardwareMatchComparer, PxiGenericPeripheralModuleBaseKind>(new PxiGenericHardwareMatchComparer());

            // One comparer instance covers both reconfigurable kinds, so remote controllers and
            // MXI modules are matched by the same logic and the same object.
            var mxiModuleMathComparer = new ReconfigurableMxiModuleMatchComparer();
            helper.RegisterService<IHardwareMatchComparer, PxiReconfigurableRemoteControllerKind>(mxiModuleMathComparer);
            helper.RegisterService<IHardwareMatchComparer, PxiReconfigurableMxiModuleKind>(mxiModuleMathComparer);

            // As with the comparer above, a single update service object is shared by the remote
            // controller and MXI module kinds.
            var mxiCustomizationService = new ReconfigurableMxiModuleUpdateService();
            helper.RegisterService<IModuleUpdateCustomizationService, PxiReconfigurableRemoteControllerKind>(mxiCustomizationService);
            helper.RegisterService<IModuleUpdateCustomizationService, PxiReconfigurableMxiModuleKind>(mxiCustomizationService);
            helper.RegisterSystemApiResourceChangeService<PxiChassisKind>(new PxiChassisResourceChangeService());
            // The desktop kind and the embedded controller kind each get their own controller
            // resource change service object, of the same type.
            helper.RegisterSystemApiResourceChangeService<NationalInstruments.Desktop.SystemModel.DesktopKind>(new PxiControllerResourceChangeService());
            helper.RegisterSystemApiResourceChangeService<PxiEmbeddedControllerKind>(new PxiControllerResourceChangeService());
            helper.RegisterService<IHardwareDistributionWarningProvider, PxiChassisKind>(new PxiChassisHardwareDistributionWarningProvider());
        }
    }
}
