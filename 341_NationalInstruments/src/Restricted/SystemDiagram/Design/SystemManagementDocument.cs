/*
 * Defines a system diagram document that opens in a split view hosting the system management edit
 * control, with undo, redo and pasting switched off. Undo and redo are reported unavailable and do
 * nothing, pasting is refused, and the palette and clipboard format identifiers are empty. When
 * the document is bound to an envoy, it asks the referenced definition to drop a discovered system
 * if needed. It also extends the base toolbar and overlay help with its own entries.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.ProjectExplorer;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    /// <summary>
    /// Specialized type of <see cref="SystemDiagramDocument"/> that has the ability to open
    /// to a custom edit control for the specific purpose of serving as the System Dashboard Document.
    /// </summary>
    [Export(typeof(SystemManagementDocument))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [PartMetadata("ExportIdentifier", "{D6F66B7F-F614-42FB-93C3-3C1A5D5DBD29}")]
    internal class SystemManagementDocument : SystemDiagramDocument
    {
        /// <inheritdoc/>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // Yields a single editor, so this document has one default edit control.
            yield return CreateSplitViewEditorInfoWithDiagramEditControlType<SystemManagementEditControl>(
                ("NI.SystemDesigner.SystemManagementEditControl").NotLocalized());
        }

        /// <inheritdoc/>
        public override string DocumentName => LocalizedStrings.SystemExplorerDocumentName;

        /// <inheritdoc/>
        protected override bool CanUndo()
        {
            // Together with the empty Undo override, undo is both reported unavailable and a no-op
            // if it is invoked anyway.
            return false;
        }

        /// <inheritdoc/>
        protected override bool CanRedo()
        {
            return false;
        }

        /// <inheritdoc/>
        public override void Undo()
        {
        }

        /// <inheritdoc/>
        public override void Redo()
        {
        }

        internal override string PaletteIdentifier => string.Empty;

        /// <inheritdoc/>
        protected override string ClipboardDataFormat => string.Empty;

        /// <inheritdoc/>
        public override bool CanPasteItem => false;

        /// <inheritdoc/>
        public override void InitializeToEnvoy(NationalInstruments.SourceModel.Envoys.Envoy envoy)
        {
            // The base call runs before the cast reads Envoy.ReferenceDefinition. The cast throws
            // InvalidCastException when that definition is not a SystemManagementDefinition.
            base.InitializeToEnvoy(envoy);
            ((SystemManagementDefinition)Envoy.ReferenceDefinition).DropDiscoveredSystemIfNeeded();
        }

        /// <inheritdoc/>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Base command content is added first. The left group of the document toolbar then
            // gets, in this order, the add-hardware dialog, a separator adjacent to the hardware
            // matching group, and the live-view hardware report command.
            base.CreateCommandContentForDocument(context);
            using (ShellCommands.AddDocumentToolBarContent(context))
            {
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    context.Add(ToolbarCommands.ShowAddHardwareDialog);
                    context.Add(new ShellCommandInstance(ToolbarCommands.HardwareMatchingGroup.CreateAdjacentSeparator()));
                    context.Add(ToolbarCommands.CreateLiveViewHardwareReportCommand);
                }
            }
        }
        
        /// <inheritdoc />
        public override IEnumerable<NationalInstruments.ContextualHelp.View.DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // Appends one home overlay help entry after all base entries. Its key is the system
            // diagram help domain plus a fixed suffix.
            return base.GetOverlayHelpContent().Concat(new NationalInstruments.ContextualHelp.View.DocumentOverlayHelpContent[]
            {
                new NationalInstruments.ContextualHelp.View.DocumentOverlayHelpContent(NationalInstruments.ContextualHelp.View.OverlayHelpProviderVisualId.Home, SystemDiagramDocument.OverlayHelpSdDomain + "Live.SystemDiagram", LocalizedStrings.OverlayHelpSD_SystemManagementDocumentTitle)
            });
        }
    }
}
