using System;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.MetaDiagram.Design
{
    /// <summary>
    /// What the system document's view models share: whether an item may be deleted, moved or renamed, its deletion
    /// through the system model's facade, its right rail content and its context help.
    /// </summary>
    public static class SystemDocumentViewModelUtilities
    {
        /// <summary>
        /// Gets whether the view model's item can be deleted: it is not locked, its diagram element allows it, and
        /// its system model content (if any) is deletable and its facade can remove it.
        /// </summary>
        public static bool CanDelete(ISystemDocumentContentViewModel viewModel)
        {
            if (viewModel == null || viewModel.IsLocked)
            {
                return false;
            }
            var content = GetSystemModelContent(viewModel);
            if (content == null)
            {
                return viewModel.Element != null && viewModel.Element.CanDelete;
            }
            if (!content.GetSystemHardwareContentService().Deletable)
            {
                return false;
            }
            var facade = viewModel.FindFacadeManager();
            return facade == null || facade.CanRemoveContent(content);
        }

        /// <summary>
        /// Deletes the view model's item: its system model content through the facade, then its diagram element
        /// if the content's removal did not take it along.
        /// </summary>
        public static void Delete(ISystemDocumentContentViewModel viewModel, IDeleteContext context)
        {
            var content = GetSystemModelContent(viewModel);
            var facade = content != null ? viewModel.FindFacadeManager() : null;
            if (facade != null)
            {
                facade.RemoveContent(content);
            }
            var element = viewModel.Element;
            if (element != null && !ReferenceEquals(element, content))
            {
                element.Owner?.RemoveComponent(element);
            }
        }

        /// <summary>
        /// Gets whether the view model's item can be moved, by the content policy of the document's edit control.
        /// </summary>
        internal static bool CanMove(ISystemDocumentContentViewModel viewModel)
        {
            var editControl = (viewModel as ElementViewModel)?.EditControl?.DocumentEditor as SystemDiagramEditControl;
            if (viewModel == null || viewModel.IsLocked || editControl == null)
            {
                return false;
            }
            return DiagramPolicy.GetAttachedPolicy<IDiagramContentPolicy>(editControl).CanMove(viewModel);
        }

        /// <summary>
        /// Gets whether the view model's item can be renamed: it is not locked and its system model content is renamable.
        /// </summary>
        public static bool CanRename(ISystemDocumentContentViewModel viewModel)
        {
            if (viewModel == null || viewModel.IsLocked)
            {
                return false;
            }
            var content = GetSystemModelContent(viewModel);
            return content != null && content.GetSystemHardwareContentService().Renamable;
        }

        /// <summary>
        /// Passes a change of the view model's system model content (its resource) to <paramref name="resourcePropertyChanged"/>.
        /// </summary>
        public static void ModelPropertyChanged(this ISystemDocumentContentViewModel viewModel, Element modelElement, string propertyName, TransactionItem transactionItem, Action<string> resourcePropertyChanged)
        {
            var content = GetSystemModelContent(viewModel);
            if (content != null && ReferenceEquals(modelElement, content))
            {
                resourcePropertyChanged(propertyName);
            }
        }

        /// <summary>
        /// Creates the configuration pane (right rail) content of the view model's system model content from its
        /// command content services; a multiple selection gets it only when the selected contents' services match.
        /// </summary>
        public static void CreateRightRailContent(ICommandPresentationContext context, ISystemDocumentContentViewModel viewModel)
        {
            var content = GetSystemModelContent(viewModel);
            if (content == null)
            {
                return;
            }
            var selectedContents = context.Selection.OfType<ISystemDocumentContentViewModel>()
                .Select(GetSystemModelContent).Where(c => c != null).ToList();
            if (selectedContents.Count > 1 && !CommandContentService.ServicesAreCompatibleBasedOnLeafServiceTypeEquivalence(selectedContents))
            {
                return;
            }
            CommandContentService.CreateConfigurationPaneCommandContent(context, content);
        }

        /// <summary>
        /// Sets the system diagram's context help service on the view model.
        /// </summary>
        public static void AddDiagramContextHelpServices(ISystemDocumentContentViewModel viewModel)
        {
            viewModel.SetService<IContextHelpInfoService>(new SystemDiagramContextHelpInfoService(viewModel));
        }

        /// <summary>
        /// Gives <paramref name="dataType"/> the shape (scalar, or array of the same rank) of <paramref name="currentDataType"/>.
        /// </summary>
        public static ValriTor MatchShape(this ValriTor dataType, ValriTor currentDataType)
        {
            if (currentDataType.IsArray())
            {
                var elementType = dataType.IsArray() ? dataType.GetElementType() : dataType;
                return elementType.MakeArray(currentDataType.GetRank());
            }
            return dataType.IsArray() ? dataType.GetElementType() : dataType;
        }

        /// <summary>
        /// Deletes (or cuts) the selection after closing the documents open on the envoys its items stand for (those of
        /// their subprocesses included), so no editor stays open on an item that goes; while one of those documents
        /// stays open the selection is left as it is.
        /// </summary>
        /// <param name="documentManager">The document manager of the selection's document.</param>
        /// <param name="selection">The selected view models.</param>
        /// <param name="deleteSelection">The delete (or cut) of the selection.</param>
        public static void ExecuteDeleteCommand(IDocumentManager documentManager, System.Collections.Generic.IEnumerable<IViewModel> selection, Action deleteSelection)
        {
            var envoys = new System.Collections.Generic.HashSet<Envoy>(selection.OfType<ISystemDocumentContentViewModel>()
                .Select(GetSystemModelContent)
                .Where(content => content != null)
                .SelectMany(content => content.GetDescendantEnvoys()));
            var documents = documentManager.OpenDocuments.Where(document => document.Envoy != null && envoys.Contains(document.Envoy)).ToList();
            foreach (var document in documents)
            {
                documentManager.CloseDocument(document, true);
            }
            if (documents.All(document => !documentManager.OpenDocuments.Contains(document)))
            {
                deleteSelection();
            }
        }

        /// <summary>
        /// Makes the add region's entry of a catalog item (the hardware diagram's and the category's addable items): a
        /// palette leaf from the item's palette display info (its display name, short name, icon and weight), its icon
        /// at 40x40 and at 16x16, and the command that adds the item from the catalog.
        /// </summary>
        /// <param name="catalogItemName">The name of the catalog item.</param>
        /// <param name="host">The composition host whose catalog holds the item.</param>
        /// <returns>The entry.</returns>
        public static AddRegionPopupElement ConvertXNameToPaletteElement(this XName catalogItemName, ICompositionHost host)
        {
            var metadata = host.GetSharedExportedValue<ICatalog>().GetMetadata(catalogItemName);
            var paletteDisplayInfo = PaletteDisplayInfoMetadata.GetFromOrDefault(metadata, catalogItemName);
            var leaf = new PaletteElementLeaf(paletteDisplayInfo.DisplayName, paletteDisplayInfo.PaletteIconPath, catalogItemName.ToString(), paletteDisplayInfo.Weight)
            {
                ShortName = paletteDisplayInfo.ShortName
            };
            return new AddRegionPopupElement(
                new DefaultSystemDiagramAddCommand(catalogItemName),
                leaf,
                leaf.CreatePaletteImage(null, host, new SMSize(40, 40)).Image,
                leaf.CreatePaletteImage(null, host, new SMSize(16, 16)).Image);
        }

        /// <summary>
        /// Makes the add region's entry of a display info that no catalog item holds (the builders' add-application and
        /// add-library entries): a palette leaf from the display info, its icon at 40x40 and at 16x16 (at the icon's own
        /// size when <paramref name="useIconSize"/>), and the command that the entry runs.
        /// </summary>
        /// <param name="displayInfo">The palette display info of the entry.</param>
        /// <param name="command">The command that adds the entry's content.</param>
        /// <param name="useIconSize">Whether the images are drawn at the icon's own size.</param>
        /// <returns>The entry.</returns>
        public static AddRegionPopupElement ConvertPaletteDisplayInfoToPaletteElement(ISystemDiagramPaletteDisplayInfo displayInfo, ISystemDiagramAddCommand command, bool useIconSize)
        {
            var leaf = new PaletteElementLeaf(displayInfo.DisplayName, displayInfo.PaletteIconPath, displayInfo.UniqueId, displayInfo.Weight)
            {
                ShortName = displayInfo.ShortName
            };
            return new AddRegionPopupElement(
                command,
                leaf,
                PaletteElement.CreatePaletteImage(null, displayInfo.PaletteIconPath, null, null, null, useIconSize, new SMSize(40, 40)).Image,
                PaletteElement.CreatePaletteImage(null, displayInfo.PaletteIconPath, null, null, null, useIconSize, new SMSize(16, 16)).Image);
        }

        private static ISystemModelContent GetSystemModelContent(ISystemDocumentContentViewModel viewModel)
        {
            // A view model over the system model content itself (a selection) has no document content.
            return viewModel.SystemDocumentContent != null
                ? viewModel.SystemDocumentContent.SystemModelContent
                : viewModel.Element as ISystemModelContent;
        }
    }
}
