/*
 * Contributes shell commands through composition. It adds an Import Data item under the File
 * import menu for the whole application and changes the toolbar and tab of data viewer documents.
 * The import command is enabled only while the data pane tool window exists. When run, it shows
 * that pane and has the pane's view model prompt for a file path to import.
 */
using System;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Resources;
using NationalInstruments.Restricted.DataManagement.Design;
using NationalInstruments.Shell;
using PushedViewHelpers = NationalInstruments.Shell.PushedViewHelpers;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provider for static custom command content for the Document.
    /// </summary>
    [ExportPushCommandContent()]
    [BindsToKeyword("StudioWindow")]
    [PartMetadata("ExportIdentifier", "{CD495DFC-548F-4F9A-A25F-56A61A8A4786}")]
    public class DocumentCustomCommandContentProvider : PushCommandContent
    {
        /// <summary>
        /// Command used to allow user to manually import a file.
        /// </summary>
        public static readonly ShellRelayCommand ImportDataMenuCommand = new ShellRelayCommand(OnImportMenu, CanImportMenu)
        {
            UniqueId = "NI.DataCommands:MenuImportData",
            LabelTitle = LocalizedStrings.ImportDataMenu,
            Weight = 0.515,
            MenuParent = MenuPathCommands.FileImportMenu
        };

        static bool CanImportMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            return site.ToolWindowExists(StandardToolWindowIDs.DataPaneWindowID);
        }

        static void OnImportMenu(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // The cast throws if the window content is not a DataPaneView; the ?. operator only
            // covers a null result.
            var content = (DataPaneView)site.ShowToolWindow(StandardToolWindowIDs.DataPaneWindowID, false);
            content?.ViewModel.PromptForPathAndImportFile(site, LocalizedStrings.ImportDataMenuDialogTitle);
        }

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            // Find in Data Pane button
            if (document is DataViewerDocument)
            {
                // Update Tab area
                using (NationalInstruments.Shell.ShellCommands.AddDocumentToolBarContent(context))
                {
                    // Data viewer documents lose the switch editor button, since DataViewerView
                    // supplies its own view selector in the toolbar.
                    context.Remove(NationalInstruments.Shell.DocumentCommands.SwitchEditor); // Remove "Primary" button
                }

                using (PushedViewHelpers.AddDocumentTabContentBuilder(context))
                {
                    // Add find in data pane
                    context.Add(DataViewerDocumentCommands.FindInDataPaneCommand.SetParameter(document));
                }
            }
        }

        /// <inheritdoc />
        public override void CreateApplicationContent(ICommandPresentationContext context)
        {
            base.CreateApplicationContent(context);

            // The instance sets its own weight of 0.6, separate from the 0.515 weight set on the
            // command.
            ShellCommandInstance importDataMenuCommandInstance = new ShellCommandInstance(ImportDataMenuCommand) { Weight = 0.6 };
            context.Add(importDataMenuCommandInstance);
        }
    }
}
