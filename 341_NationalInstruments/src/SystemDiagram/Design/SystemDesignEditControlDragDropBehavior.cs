/*
 * Accepts files dragged from the file explorer onto a system design edit control when at least one
 * of them is an image, and places each image as a documentation comment node at the drop position.
 * CanDrop and the drop both filter the FileDrop data through
 * ImagePersistenceManager.IsPathAnImage. A drop counts as successful only when every dropped path
 * was an image.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Drag-Drop behavior for SystemDesignEditControls.  Filters out anything that's not an image from drop and handles placing it as Comment Boxes.
    /// </summary>
    /// <remarks>This behavior prevents the "no drop" cursor from appearing when a dragged file cannot be dropped.</remarks>
    internal sealed class SystemDesignEditControlDragDropBehavior : DragDropFromFileExplorerBehavior
    {
        protected override bool CanDrop(object sender, DragEventArgs args)
        {
            // Drag data that cannot be cast to IList<string> counts as no files, so it is rejected
            // here.
            if (!GetImageFilePaths(GetFilePaths(args.Data)).Any())
            {
                args.Effects = System.Windows.DragDropEffects.None;
                return false;
            }
            else
            {
                args.Effects = System.Windows.DragDropEffects.Copy;
                // Handled is set only when the drop is accepted; a rejected drag leaves it as it
                // was.
                args.Handled = true;
                return true;
            }
        }

        /// <summary>
        /// The placement runs synchronously before the already-completed task is returned.
        /// </summary>
        protected override Task<bool> DoDropAsync(object sender, DragEventArgs args) => Task.FromResult(DropImageFilesAsCommentNodes(sender, args));

        private bool DropImageFilesAsCommentNodes(object sender, DragEventArgs e)
        {
            IEnumerable<string> filePaths = GetFilePaths(e.Data);
            // This is a lazy Where, so the Any, foreach and Count calls below each run
            // IsPathAnImage again.
            IEnumerable<string> imageFilePaths = GetImageFilePaths(filePaths);

            if (!imageFilePaths.Any())
            {
                return false;
            }

            // A sender that is not a DocumentEditControl throws InvalidCastException here.
            var editControl = (DocumentEditControl)sender;

            foreach (string imageFilePath in imageFilePaths)
            {
                // Every image uses the same drag position.
                PlaceImageAsComment(imageFilePath, e.DragPosition, editControl);
            }

            // Only return true if everything got dropped.  Don't want to delete files that didn't get dropped.
            return imageFilePaths.Count() == filePaths.Count();
        }

        private static IEnumerable<string> GetFilePaths(System.Windows.IDataObject data) => data.GetData(DataFormats.FileDrop) as IList<string> ?? Enumerable.Empty<string>();

        private static IEnumerable<string> GetImageFilePaths(IEnumerable<string> filePaths) => filePaths.Where(ImagePersistenceManager.IsPathAnImage);

        private bool PlaceImageAsComment(string imagePath, UIPosition position, DocumentEditControl documentEditControl)
        {
            string commentBoxName = SystemModel.DocumentationNodeCatalogItem.Name.ToString();
            // If the control does not implement IInteractiveTransactionOwner, null is passed on as
            // the transaction owner.
            var transactionOwner = documentEditControl as IInteractiveTransactionOwner;
            var manager = documentEditControl.Designer.ViewModel.Definition.TransactionManager;

            return DocumentationNodePlacementHelper.PlaceImageAsComment(imagePath, position, commentBoxName, "SystemDiagram", manager, documentEditControl, transactionOwner);
        }
    }
}
