/*
 * Registers the switch plugin's services for each content kind whenever the process service
 * builder runs for this plugin's system model namespace. Hardware content services, an error
 * detector for DAQmx modules, and command content services are registered by kind, and several
 * kinds get more than one command content service. The two PXI module service instances differ
 * only in their flags: the one for carriers and CA4 modules shows the topology read-only and
 * offers no channel configuration, while the DAQmx one allows both.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.Switch.SystemDesign.SystemModel;
using System.ComponentModel.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Switch.SystemDesign.SystemDiagram
{
    /// <summary>
    /// With the shared creation policy, the composition container reuses a single builder instance.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared), ProcessServiceBuilder("http://www.ni.com/Switch.SystemDesign.plugin/SystemModel")]
    public class SwitchSystemDiagramServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<ISystemHardwareContentService, SwitchBlockCardKind>(new SwitchBlockCardContentService());
            helper.RegisterService<ISystemHardwareContentService, SwitchBlockDeviceKind>(new SwitchBlockDeviceContentService());

            // The topology validity check is registered only for DAQmx modules.
            helper.RegisterService<ErrorDetector, SwitchPxiModuleDAQmxKind>(new SwitchModuleErrorDetector());
            
            helper.RegisterService<CommandContentService, SwitchBlockCarrierKind>(new SwitchBlockCarrierCommandContentService());
            helper.RegisterService<CommandContentService, SwitchBlockCardKind>(new SwitchBlockCardCommandContentService());
            helper.RegisterService<CommandContentService, SwitchBlockDeviceKind>(new SwitchBlockDeviceCommandContentService());

            // One instance serves both carrier and CA4 kinds, so its topology appears as static
            // text and Configure Channels is omitted.
            SwitchPxiModuleCommandContentService pxiModuleCommandContentService = new SwitchPxiModuleCommandContentService(topologyIsWritable:false, canConfigureChannels:false);
            helper.RegisterService<CommandContentService, SwitchBlockCarrierKind>(pxiModuleCommandContentService);
#pragma warning disable deprecation
            helper.RegisterService<CommandContentService, SwitchPxiModuleCA4Kind>(pxiModuleCommandContentService);
#pragma warning restore deprecation
            // DAQmx modules get their own instance with a selectable topology and the Configure
            // Channels command.
            helper.RegisterService<CommandContentService, SwitchPxiModuleDAQmxKind>(new SwitchPxiModuleCommandContentService(topologyIsWritable: true, canConfigureChannels: true));
            // A single device command service is shared by the device, DAQmx and CA4 kinds, in
            // addition to the kind-specific services above.
            SwitchDeviceCommandContentService switchDeviceCommandContentService = new SwitchDeviceCommandContentService();
            helper.RegisterService<CommandContentService, SwitchBlockDeviceKind>(switchDeviceCommandContentService);
            helper.RegisterService<CommandContentService, SwitchPxiModuleDAQmxKind>(switchDeviceCommandContentService);
#pragma warning disable deprecation
            helper.RegisterService<CommandContentService, SwitchPxiModuleCA4Kind>(switchDeviceCommandContentService);
#pragma warning restore deprecation
        }
    }
}
