/*
 * Registers a context menu items service for DesktopHostKind elements. That service's only item is
 * the rename-to-custom-label command, titled with the user rename label from the system diagram
 * constants.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.Desktop.SystemDiagram.Design
{
    /// <summary>
    /// ProcessServiceBuilder that registers the context menu items service for desktop hosts.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Desktop/SystemModel")]
    class DesktopHostContextMenuItemsServiceBuilder : IProcessServiceBuilder
    {
        /// <inheritdoc/>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterContextMenuItemsService<DesktopHostKind>(new DesktopHostContextMenuItemsService());
        }
    }
}
