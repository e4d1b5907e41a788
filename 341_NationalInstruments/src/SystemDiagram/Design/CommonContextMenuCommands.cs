using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Restricted.MetaDiagram.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Written new from its callers (the context menus of the system diagram's root diagram, parts, ports and
    /// palettes): the commands the system diagram's context menus share. The hardware matching and add-hardware items
    /// are the toolbar's and the add hardware dialog's commands, the port management item the ports' command; renaming to a
    /// custom label starts the label edit of the one selected item (its view model's StartEditingLabel) where the item
    /// may be renamed; adding a comment at a point places an empty comment there in the active diagram editor; a software item's file is
    /// highlighted in the project's files, its document opened in a chosen editor; finding items in the table switches
    /// the document to its table and selects their rows; hiding a port clears its show-in-diagram flag (the flexible ports' visibility change), managing the
    /// ports' visibility opens the ports' popup; showing a project item in the system diagram opens the diagram and highlights
    /// the item's content there (as the table's find-in-diagram command does for a row); finding an item's references shows the
    /// references to its envoy in the find service's project pane; placing all unplaced live hardware places
    /// the palette category's all-hardware item, as clicking that item does.
    /// </summary>
    public static class CommonContextMenuCommands
    {
        /// <summary>Turns hardware matching on.</summary>
        public static readonly ICommandEx EnableHardwareMatching = ToolbarCommands.EnableHardwareMatching;

        /// <summary>Turns hardware matching off.</summary>
        public static readonly ICommandEx DisableHardwareMatching = ToolbarCommands.DisableHardwareMatching;

        /// <summary>Opens the add hardware dialog.</summary>
        public static readonly ICommandEx ShowAddHardwareDialog = AddHardwareDialogCommands.ShowAddHardwareDialog;

        /// <summary>Opens the port management popup of the selection (the ports' command, whose help id names this member).</summary>
        public static readonly ICommandEx ManagePortsSelectionCommand = ReconfigurablePortCommands.ManagePorts;

        /// <summary>Hides the port the command's instance carries (its parameter) in the diagram.</summary>
        public static readonly ICommandEx HidePort = new ShellSelectionRelayCommand(OnHidePort)
        {
            LabelTitle = LocalizedStrings.CommonContextMenuCommands_HidePort,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(HidePort)),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
        };

        /// <summary>The hide-port item of a port's context menu.</summary>
        /// <param name="port">The port (connector) to hide.</param>
        public static ICommandEx BuildCommandForHidingPort(ISystemModelContent port) => HidePort.SetParameter(port);

        /// <summary>The item of a port's context menu that opens the ports' visibility popup at the port.</summary>
        /// <param name="portViewModel">The port's view model (the popup opens at it).</param>
        public static ICommandEx BuildCommandForManagingPortsVisibility(IViewModel portViewModel) => ManagePortsSelectionCommand.SetParameter(portViewModel);

        private static void OnHidePort(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter?.Parameter is ISystemModelContent port)
            {
                FlexiblePortsOverlayCommands.ChangeConnectorVisibility(port, false);
            }
        }

        /// <summary>
        /// Adds a comment (a documentation node whose text is edited at once) at the point of the diagram the command's
        /// parameter gives (where the diagram's context menu opened), in the active system diagram editor.
        /// </summary>
        public static readonly ICommandEx AddCommentToSpecificDiagram = new ShellRelayCommand(OnAddCommentToSpecificDiagram)
        {
            LabelTitle = LocalizedStrings.CommonContextMenuCommands_AddComment,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(AddCommentToSpecificDiagram)),
            SmallImageSource = SystemDiagramCommandImages.AddCommentToSpecificDiagramSmall.Value,
        };

        private static void OnAddCommentToSpecificDiagram(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter?.Parameter is UIPosition position
                && site?.ActiveDocumentEditor is NationalInstruments.Restricted.SystemDiagram.Design.SystemDiagramEditControl editControl)
            {
                editControl.PlaceTextAsComment(string.Empty, position, true);
            }
        }

        /// <summary>
        /// Places all the unplaced live hardware of the palette category the command's instance carries (its parameter): the
        /// placement of the category's all-hardware item (the leaf whose merge script holds every item of the category) starts,
        /// as a click on that item starts it.
        /// </summary>
        public static readonly ICommandEx PlaceAllUnplacedLiveHardwareItems = new ShellRelayCommand(OnPlaceAllUnplacedLiveHardwareItems)
        {
            LabelTitle = LocalizedStrings.CommonContextMenuCommands_PlaceAllUnplacedLiveHardwareItems,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(PlaceAllUnplacedLiveHardwareItems)),
        };

        private static void OnPlaceAllUnplacedLiveHardwareItems(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            var allHardwareItem = (parameter?.Parameter as NationalInstruments.Design.PaletteItemViewModelBase)?.Children.OfType<NationalInstruments.Design.PaletteItemViewModelBase>()
                .FirstOrDefault(item => item.ElementModel is AllDiscoveredHardwarePaletteLeaf);
            allHardwareItem?.StartDraggingAsync(true);
        }

        /// <summary>Shows the file of the one selected software item (the envoy it stands for) highlighted in the project's files.</summary>
        public static readonly ICommandEx HighlightInFiles = new ShellSelectionRelayCommand(OnHighlightInFiles, CanHighlightInFiles)
        {
            LabelTitle = LocalizedStrings.CommonContextMenuCommands_HighlightInFiles,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(HighlightInFiles)),
            LargeImageSource = SystemDiagramCommandImages.HighlightInFilesLarge.Value,
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
        };

        private static void OnHighlightInFiles(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            EnvoyUtilities.HighlightInProjectExplorer(GetSelectedSoftwareEnvoy(selection), site);
        }

        private static bool CanHighlightInFiles(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return EnvoyUtilities.CanHighlightInProjectExplorer(GetSelectedSoftwareEnvoy(selection), site);
        }

        /// <summary>
        /// Opens the document of the one selected software item (the envoy it stands for): in the editor its parameter
        /// names (an editor type: the items of its sub menu, one per editor of the document), else in the default one.
        /// </summary>
        public static readonly ICommandEx OpenSoftwareToSpecificDiagram = new ShellSelectionRelayCommand(OnOpenSoftwareToSpecificDiagram, CanOpenSoftwareToSpecificDiagram)
        {
            LabelTitle = LocalizedStrings.CommonContextMenuCommands_OpenSoftwareToSpecificDiagram,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(OpenSoftwareToSpecificDiagram)),
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
        };

        private static void OnOpenSoftwareToSpecificDiagram(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var editorType = parameter?.Parameter as System.Type;
            GetSelectedSoftwareEnvoy(selection)?.Edit(new EditDocumentInfo(NationalInstruments.ProjectExplorer.EditReason.UserRequested)
            {
                EditorType = editorType,
                ActivateExistingMode = editorType != null ? ActivateExistingMode.ByEditorType : ActivateExistingMode.ActivateAny,
            });
        }

        private static bool CanOpenSoftwareToSpecificDiagram(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return GetSelectedSoftwareEnvoy(selection) != null;
        }

        /// <summary>
        /// Shows the references to the one selected item (the envoy its system model content stands for) in the find in
        /// project pane of the edit site's find service.
        /// </summary>
        public static readonly ICommandEx FindReferences = new ShellSelectionRelayCommand(OnFindReferences, CanFindReferences)
        {
            LabelTitle = SystemDiagramConstants.UserFindReferences,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(FindReferences)),
            LargeImageSource = SystemDiagramCommandImages.FindReferencesLarge.Value,
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
        };

        private static void OnFindReferences(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var findProvider = site?.GetFindProvider();
            var envoy = GetSelectedSoftwareEnvoy(selection);
            if (findProvider != null && envoy != null)
            {
                AsyncHelpers.IgnoreAwait(findProvider.SearchReferencesAsync(envoy), nameof(OnFindReferences));
            }
        }

        private static bool CanFindReferences(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return GetSelectedSoftwareEnvoy(selection) != null;
        }

        /// <summary>The envoy the one selected item's system model content stands for, or null.</summary>
        private static NationalInstruments.SourceModel.Envoys.Envoy GetSelectedSoftwareEnvoy(IEnumerable<IViewModel> selection)
        {
            return selection.HasExactly(1) ? (selection.Single() as IProvideSystemDocumentContent)?.SystemModelContent?.GetAssociatedEnvoy() : null;
        }

        /// <summary>
        /// Shows the selected items in the document's table: its split editor switches to the table, where the rows of the
        /// items' system model contents (a device's channels among them) are selected.
        /// </summary>
        public static readonly ICommandEx FindInTable = new ShellSelectionRelayCommand(OnFindInTable, CanFindInTable)
        {
            LabelTitle = LocalizedStrings.CommonContextMenuCommands_FindInTable,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(FindInTable)),
        };

        private static void OnFindInTable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            var splitEditControl = (site?.ActiveDocument as SystemDiagramDocument)?.SplitEditControl;
            var contents = new HashSet<ISystemModelContent>(selection.OfType<IProvideSystemDocumentContent>()
                .Select(item => item.SystemModelContent)
                .Where(content => content != null));
            if (splitEditControl == null || contents.Count == 0)
            {
                return;
            }
            splitEditControl.SetSecondFullView();
            var table = splitEditControl.FindSctEditControl()?.SctTableViewModel;
            if (table == null)
            {
                return;
            }
            var rows = table.SystemDocumentSctDataSource.OfType<SystemDocumentSctRowContent>()
                .FindItems(row => contents.Contains(row.SystemModelContent))
                .Select(item => item.Key)
                .ToList();
            table.SelectIndicesOnly(rows, ShiftSelectChoice.None);
            SystemDiagramCommandHelpers.UpdateTableViewSelectionAdorner(splitEditControl);
        }

        private static bool CanFindInTable(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return (site?.ActiveDocument as SystemDiagramDocument)?.SplitEditControl?.FindSctEditControl() != null
                && selection.OfType<IProvideSystemDocumentContent>().Any(item => item.SystemModelContent != null);
        }

        /// <summary>Starts editing the label (the custom name) of the one selected item.</summary>
        public static readonly ICommandEx RenameToCustomLabel = new ShellSelectionRelayCommand(OnRenameToCustomLabel, CanRenameToCustomLabel)
        {
            LabelTitle = SystemDiagramConstants.UserRename,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(RenameToCustomLabel)),
            LargeImageSource = SystemDiagramCommandImages.RenameToCustomLabelLarge.Value,
            MultipleSelectionBehavior = MultipleSelectionSupport.Disabled,
        };

        private static void OnRenameToCustomLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            switch (selection.SingleOrDefault())
            {
                case SystemDocumentViewElementViewModel element:
                    element.StartEditingLabel();
                    break;
                case SystemDocumentStructureViewModel structure:
                    structure.StartEditingLabel();
                    break;
            }
        }

        private static bool CanRenameToCustomLabel(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, DocumentEditSite site)
        {
            return selection.CanRename();
        }

        /// <summary>
        /// Shows a project item's system model content in the system diagram: opens (or activates) the diagram, switches it to
        /// its full diagram view and highlights the content, or its nearest ancestor placed on the diagram.
        /// </summary>
        public static readonly ICommandEx ShowInSystemDiagram = new ShellRelayCommand(OnShowInSystemDiagram)
        {
            LabelTitle = LocalizedStrings.FindInSystemDiagram,
            UniqueId = ContextHelpHelper.CreateCommandHelpId(nameof(CommonContextMenuCommands), nameof(ShowInSystemDiagram)),
            LargeImageSource = SystemDiagramCommandImages.ShowInSystemDiagramLarge.Value,
            SmallImageSource = SystemDiagramCommandImages.ShowInSystemDiagramSmall.Value,
        };

        /// <summary>
        /// The show-in-system-diagram item of a project item's context menu, or null when the envoy has no content in the
        /// project's system model.
        /// </summary>
        /// <param name="envoy">The project item's envoy.</param>
        public static ShellCommandInstance CreateShowInSystemDiagramCommand(Envoy envoy)
        {
            return envoy?.GetAssociatedContent() == null ? null : ShowInSystemDiagram.SetParameter(envoy);
        }

        private static void OnShowInSystemDiagram(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            if (parameter.Parameter is Envoy envoy)
            {
                AsyncHelpers.IgnoreAwait(ShowInSystemDiagramAsync(envoy, host), nameof(OnShowInSystemDiagram));
            }
        }

        private static async Task ShowInSystemDiagramAsync(Envoy envoy, ICompositionHost host)
        {
            var documentManager = host.GetSharedExportedValue<IDocumentManager>();
            await new SystemDiagramActivator(documentManager).OpenExistingOrDefaultAsync();
            var document = documentManager.OpenDocuments.OfType<SystemDiagramDocument>().FirstOrDefault();
            var modelContent = envoy.GetAssociatedContent();
            ISystemDocumentContent documentContent = null;
            // The content itself, or the nearest ancestor placed on the diagram when it has no presence there.
            while (document != null && documentContent == null && modelContent != null)
            {
                if (document.Model.TryGetSystemDocumentContent(modelContent, out var documentContents))
                {
                    documentContent = documentContents.FirstOrDefault();
                }
                else
                {
                    modelContent = modelContent.Parent;
                }
            }
            if (documentContent == null)
            {
                return;
            }
            // The diagram editor may not be loaded yet when the document has just opened, so the find waits at low priority.
            document.SplitEditControl.SetFirstFullView();
            host.BeginInvoke(
                AsyncTaskPriority.Low,
                () =>
                {
                    DocumentModelUtilities.EnsureVisibleTransacted(documentContent);
                    document.SystemDiagramEditControl.FindViewModelForModelElement(
                        (Element)documentContent,
                        new FindViewModelOptions { Show = true, Highlight = true, SelectItem = false },
                        null);
                },
                nameof(ShowInSystemDiagramAsync));
        }

        /// <summary>
        /// Whether the selection is one item whose label can be edited (the rename command's rule; the parts view's
        /// context menu offers the command by it).
        /// </summary>
        internal static bool CanRename(this IEnumerable<IViewModel> selection)
        {
            var selected = selection.Take(2).ToList();
            return selected.Count == 1
                && (selected[0] is SystemDocumentViewElementViewModel || selected[0] is SystemDocumentStructureViewModel)
                && SystemDocumentViewModelUtilities.CanRename((ISystemDocumentContentViewModel)selected[0]);
        }
    }
}
