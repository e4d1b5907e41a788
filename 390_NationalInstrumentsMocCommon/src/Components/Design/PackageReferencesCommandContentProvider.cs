/*
 * Adds a package reference filter combo box to a project document's tool bar, but only when the
 * host exports the view registered under the factory's Identifier. The combo box offers the
 * choices All, Enabled and Disabled. Changing the selection calls OnFilterChanged, which finds the
 * package reference view model in the active project editor and filters its source table by the
 * chosen option. The choices, the parameter and the command instance are static, so each tool bar
 * they are added to shares one parameter object and its selected choice.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Resources;
using NationalInstruments.ProjectExplorer.Design;
using NationalInstruments.Shell;

namespace NationalInstruments.MocCommon.Components.Design
{
    /// <summary>
    /// Adds the package reference filter to the tool bar of the project document.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.ProjectExplorer.Design.ProjectEditControl")]
    public class PackageReferencesCommandContentProvider : PushCommandContent
    {
        /// <summary>
        /// Each choice's Value is the PackageReferencesDisplayOption that OnFilterChanged casts
        /// back and passes to the source table.
        /// </summary>
        internal static readonly IEnumerable<ChoiceCommandParameterChoice> CommandParameterChoices = new List<ChoiceCommandParameterChoice>
        {
            new ChoiceCommandParameterChoice(PackageReferencesDisplayOption.All, PlatformImage.NullImage, LocalizedStrings.PackageReferencesFilter_AllLabel),
            new ChoiceCommandParameterChoice(PackageReferencesDisplayOption.Enabled, PlatformImage.NullImage, LocalizedStrings.PackageReferencesFilter_EnabledLabel),
            new ChoiceCommandParameterChoice(PackageReferencesDisplayOption.Disabled, PlatformImage.NullImage, LocalizedStrings.PackageReferencesFilter_DisabledLabel)
        };

        /// <summary>
        /// First throws if no choice holds Disabled; the list above has one, so the filter starts
        /// on Disabled.
        /// </summary>
        internal static readonly ChoiceCommandParameter FilterCommandChoicesParameter = new ChoiceCommandParameter
        {
            Choices = CommandParameterChoices,
            SelectedChoice = CommandParameterChoices.First(choice => (PackageReferencesDisplayOption)choice.Value == PackageReferencesDisplayOption.Disabled)
        };

        /// <summary>
        /// Pairs the relay command that calls OnFilterChanged with the shared choice parameter.
        /// </summary>
        internal static readonly ShellCommandInstance FilterCommandInstance = new ShellCommandInstance(
            new ShellRelayCommand(OnFilterChanged)
            {
                UniqueId = "NI.DocumentCommands:FilterPackageReferences",
                LabelTitle = LocalizedStrings.PackageReferencesFilterCommand_LabelTitle
            },
            FilterCommandChoicesParameter);

        /// <inheritdoc />
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            // Both conditions must hold: this host must export the package reference view, and the
            // document must be a project document; otherwise no filter is added.
            if (DoesPackageReferenceManagementViewExist(document.Host) && document is ProjectDocument)
            {
                // The nested using blocks scope the addition: the combo box goes into the document
                // tool bar, inside its left group.
                using (ShellCommands.AddDocumentToolBarContent(context))
                {
                    using (context.AddGroup(ShellToolBar.LeftGroupCommand))
                    {
                        context.Add(FilterCommandInstance, ChoiceComboBoxFactory.ForToolBar);
                    }
                }
            }
        }

        private bool DoesPackageReferenceManagementViewExist(ICompositionHost host)
        {
            // Matches factories by their metadata Identifier, not by type.
            return host.GetExports<IPushProjectDocumentView, IProjectDocumentViewMetaData>()
                .Any(factory => factory.Metadata.Identifier == PackageReferenceManagementViewFactory.Identifier);
        }

        private static void OnFilterChanged(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var choiceParameter = parameter as ChoiceCommandParameter;
            // Parameters that are not choice parameters are ignored.
            if (choiceParameter != null)
            {
                var selectedChoice = choiceParameter.SelectedChoice as ChoiceCommandParameterChoice;
                // The selection goes through the control view model to the package reference
                // source table.
                FindPackageReferencesViewModel(site).FilterSourceTable((PackageReferencesDisplayOption)selectedChoice.Value);
            }
        }

        private static PackageReferenceManagementControlViewModel FindPackageReferencesViewModel(DocumentEditSite documentEditSite)
        {
            // The cast throws if the active editor's view model is not a
            // ProjectEditControlViewModel.
            var projectViewModel = (ProjectEditControlViewModel)documentEditSite.ActiveDocumentEditor.ViewModel;
            // First throws if the editor holds no package reference view model; the factory adds
            // one through CreateView.
            return projectViewModel.ControlViewModels.OfType<PackageReferenceManagementControlViewModel>().First();
        }
    }
}
