using System.Collections.Generic;
using System.ComponentModel.Composition;
using static System.FormattableString;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.ComponentEditor.Design;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Composition;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.Builders.Resources;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.MocCommon.Components.Design;

namespace NationalInstruments.Restricted.Builders.SystemDiagram.Design
{
    /// <summary>
    /// Service that supports adding Application to a System diagram.
    /// </summary>
    internal class ApplicationSystemDiagramAddCommandService : SystemDiagramAddCommandService
    {
        /// <summary>
        /// Shared with the process service builder attribute and the Library add service, so the
        /// unique ids of both add services start with the same namespace.
        /// </summary>
        private const string SystemModelNamespace = "http://www.ni.com/Builders/SystemDesigner/SystemModel";

        /// <summary>
        /// Unique ID for the add command service.
        /// </summary>
        public static string UniqueId { get; } = Invariant($"{SystemModelNamespace}:Application");

        /// <summary>
        /// A new display info is built on each access, so each popup element gets its own instance.
        /// </summary>
        private static SystemDiagramPaletteDisplayInfo DisplayInfo => new SystemDiagramPaletteDisplayInfo(UniqueId, LocalizedStrings.AddCommandService_Application)
        {
            PaletteIconPath = "pack://application:,,,/NationalInstruments.ComponentEditor;component/Resources/NewApplicationComponent_40x40.xml"
        };

        /// <inheritdoc/>
        protected override System.Collections.Generic.IEnumerable<AddRegionPopupElement> GetAddRegionPopupElements(IProcess parentProcess)
        {
            // Only one popup element is offered, the Application entry, bound to the command that
            // opens the add component dialog.
            yield return SystemDocumentViewModelUtilities.ConvertPaletteDisplayInfoToPaletteElement(DisplayInfo, ApplicationSystemDiagramAddCommand.Instance, false);
        }

        /// <inheritdoc />
        protected override IEnumerable<string> UniqueIdsToExclude(IProcess process)
        {
            // The catalog Application item is excluded so the plain catalog entry does not show
            // next to this dialog-based entry.
            yield return ApplicationCatalogItem.Name.ToString();
        }

        /// <summary>
        /// Unique implementation of the ISystemDiagramAddCommand interface for adding
        /// a Application to the Application Instances region of the component diagram.
        /// </summary>
        private class ApplicationSystemDiagramAddCommand : ISystemDiagramAddCommand
        {
            /// <summary>
            /// The private constructor keeps creation inside this class; the Instance property is
            /// the only way to get a command.
            /// </summary>
            private ApplicationSystemDiagramAddCommand()
            {
            }

            /// <summary>
            /// Gets an instance of the command
            /// </summary>
            public static ApplicationSystemDiagramAddCommand Instance => new ApplicationSystemDiagramAddCommand();

            /// <inheritdoc/>
            public void Execute(IFacade facade, IProcess process, ICompositionHost host, DocumentEditSite editSite)
            {
                // Selected target is the component that we are currently editing. If we are editing just a single file component, the component being
                // edited is itself. If the component being edited is a composite component in AME, then it is the Source Components.
                var selectedTarget = process?.GetAssociatedEnvoy()?.GetSelfOwningTargetScope();

                // The target is fixed to the component being edited and cannot be changed in the
                // dialog, and the option to include dependencies is hidden.
                var options = new AddNewComponentDialogOptions
                {
                    CreationMode = AddNewComponentDialogCreationMode.CreateApplication,
                    SelectedTargetReadOnly = true,
                    SelectedTarget = selectedTarget,
                    ShowIncludeDependencies = false,
                    DefaultComponentName = LocalizedStrings.ComponentTypeApplication,
                    DefaultRootNamespace = LocalizedStrings.ComponentTypeApplication
                };

                // The dialog calls ComponentEditorViewModelHelpers.AddNewComponent to create the
                // component once the user confirms.
                var addNewComponentDialog = new AddNewComponentDialog(host, options, ComponentEditorViewModelHelpers.AddNewComponent);

                var dialogOwner = editSite.RootEditSite.ActiveDocumentEditor;
                // Shown modally over the active document editor, so Execute does not return until
                // the dialog closes.
                addNewComponentDialog.ShowModal(dialogOwner);
            }
        }
    }
}
