/*
 * Adds a filter combo box to the document toolbar of project documents, with All, Enabled and
 * Disabled entries and Disabled preselected. Choosing an entry runs OnFilterChanged. That handler
 * finds the PackageReferenceManagementControlViewModel among the active project editor's control
 * view models and passes the chosen option to FilterSourceTable. The combo box is added only when
 * a view factory with PackageReferenceManagementViewFactory.Identifier is among the host's
 * exports.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// The command content provider for package references.
    /// </summary>
    [ExportPushCommandContentAttribute]
    [BindsToKeyword("NationalInstruments.ProjectExplorer.Design.ProjectEditControl")]
    public class PackageReferencesCommandContentProvider : PushCommandContent
    {
        /// <summary>
        /// Each choice stores a PackageReferencesDisplayOption as its Value, and OnFilterChanged
        /// and the SelectedChoice lookup below cast it back to that enum.
        /// </summary>
        internal static readonly IEnumerable<ChoiceCommandParameterChoice> CommandParameterChoices = new List<ChoiceCommandParameterChoice>()
        {
            new ChoiceCommandParameterChoice(PackageReferencesDisplayOption.All, PlatformImage.NullImage, LocalizedStrings.PackageReferencesFilter_AllLabel),
            new ChoiceCommandParameterChoice(PackageReferencesDisplayOption.Enabled, PlatformImage.NullImage, LocalizedStrings.PackageReferencesFilter_EnabledLabel),
            new ChoiceCommandParameterChoice(PackageReferencesDisplayOption.Disabled, PlatformImage.NullImage, LocalizedStrings.PackageReferencesFilter_DisabledLabel)
        };

        /// <summary>
        /// Static initializers run in textual order, so CommandParameterChoices must stay declared
        /// above this field, or Choices and the First lookup would see null.
        /// </summary>
        internal static readonly ChoiceCommandParameter FilterCommandChoicesParameter = new ChoiceCommandParameter()
        {
            Choices = CommandParameterChoices,

            // default to showing disabled package refs
            SelectedChoice = CommandParameterChoices.First(choice => (PackageReferencesDisplayOption)choice.Value == PackageReferencesDisplayOption.Disabled)
        };

        /// <summary>
        /// A single static command instance, with its parameter, is added for every qualifying
        /// document.
        /// </summary>
        internal static readonly ShellCommandInstance FilterCommandInstance = new ShellCommandInstance(new ShellRelayCommand(OnFilterChanged)
        {
            UniqueId = "NI.DocumentCommands:FilterPackageReferences",
            LabelTitle = LocalizedStrings.PackageReferencesFilterCommand_LabelTitle,
        }, FilterCommandChoicesParameter);

        /// <summary>
        /// Create the push command content
        /// </summary>
        /// <param name="context">Command presentation context that command content will be pushed to on document events</param>
        /// <param name="document">The document model to create command content for.</param>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, NationalInstruments.Shell.Document document)
        {
            // The export check runs first; when it fails, the document type is not tested.
            if (DoesPackageReferenceManagementViewExist(document.Host) && document is ProjectDocument)
            {
                // Both scopes are disposed in reverse order, which ends the group and then the
                // toolbar section around the added command.
                using (context.AddDocumentToolBarContent())
                using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                {
                    // ChoiceComboBoxFactory.ForToolBar presents the choice parameter as a toolbar
                    // combo box.
                    context.Add(FilterCommandInstance, ChoiceComboBoxFactory.ForToolBar);
                }
            }
        }

        /// <summary>
        /// Matches each exported IPushProjectDocumentView by its metadata Identifier and does not
        /// instantiate the factories.
        /// </summary>
        private bool DoesPackageReferenceManagementViewExist(ICompositionHost host)
        {
          // Any stops at the first export whose Identifier matches, and returns false when nothing
          // matches.
          return host.GetExports<IPushProjectDocumentView, IProjectDocumentViewMetaData>().Any(factory => factory.Metadata.Identifier == PackageReferenceManagementViewFactory.Identifier);
        }

        /// <summary>
        /// Relay handler for the filter command; host is not consulted and site supplies the active
        /// editor.
        /// </summary>
        private static void OnFilterChanged(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            // A parameter that is not a ChoiceCommandParameter makes the handler do nothing.
            var choiceCommandParameter = parameter as ChoiceCommandParameter;

            if (choiceCommandParameter != null)
            {
                // The selected choice is cast back to ChoiceCommandParameterChoice so its enum
                // Value can be read.
                var choiceParameterChoice = choiceCommandParameter.SelectedChoice as ChoiceCommandParameterChoice;

                // Looks up the view model on each change, so the filter goes to whichever project
                // editor is active at that moment.
                var packageReferencesViewModel = FindPackageReferencesViewModel(site);
                // For example, picking the Enabled entry passes
                // PackageReferencesDisplayOption.Enabled through to the source table view model.
                packageReferencesViewModel.FilterSourceTable((PackageReferencesDisplayOption)choiceParameterChoice.Value);
            }
        }

        /// <summary>
        /// Preconditions: the active editor's view model is a ProjectEditControlViewModel, and it
        /// holds at least one management control view model.
        /// </summary>
        private static PackageReferenceManagementControlViewModel FindPackageReferencesViewModel(DocumentEditSite documentEditSite)
        {
            // The direct cast throws InvalidCastException for any other editor view model type,
            // and First throws InvalidOperationException when no matching control view model
            // exists.
            return ((ProjectEditControlViewModel)documentEditSite.ActiveDocumentEditor.ViewModel)
                .ControlViewModels.OfType<PackageReferenceManagementControlViewModel>().First();
        }
    }
}
