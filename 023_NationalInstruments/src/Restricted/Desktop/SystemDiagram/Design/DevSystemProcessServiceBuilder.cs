/*
 * Registers services for dev system kind processes under the desktop namespace: a command content
 * service, the system management target navigator as an envoy service, and a context help service.
 * The context help service maps any domain and content to the same ContextHelpHelper.DomainId and
 * takes an item's Name for its second callback.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Desktop.SystemDiagram.Design;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.Desktop.SystemDiagram.Design;
using NationalInstruments.Restricted.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder(DesktopNamespaceSchema.XmlNamespace)]
    internal class DevSystemProcessServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // A single instance of the command content service is passed in here, whereas the
            // navigator on the next line is registered by type.
            helper.RegisterService<CommandContentService, DevSystemKind>(new DevSystemCommandContentService());
            helper.RegisterEnvoyService<ITargetNavigator, DevSystemKind, SystemManagementTargetNavigator>();

            var contextHelpProcessService = new ContextHelpProcessService((domain, content) => ContextHelpHelper.DomainId, c => (c).Name);
            ContextHelpService.RegisterContextHelpService<DevSystemKind>(helper, contextHelpProcessService);
        }
    }
}
