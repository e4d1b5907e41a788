/*
 * Registers the DAQ plug-in's services against DAQ hardware kinds. One instance of each service is
 * created and shared by every kind it is registered for. The alias service, match comparer and
 * alias checker go to the five main kinds through RegisterServiceToMainDaqKinds. The resource
 * change service goes to six kinds, including accessories and FieldDAQ devices but not chassis.
 * Power-up state command content goes to four module and device kinds, and powered sensor command
 * content goes only to FieldDAQ devices.
 */
namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    using System.ComponentModel.Composition;

    using NationalInstruments.SourceModel;
    using NationalInstruments.SystemApi.SystemManagement;
    using NationalInstruments.SystemDiagram.SourceModel;
    using NationalInstruments.SystemManagement;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.Internal;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
    using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
    using NationalInstruments.MetaDiagram.Design;

    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")]
    internal class DaqServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // This single instance serves all five main kinds, so any state it holds is shared
            // between them.
            var aliasService = new DaqHardwareAliasService();
            // The type argument is the key the service is registered under, here the base
            // HardwareAliasService.
            RegisterServiceToMainDaqKinds<HardwareAliasService>(helper, aliasService);

            var daqHardwareMatchChangeService = new DaqSystemApiResourceChangeService();
            // Chassis get no resource change service, while accessories and FieldDAQ devices,
            // which are not among the main kinds, do.
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<CompactDAQModuleKind>(helper, daqHardwareMatchChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DAQDesktopModuleKind>(helper, daqHardwareMatchChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DAQDeviceKind>(helper, daqHardwareMatchChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DAQPXIModuleKind>(helper, daqHardwareMatchChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DAQAccessoryKind>(helper, daqHardwareMatchChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<FieldDAQDeviceKind>(helper, daqHardwareMatchChangeService);

            var daqPowerUpStatesCommandContentService = new DaqPowerUpStatesCommandContentService();
            helper.RegisterService<CommandContentService, CompactDAQModuleKind>(daqPowerUpStatesCommandContentService);
            helper.RegisterService<CommandContentService, DAQDesktopModuleKind>(daqPowerUpStatesCommandContentService);
            helper.RegisterService<CommandContentService, DAQDeviceKind>(daqPowerUpStatesCommandContentService);
            helper.RegisterService<CommandContentService, DAQPXIModuleKind>(daqPowerUpStatesCommandContentService);

            // FieldDAQ devices get powered sensor command content instead of the power-up states
            // content.
            var daqPoweredSensorStatesCommandContentService = new DaqPoweredSensorStatesCommandContentService();
            helper.RegisterService<CommandContentService, FieldDAQDeviceKind>(daqPoweredSensorStatesCommandContentService);

            // Registered for the same kinds as the alias service, so accessories and FieldDAQ
            // devices get no DAQ comparer from this builder.
            var comparer = new DaqProductMatchComparer();
            RegisterServiceToMainDaqKinds<IHardwareMatchComparer>(helper, comparer);

            var daqHardwareAliasChecker = new DaqHardwareAliasChecker();
            // The alias checker is registered under ErrorDetector for the main kinds.
            RegisterServiceToMainDaqKinds<ErrorDetector>(helper, daqHardwareAliasChecker);
        }

        /// <summary>
        /// The service is passed as object, so nothing checks at compile time that it is a
        /// TService; the caller must pair them correctly.
        /// </summary>
        private static void RegisterServiceToMainDaqKinds<TService>(IKindServiceBuilderHelper helper, object service)
            where TService : class
        {
            helper.RegisterService<TService, DAQDeviceKind>(service);
            helper.RegisterService<TService, DAQPXIModuleKind>(service);
            helper.RegisterService<TService, DAQDesktopModuleKind>(service);
            helper.RegisterService<TService, CompactDAQModuleKind>(service);
            // Chassis are included here, but not in the resource change or command content
            // registrations.
            helper.RegisterService<TService, DAQChassisKind>(service);
        }
    }
}
