/*
 * A shared composition part registers the design-time services for GPIB hardware kinds when
 * process services are built. The connector kind receives the connector configuration content
 * service and the driver service. Each of the five interface kinds receives the same command
 * content, alias display, driver and context help instances through RegisterGpibInterfaceServices.
 * The connector and every interface kind share one driver service instance. ENET-1000 devices are
 * additionally registered with the ENET command content service.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Gpib.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SystemDiagram.Design;
using Resources = NationalInstruments.Gpib.Resources.LocalizedStrings;
using NationalInstruments.Gpib.SystemModel;

namespace NationalInstruments.Gpib.Design
{
    /// <summary>
    /// A process service builder used to register GPIB hardware view services.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared), ProcessServiceBuilder(
        "http://www.ni.com/Gpib/SystemModel",
        "http://www.ni.com/SystemDesigner/Common/SystemModel")]
    internal class GpibHardwareViewProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc />
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // Created once and used both for the connector kind and for all five interface kinds.
            var gpibDriverService = new GpibHardwareDriverService();
            helper.RegisterService<CommandContentService, GpibConnectorKind>(new GpibConnectorConfigCommandContentService());
            helper.RegisterService<IHardwareDriverService, GpibConnectorKind>(gpibDriverService);

            // One instance of each of these services is shared by every interface kind registered
            // below.
            var gpibCommandContentService = new GpibInterfaceCommandContentService();
            // 341 reads the interfaces' alias settings from their alias display service.
            var gpibAliasDisplayService = new GpibInterfaceHardwareAliasDisplayService();

            // The domain argument is ignored; the help domain name comes only from the content's
            // model name.
            IContextHelpProcessService gpibContextHelpService = new ContextHelpProcessService(
                (domain, content) => GetGpibHardwareContextHelpDomainName(content),
                "Model");

            RegisterGpibInterfaceServices<GpibDesktopModuleKind>(helper, gpibCommandContentService, gpibAliasDisplayService, gpibDriverService, gpibContextHelpService);
            RegisterGpibInterfaceServices<GpibPxiModuleKind>(helper, gpibCommandContentService, gpibAliasDisplayService, gpibDriverService, gpibContextHelpService);
            RegisterGpibInterfaceServices<GpibUsbDeviceKind>(helper, gpibCommandContentService, gpibAliasDisplayService, gpibDriverService, gpibContextHelpService);
            RegisterGpibInterfaceServices<GpibExpressCardModuleKind>(helper, gpibCommandContentService, gpibAliasDisplayService, gpibDriverService, gpibContextHelpService);
            RegisterGpibInterfaceServices<GpibEnet1000DeviceKind>(helper, gpibCommandContentService, gpibAliasDisplayService, gpibDriverService, gpibContextHelpService);
            // This is a second CommandContentService registration for the ENET-1000 kind, made
            // after the shared interface service was registered for it on the line above.
            helper.RegisterService<CommandContentService, GpibEnet1000DeviceKind>(new GpibEnetCommandContentService());
        }

        /// <summary>
        /// For example, a model name "A/B" gives "A-B", and content with no model name gives the
        /// empty string.
        /// </summary>
        private static string GetGpibHardwareContextHelpDomainName(ISystemModelContent content)
        {
            // The model name may contain a character that is invalid for help domains.
            return SystemDocumentContentUtilities.GetModelName(content)?.Replace('/', '-') ?? string.Empty;
        }

        /// <summary>
        /// Registers the command, alias display, driver and context help services for one hardware kind.
        /// </summary>
        private static void RegisterGpibInterfaceServices<TKind>(
            IProcessServiceBuilderHelper helper,
            CommandContentService commandService,
            HardwareAliasDisplayService aliasDisplayService,
            IHardwareDriverService driverService,
            IContextHelpProcessService contextHelpService)
            where TKind : HardwareKind
        {
            // All four registrations are keyed on the same TKind, so each kind gets the full set
            // of services.
            helper.RegisterService<CommandContentService, TKind>(commandService);
            helper.RegisterService<HardwareAliasDisplayService, TKind>(aliasDisplayService);
            helper.RegisterService<IHardwareDriverService, TKind>(driverService);
            // Context help goes through ContextHelpService's static helper instead of a direct
            // RegisterService call.
            ContextHelpService.RegisterContextHelpService<TKind>(helper, contextHelpService);
        }
    }
}
