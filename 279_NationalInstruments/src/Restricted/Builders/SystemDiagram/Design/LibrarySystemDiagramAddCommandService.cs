using System.Collections.Generic;
using System.ComponentModel.Composition;
using static System.FormattableString;
using NationalInstruments.Builders.SystemModel;
using NationalInstruments.ComponentEditor.Design;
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
    /// Service that supports adding Library to a System diagram.
    /// </summary>
    internal class LibrarySystemDiagramAddCommandService : SystemDiagramAddCommandService
    {
        /// <summary>
        /// Shared with the Application add service, so both unique ids start with the same
        /// namespace.
        /// </summary>
        private const string SystemModelNamespace = "http://www.ni.com/Builders/SystemDesigner/SystemModel";

        /// <summary>
        /// Unique ID for the add command service.
        /// </summary>
        public static string UniqueId { get; } = Invariant($"{SystemModelNamespace}:Library");

        /// <summary>
        /// A new display info is built on each access, so each popup element gets its own instance.
        /// </summary>
        private static SystemDiagramPaletteDisplayInfo DisplayInfo => new SystemDiagramPaletteDisplayInfo(UniqueId, LocalizedStrings.AddCommandService_Library)
        {
            PaletteIconPath = "pack://application:,,,/NationalInstruments.ComponentEditor;component/Resources/NewLibraryComponent_40x40.xml"
        };

        /// <inheritdoc/>
        protected override System.Collections.Generic.IEnumerable<AddRegionPopupElement> GetAddRegionPopupElements(IProcess parentProcess)
        {
            // Only one popup element is offered, the Library entry, bound to the command that
            // opens the add component dialog.
            yield return SystemDocumentViewModelUtilities.ConvertPaletteDisplayInfoToPaletteElement(DisplayInfo, LibrarySystemDiagramAddCommand.Instance, false);
        }

        /// <inheritdoc />
        protected override IEnumerable<string> UniqueIdsToExclude(IProcess process)
        {
            // The catalog Library item is excluded so the plain catalog entry does not show next
            // to this dialog-based entry.
            yield return LibraryCatalogItem.Name.ToString();
        }

        /// <summary>
        /// Unique implementation of the ISystemDiagramAddCommand interface for adding
        /// a Library to the Library Instances region of the component diagram.
        /// </summary>
        private class LibrarySystemDiagramAddCommand : ISystemDiagramAddCommand
        {
            private LibrarySystemDiagramAddCommand()
            {
            }

            /// <summary>
            /// Gets an instance of the command
            /// </summary>
            public static LibrarySystemDiagramAddCommand Instance => new LibrarySystemDiagramAddCommand();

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
                    CreationMode = AddNewComponentDialogCreationMode.CreateLibrary,
                    SelectedTargetReadOnly = true,
                    SelectedTarget = selectedTarget,
                    ShowIncludeDependencies = false,
                    DefaultComponentName = LocalizedStrings.ComponentTypeLibrary,
                    DefaultRootNamespace = LocalizedStrings.ComponentTypeLibrary
                };

                var addNewComponentDialog = new AddNewComponentDialog(host, options, ComponentEditorViewModelHelpers.AddNewComponent);

                var dialogOwner = editSite.RootEditSite.ActiveDocumentEditor;
                // Shown modally over the active document editor, so Execute does not return until
                // the dialog closes.
                addNewComponentDialog.ShowModal(dialogOwner);
            }
        }
    }
}
