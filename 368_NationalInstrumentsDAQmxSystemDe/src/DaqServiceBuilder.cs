/*
 * Registers the DAQmx plugin's services for its system model content kinds, so each kind can look
 * up the service instance registered for a given service type. Build creates a single instance of
 * each service and registers that same instance for every kind it serves.
 * RegisterServiceToMainDaqKinds covers the five main device kinds: DAQ devices, PXI modules,
 * desktop modules, CompactDAQ modules and chassis. Other services are registered kind by kind.
 * CompactDAQ modules get the most services, including label, model swap and lock status services
 * that no other kind receives here.
 */
using System.ComponentModel.Composition;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.Internal;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDesigner.Plugin.Internal;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemDiagram;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin
{
    /// <summary>
    /// Service builder for the DAQmx plugin
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/DAQmx.SystemDesigner.Plugin/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class DaqServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Implements the <see cref="IProcessServiceBuilder"/> interface to build the process service.
        /// </summary>
        /// <param name="helper">Helper for building process services.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            #region DeviceManger Services

            var daqHardwareAliasService = new DaqHardwareAliasService();
            var daqHardwareAliasValidationService = new DaqHardwareAliasValidationService();
            // The alias service and the alias name validation service are both registered for the
            // five main kinds, so alias handling covers the same set of content.
            RegisterServiceToMainDaqKinds<HardwareAliasService>(helper, daqHardwareAliasService);
            RegisterServiceToMainDaqKinds<IValidateNameService>(helper, daqHardwareAliasValidationService);
            #endregion DeviceManger Services

            #region Modular system api
            // One resource change instance serves seven kinds. These include the accessory,
            // network chassis and FieldDAQ kinds, which are outside the main kinds, but not
            // DAQChassisKind.
            var daqSystemApiResourceChangeService = new DaqSystemApiResourceChangeService();
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<CompactDAQModuleKind>(helper, daqSystemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DAQDesktopModuleKind>(helper, daqSystemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DAQDeviceKind>(helper, daqSystemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DAQPXIModuleKind>(helper, daqSystemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<DAQAccessoryKind>(helper, daqSystemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<CompactDAQNetworkChassisKind>(helper, daqSystemApiResourceChangeService);
            SystemApiKindServiceUtilities.RegisterSystemApiResourceChangeService<FieldDAQDeviceKind>(helper, daqSystemApiResourceChangeService);
            #endregion Modular system api

            #region Common Daq Services
            // The power-up states command service covers the four module and device kinds, but not
            // chassis, accessory or FieldDAQ kinds.
            var daqCommandContentService = new DaqPowerUpStatesCommandContentService();
            helper.RegisterService<CommandContentService, CompactDAQModuleKind>((CommandContentService)daqCommandContentService);
            helper.RegisterService<CommandContentService, DAQDesktopModuleKind>((CommandContentService)daqCommandContentService);
            helper.RegisterService<CommandContentService, DAQDeviceKind>((CommandContentService)daqCommandContentService);
            helper.RegisterService<CommandContentService, DAQPXIModuleKind>((CommandContentService)daqCommandContentService);

            var daqPoweredSensorStatesCommandContentService = new DaqPoweredSensorStatesCommandContentService();
            // FieldDAQDeviceKind is registered with this service and, below, with the network
            // device service, both under the CommandContentService type.
            helper.RegisterService<CommandContentService, FieldDAQDeviceKind>((CommandContentService)daqPoweredSensorStatesCommandContentService);
            #endregion Common Daq Services

            #region Network Daq Services

            var daqNetworkDeviceCommandContentService = new DaqNetworkDeviceCommandContentService();
            helper.RegisterService<CommandContentService, CompactDAQNetworkChassisKind>((CommandContentService)daqNetworkDeviceCommandContentService);
            helper.RegisterService<CommandContentService, FieldDAQDeviceKind>((CommandContentService)daqNetworkDeviceCommandContentService);

            #endregion Network Daq Services

            #region CompactDaqModule Services
            var compactDaqModuleConfigurator = new CompactDaqModuleSearchableConfigurator();
            helper.RegisterService<SystemModelSearchableConfigurator, CompactDAQModuleKind>(compactDaqModuleConfigurator);
            #endregion CompactDaqModule Services
            var daqMatchComparer = new DaqProductMatchComparer();
            // The DAQmx comparer, with its case-insensitive symbol comparison and capability-based
            // symbol sets, serves as the hardware match comparer for the main kinds.
            RegisterServiceToMainDaqKinds<IHardwareMatchComparer>(helper, daqMatchComparer);

            var daqAliasChecker = new DaqHardwareAliasChecker();
            // The alias checker is registered as an error detector for the same main kinds that
            // receive the alias service and validation service.
            RegisterServiceToMainDaqKinds<ErrorDetector>(helper, daqAliasChecker);

            helper.RegisterService<LabelService, CompactDAQModuleKind>((LabelService)new CompactDaqModuleLabelService());
            helper.RegisterService<ModelSwapCustomizationService, CompactDAQModuleKind>(new DaqModuleModelSwapCustomizationService());
            helper.RegisterService<ILockStatusProvider, CompactDAQModuleKind>(new DaqModuleLockStatusProvider());
        }

        /// <summary>
        /// The service is passed as an object, so nothing here checks at compile time that it
        /// implements TService; each caller must pass an instance of the matching type.
        /// </summary>
        private static void RegisterServiceToMainDaqKinds<TService>(IKindServiceBuilderHelper helper, object service) where TService : class
        {
            helper.RegisterService<TService, DAQDeviceKind>(service);
            helper.RegisterService<TService, DAQPXIModuleKind>(service);
            helper.RegisterService<TService, DAQDesktopModuleKind>(service);
            helper.RegisterService<TService, CompactDAQModuleKind>(service);
            // DAQChassisKind receives services only through this helper; it gets no direct
            // registrations in Build.
            helper.RegisterService<TService, DAQChassisKind>(service);
        }
    }
}
