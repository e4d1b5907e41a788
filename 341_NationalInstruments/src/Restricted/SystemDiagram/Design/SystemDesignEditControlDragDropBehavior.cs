/*
 * Handles files dropped from outside the window onto a document edit control: each image among
 * them is placed at the drop position as a documentation comment node. Non-image files are
 * ignored. The drop reports success only when every dropped path is an image. The work runs
 * synchronously and is returned as an already completed task.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.Shell.ViewModel;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace NationalInstruments.Restricted.SystemDiagram.Design
{
    internal class SystemDesignEditControlDragDropBehavior : DragDropFromFileExplorerBehavior
    {
        protected override Task<bool> DoDropAsync(object sender, DragEventArgs args) =>
             Task.FromResult(DropImageFilesAsCommentNodes(sender, args));

        private bool DropImageFilesAsCommentNodes(object sender, DragEventArgs e)
        {
            // Data without a file drop, or whose file drop is not an IList<string>, yields an
            // empty sequence, so the drop returns false.
            var droppedPaths = GetFilePathsWhenDraggingFromOutsideTheStudioWindow((e.Data));

            var imagePaths = GetImageFilePaths(droppedPaths);
            if (!imagePaths.Any())
            {
                return false;
            }

            // A sender that is not a DocumentEditControl throws InvalidCastException here.
            var documentEditControl = (DocumentEditControl)sender;

            // All images go to the same drag position, and each placement's result is ignored.
            foreach (var imagePath in imagePaths)
                PlaceImageAsComment(imagePath, e.DragPosition, documentEditControl);

            // For example, dropping three files of which two are images places two comments but
            // returns false.
            return imagePaths.Count() == droppedPaths.Count();
        }

        private static IEnumerable<string> GetFilePathsWhenDraggingFromOutsideTheStudioWindow(System.Windows.IDataObject data)
            => data.GetData(DataFormats.FileDrop) as IList<string> ?? Enumerable.Empty<string>();

        private static IEnumerable<string> GetImageFilePaths(IEnumerable<string> filePaths) =>
            filePaths.Where(ImagePersistenceManager.IsPathAnImage);

        /// <summary>
        /// Uses the documentation node catalog name as the node to create and the definition's
        /// transaction manager; the transaction owner is null when the control does not implement
        /// IInteractiveTransactionOwner.
        /// </summary>
        private bool PlaceImageAsComment(string imagePath, UIPosition position, DocumentEditControl documentEditControl)
        {
            var commentNode = DocumentationNodeCatalogItem.Name;
            var transactionOwner = documentEditControl as IInteractiveTransactionOwner;
            var transactionManager = ((Element)documentEditControl.Designer.ViewModel.Definition).TransactionManager;

            return DocumentationNodePlacementHelper.PlaceImageAsComment(imagePath, position,
                commentNode.ToString(), LocalizationHelpers.NotLocalized(@"SystemDiagram"),
                transactionManager, documentEditControl, transactionOwner);
        }
    }
}
