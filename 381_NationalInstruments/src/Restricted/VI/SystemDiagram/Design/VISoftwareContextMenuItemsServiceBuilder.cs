using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.SystemModel;

namespace NationalInstruments.Restricted.VI.SystemDiagram.Design
{
    /// <summary>
    /// Builds context menu items service for VI SD Envoys. These items appear when a
    /// VI envoy is right clicked in the diagram surface of SD.
    /// </summary>
    [PartCreationPolicy(CreationPolicy.Shared)]
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Vi")]
    internal class VISoftwareContextMenuItemsServiceBuilder : IProcessServiceBuilder
    {
        /// <summary>
        /// Exports the SD menu items service for VI Kind.
        /// </summary>
        public void Build(IProcessServiceBuilderHelper helper)
        {
            // The service is registered only for VIKind, so envoys of other kinds get none of
            // these open commands.
            helper.RegisterContextMenuItemsService<VIKind>(new VISoftwareContextMenuItemsService());
        }

        /// <summary>
        /// This is defined as a private nested class to avoid exporting an
        /// object with ambiguous methods. This class implements a
        /// context menu items service for VI Kind.
        /// </summary>
        private class VISoftwareContextMenuItemsService : SystemHardwareSoftwareContextMenuItemsService
        {
            /// <summary>
            /// This replaces the generic open submenu with exactly three fixed entries: panel,
            /// diagram, icon. The editors argument is ignored.
            /// </summary>
            protected override IEnumerable<ShellCommandInstance> GetSubOpenCommands(IEnumerable<IDocumentEditControlInfo> editors, Envoy envoy)
            {
                // The yield order is the order the items appear in the submenu.
                yield return new ShellCommandInstance(VIMethodCallViewModel.OpenEditorToPanelSDCommand);
                yield return new ShellCommandInstance(VIMethodCallViewModel.OpenEditorToDiagramSDCommand);
                yield return new ShellCommandInstance(VIMethodCallViewModel.OpenEditorToIconSDCommand);
            }
        }
    }
}
