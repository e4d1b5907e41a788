/*
 * Registers a document and file type for Matlab library files with the .mli extension, marked
 * experimental, and defines the document that opens them. MatlabDocument extends the external
 * library document: it adds its own binding keyword to the inherited ones, returns the definition
 * as a MatlabDefinition (null for any other kind), and supplies overlay help. It builds two edit
 * controls, a Matlab editor view and an icon template editor. It also fills the configuration
 * pane, document toolbar and menu with commands, including the file path and file type commands
 * from MatlabCommands.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ContextualHelp.View;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Matlab library document type.
    /// </summary>
    [ExportDocumentAndFileType(
        typeof(MatlabDocument),
        nameof(MatlabDefinition),
        typeof(MatlabDocument),
        "http://www.ni.com/Matlab",
        null,
        false,
        ".mli",
        "{1}",
        0.9,
        "Icons/NationalInstruments.Gmath.ico",
        true,
        false,
        true,
        "openDocument {0}",
        "Resources/MathLibrary_16x16.png",
        "Resources/MathLibrary_32x32.png",
        "",
        true,
        UserAddableState.Addable,
        true,
        false,
        "Resources/MathLibrary_16x16.png",
        "Resources/MathLibrary_32x32.png",
        false,
        false,
        CodeReadiness.Experimental,
        null,
        CodeReadiness.Experimental,
        true,
        false)]
    [PartMetadata("ExportIdentifier", "{2810E37E-5BF0-4C80-BE78-18503385BB98}")]
    [PartMetadata("CodeReadiness", CodeReadiness.Experimental)]
    public class MatlabDocumentType : ExternalLibraryDocumentType<MatlabDocument>
    {
        /// <summary>
        /// Empty; the behavior comes from ExternalLibraryDocumentType parameterized with
        /// MatlabDocument, and the export attributes above describe the type.
        /// </summary>
        public MatlabDocumentType()
        {

        }
    }

    /// <summary>
    /// The document for a Matlab library
    /// </summary>
    public class MatlabDocument : ExternalLibraryDocument
    {
        /// <summary>
        /// Matlab document identifier.
        /// </summary>
        public const string MatlabDocumentIdentifier = "MatlabDocument";
        /// <summary>
        /// Matlab document binding keyword.
        /// </summary>
        public static readonly BindingKeyword MatlabDocumentBindingKeyword = new BindingKeyword(
            MatlabDocumentIdentifier,
            "http://www.ni.com/Matlab");

        /// <summary>
        /// Binding keywords for Matlab document.
        /// </summary>
        public override IEnumerable<BindingKeyword> BindingKeywords =>
            base.BindingKeywords.Concat(MatlabDocumentBindingKeyword.ToEnumerable());

        /// <summary>
        /// Accesses the matlab document specific definition.
        /// </summary>
        public MatlabDefinition? MatlabDefinition => this.Definition as MatlabDefinition;

        /// <summary>
        ///  Provides UI context help for the Matlab library.
        /// </summary>
        public override IEnumerable<DocumentOverlayHelpContent> GetOverlayHelpContent()
        {
            // Returns a single help entry that links the Matlab palette visual to a help key
            // marked as not localized, titled with the document's display name.
            return new[]
            {
                new DocumentOverlayHelpContent(OverlayHelpProviderVisualId.MatlabPalette, LocalizationHelpers.NotLocalized("NI.OverlayHelp:MatlabInterfaceDocument"), LocalizedStrings.MatlabDocument_DisplayName),
            };

        }

        /// <summary>
        /// Creates the UI for the Matlab library.
        /// </summary>
        protected override IEnumerable<IDocumentEditControlInfo> CreateDefaultEditControls()
        {
            // Create a view info that will show the MatlabDocumentEditor using the MatlabEditorViewModel
            yield return new MatlabDocumentEditorViewInfo<MatlabEditorViewModel, MatlabDocumentEditor>(
                "NationalInstruments.Matlab.Design.MatlabDocumentEditor",
                this,
                (MatlabDefinition)Library,
                LocalizedStrings.MatlabDocument_EditorDisplayName, string.Empty, string.Empty, string.Empty)
            {
                ClipboardDataFormat = MatlabDocumentEditor.ClipboardDataFormat
            };

            // Yielded second, so the Matlab editor comes first in the sequence; this control edits
            // the library icon through the definition's icon model.
            yield return IconTemplateDocumentEditViewModel.CreateDefaultInfo(this, MatlabDefinition.Icon.Model);
        }

        /// <summary>
        /// Fills the Matlab libraries UI commands 
        /// </summary>
        protected override void CreateCommandContentForDocument(ICommandPresentationContext context)
        {
            // Calls the base first, so the inherited external library commands are added before
            // the Matlab-specific ones below.
            base.CreateCommandContentForDocument(context);
            // Commands added while this scope and the Behavior group scope are open go into the
            // configuration pane under that group.
            using (var configurationPaneGroup = context.AddConfigurationPaneContent())
            {
                // Create File path command
                // Behavior
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // Limits the browse dialog to .m and .mlx files, shown under a localized
                    // label.
                    var browseFilters = new FileDialogFilter
                    {
                        Extensions = new[] { "m", "mlx" },
                        Label = LocalizedStrings.MatlabDocument_FileBrowseName
                    };
                    // Shown as a path selector. MatlabCommands.UpdateMatlabName sets the
                    // selector's path parser and initial directory and shows the current path.
                    // ExecuteMatlabName stores the entered text on the view model inside a user
                    // transaction.
                    context.Add(MatlabCommands.MatlabNameCommand,
                        new PathSelectorFactory
                        {
                            Filters = browseFilters.ToEnumerable()
                        });
                    // Added without a factory because the command declares itself a radio group.
                    // UpdateFileType supplies the Script (false) and Function (true) choices and
                    // selects the one that matches the definition's IsFunction.
                    context.Add(MatlabCommands.FileTypeCommand);
                }
            }


            // The only content added to the document toolbar here is the zoom control, in the
            // right group.
            using (var documentToolBarGroup = ShellCommands.AddDocumentToolBarContent(context))
            {
                // Zoom / 100%
                using (context.AddGroup(ShellToolBar.RightGroupCommand))
                {
                    // Separators created with false and then true sit on either side of the zoom
                    // control.
                    context.Add(CommandHelpers.CreateAdjacentSeparator(DocumentCommands.Zoom, false));
                    context.Add(DocumentCommands.Zoom, ZoomControlFactory.ForToolBar);
                    context.Add(CommandHelpers.CreateAdjacentSeparator(DocumentCommands.Zoom, true));

                }
            }

            // Adds the icon template edit command to the shell menus, followed by a separator in
            // the Edit menu.
            using (var menuContent = ShellCommands.AddMenuContent(context))
            {
                context.Add(DocumentCommands.EditIconTemplateCommand);
                // The Weight of 0.51 sets where the separator sits among the Edit menu items.
                context.Add(new ShellCommandInstance(CommandHelpers.SeparatorItem)
                {
                    MenuParent = MenuPathCommands.EditMenu,
                    Weight = 0.51
                });
            }
        }
    }
}
