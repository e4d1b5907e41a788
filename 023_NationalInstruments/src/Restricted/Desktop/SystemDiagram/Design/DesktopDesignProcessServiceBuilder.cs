/*
 * Registers the design-time services for desktop systems whenever Build is called on it.
 * DesktopKind gets two command content services, one for the desktop and one for the system
 * controller, plus a port management service and a label service. DesktopModuleKind gets its own
 * command content service. Online help is wired through two context help services that share one
 * domain id: DesktopKind content is looked up by its own name, and DesktopHostKind content by the
 * name of its parent. The builder is NonShared, so each composition gets a new builder instance.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Desktop.SystemDiagram.Design;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// ProcessServiceBuilder that builds services for Desktop systems.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    class DesktopDesignProcessServiceBuilder : IProcessServiceBuilder
    {
        #region Methods

        /// <summary>
        /// Builds the domain mapping services and adds them to the ProcessServiceBuilderHelper.
        /// </summary>
        /// <param name="helper">The target IProcessServiceBuilderHelper</param> 
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterService<NationalInstruments.MetaDiagram.Design.CommandContentService, DesktopKind>(new DesktopCommandContentService());
            // This registration uses the same service type and kind as the line above, so
            // DesktopKind has two command content services registered in this order.
            helper.RegisterService<NationalInstruments.MetaDiagram.Design.CommandContentService, DesktopKind>(new SystemControllerCommandContentService());

            // DesktopPortManagementService looks up the connectors of a process's first
            // DesktopHostKind subprocess, not those of the process itself.
            helper.RegisterService<PortManagementService, DesktopKind>(new DesktopPortManagementService());
            helper.RegisterService<LabelService, DesktopKind>(new SystemControllerLabelService());
            helper.RegisterService<NationalInstruments.MetaDiagram.Design.CommandContentService, DesktopModuleKind>(new DesktopModuleCommandContentService());

            // Registering for DesktopKind for online help.
            helper.RegisterContextHelpService<DesktopKind>(new ContextHelpProcessService(
               (domain, content) => ContextHelpHelper.DomainId,
               content => content.Name));

            // Registering for HostType for online help.
            helper.RegisterContextHelpService<DesktopHostKind>(new ContextHelpProcessService(
               (domain, content) => ContextHelpHelper.DomainId,
               content => content.Parent.Name));
        }
        #endregion
    }
}
