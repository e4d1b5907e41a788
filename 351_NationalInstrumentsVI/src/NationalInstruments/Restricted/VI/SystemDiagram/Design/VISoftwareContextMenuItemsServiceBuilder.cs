/*
 * Registers, for VI kind content in the process named by the attribute, a context-menu items
 * service. The service's open submenu offers three commands that open the editor to the panel, the
 * diagram or the icon. The host calls Build with a helper, and the builder is shared, so Build
 * registers one service instance per call.
 */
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
    /// Instances of classes with this attribute will be used to build services for the specified process.
    /// </summary>
    [ProcessServiceBuilder("http://www.ni.com/SystemDesigner/Vi")]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class VISoftwareContextMenuItemsServiceBuilder : IProcessServiceBuilder
    {
        public void Build(IProcessServiceBuilderHelper helper)
        {
            helper.RegisterContextMenuItemsService<VIKind>(new VISoftwareContextMenuItemsService());
        }

        /// <summary>
        /// Only the open submenu's commands are overridden here, and the rest of the menu behaviour
        /// comes from the base class.
        /// </summary>
        private class VISoftwareContextMenuItemsService : SystemHardwareSoftwareContextMenuItemsService
        {
            /// <inheritdoc />
            protected override IEnumerable<ShellCommandInstance> GetSubOpenCommands(IEnumerable<IDocumentEditControlInfo> editors, Envoy envoy)
            {
                // The iterator is lazy, so each enumeration creates new command instances in the
                // same order: panel, diagram, icon.
                yield return new ShellCommandInstance(VIMethodCallViewModel.OpenEditorToPanelSDCommand);
                yield return new ShellCommandInstance(VIMethodCallViewModel.OpenEditorToDiagramSDCommand);
                yield return new ShellCommandInstance(VIMethodCallViewModel.OpenEditorToIconSDCommand);
            }
        }

    }
}
