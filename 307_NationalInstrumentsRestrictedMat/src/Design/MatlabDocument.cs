/*
 * Defines the document that hosts a MATLAB definition in the editor. It builds two edit controls:
 * a shared-library editor view bound to the definition, and the default icon template editor. It
 * also fills the shell's command areas: configuration header entries, a Behavior group holding the
 * path and function commands from MatlabCommands, the toolbar zoom control between two separators,
 * and menu items for icon editing. Each using block scopes which area the commands inside it are
 * added to.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    public class MatlabDocument : SharedLibraryDocument, IProvideOverlayHelp
    {
        /// <summary>
        /// Yields null when the underlying Definition is not a MatlabDefinition, and that null is
        /// passed on to the editor view info.
        /// </summary>
        public MatlabDefinition MatlabDefinition => Definition as MatlabDefinition;

        public IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            return new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.MatlabInterfaceDocument, "NI.OverlayHelp:MatlabInterfaceDocument".NotLocalized(), LocalizedStrings.MatlabDocument_DisplayName).ToEnumerable();
        }

        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            yield return new MatlabDocumentEditorViewInfo<DocumentEditControlViewModel, SharedLibraryDocumentEditorView>(
                "NI.MocCommon.SharedLibraryDocumentEditor", this, MatlabDefinition, LocalizedStrings.MatlabDocument_EditorDisplayName, string.Empty, string.Empty, string.Empty)
            { ClipboardDataFormat = SharedLibraryDocumentEditorView.ClipboardDataFormat };

            // The icon editor is built from the shared library's icon model, not from the MATLAB
            // definition.
            yield return IconTemplateDocumentEditViewModel.CreateDefaultInfo(this, SharedLibrary.Icon.Model);
        }

        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            using (context.AddConfigurationPaneHeaderContent())
            {
                context.AddConfigurationCustomHeaderContent(DocumentCommands.EditIconCommand,
                                                            DocumentCommands.EditDocumentNameCommand,
                                                            DocumentCommands.DocumentTypeCommand,
                                                            DocumentCommands.DocumentHeaderCommand);
            }
            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The file browser for the path command only offers files with the "m" or
                    // "mlx" extensions under a single localized label.
                    var myFileBrowseInfo = new FileDialogFilter
                    {
                        Label = LocalizedStrings.MatlabDocument_FileBrowseName,
                        Extensions = new[] { "m", "mlx" }
                    };
                    context.Add(MatlabCommands.MatlabNameCommand, new PathSelectorFactory { Filters = myFileBrowseInfo.ToEnumerable() });
                    context.Add(MatlabCommands.ToggleIsFunctionCommand);
                }
            }
            using (context.AddDocumentToolBarContent())
            {
                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    // this adds a separator before the zoom control
                    context.Add(CommandHelpers.CreateAdjacentSeparator(DocumentCommands.Zoom, false));
                    context.Add(DocumentCommands.Zoom, ZoomControlFactory.ForToolBar);
                    // This calls the same separator helper as the line before the zoom control,
                    // with the flag set to true, and anchors it to the same Zoom command.
                    context.Add(CommandHelpers.CreateAdjacentSeparator(DocumentCommands.Zoom, true));
                }
            }
            using (context.AddMenuContent())
            {
                // Add IconEditor command
                context.Add(DocumentCommands.EditIconTemplateCommand);
                // The separator's weight of 0.51 sets where it sorts among the Edit menu items.
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    Weight = 0.51,
                    MenuParent = MenuPathCommands.EditMenu
                });
            }
        }
    }
}
