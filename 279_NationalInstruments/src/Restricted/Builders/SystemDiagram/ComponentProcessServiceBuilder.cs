/*
 * Registers the component kind's services for a process: command content, context menu items,
 * system hardware content, icon, SCT content and process-backed palette content. Composition
 * creates one shared instance and injects the host. Each Build call creates new service objects,
 * and only the palette content service gets the host.
 */
using NationalInstruments.Builders.SystemDiagram;
using NationalInstruments.Builders.SystemDiagram.Design;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.ComponentModel.Composition;

namespace NationalInstruments.Restricted.Builders.SystemDiagram
{
    [ProcessServiceBuilder("http://www.ni.com/Builders/SystemDesigner/SystemModel")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class ComponentProcessServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// The host is kept only so it can be handed to the palette content service in Build.
        /// </summary>
        private readonly ICompositionHost _host;

        [ImportingConstructor]
        public ComponentProcessServiceBuilder(ICompositionHost host)
        {
            _host = host;
        }

        /// <summary>
        /// Called to register the custom services this Process needs.
        /// </summary>
        /// <param name="helper">Process Service Builder Helper.</param>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<CommandContentService, ComponentKind>(new ComponentProcessCommandContentService());
            helper.RegisterContextMenuItemsService<ComponentKind>(new ComponentProcessContextMenuItemsService());
            helper.RegisterService<ISystemHardwareContentService, ComponentKind>(new SourceModel.ComponentSystemContentService());
            helper.RegisterService<SystemDiagramIconService, ComponentKind>(new SourceModel.ComponentIconService());
            // The SCT content service is built with the ComponentKind instance looked up from the
            // helper, not a new kind.
            var sctContentService = new SourceModel.ComponentSctContentService(helper.GetKind<ComponentKind>());
            helper.RegisterService<ISystemDocumentSctContentService, ComponentKind>(sctContentService);
            helper.RegisterService<IProvideProcessBackedPaletteContent, ComponentKind>(new ComponentProcessBackedPaletteContentService(_host));
        }
    }
}
