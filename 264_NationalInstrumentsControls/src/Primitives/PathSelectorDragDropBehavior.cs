using NationalInstruments.Core;
using System.Threading.Tasks;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Represents a drag/drop behavior for <see cref="PathSelector"/> that also supports dragging and dropping paths.
    /// </summary>
    public class PathSelectorDragDropBehavior : DragDropFromFileExplorerBehavior
    {
        #region Protected

        /// <summary>
        /// Determines whether a drop operation is allowed, given the <see cref="DragEventArgs"/> describing
        /// the drag.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The <see cref="DragEventArgs"/> describing the drag/drop action.</param>
        /// <returns><c>True</c> if the drag converts to a valid path.</returns>
        protected override bool CanDrop(object sender, DragEventArgs args)
        {
            // Only a drop of exactly one file or folder is accepted; on any other drop the effects
            // are left unchanged and false is returned.
            if (!string.IsNullOrEmpty(GetSinglePath(args)))
            {
                // Link is offered because only the path is taken; the file is neither copied nor
                // moved.
                args.Effects = System.Windows.DragDropEffects.Link;
                args.Handled = true;
            }
            return args.Handled;
        }

        /// <summary>
        /// Performs a drop operation asynchronously, given the <see cref="DragEventArgs"/> describing the drag/drop action.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="args">The <see cref="DragEventArgs"/> describing the drag/drop action.</param>
        /// <returns><c>True</c> if the operation succeeds.</returns>
        protected override Task<bool> DoDropAsync(object sender, DragEventArgs args)
        {
            // Checked again at drop time because the drag data is read anew here.
            string draggedPath = GetSinglePath(args);
            // Ensure that the path dropped converts to a valid path
            if (!string.IsNullOrEmpty(draggedPath)
                && Target.TryGetTarget(out var draggedTarget)
                && draggedTarget is PathSelector pathSelector)
            {
                // Target is held weakly, so a PathSelector that has been collected makes the drop
                // return false.
                pathSelector.Path = pathSelector.PathParser.ParsePath(draggedPath);
                return AsyncHelpers.TrueCompletedTask;
            }
            return AsyncHelpers.FalseCompletedTask;
        }

        private static string GetSinglePath(DragEventArgs args)
        {
            // A drop that is not a FileDrop string array, or that holds several paths, gives null.
            if (!(args.Data.GetData(DataFormats.FileDrop) is string[] fileDrop) || fileDrop.Length != 1)
            {
                return null;
            }
            return fileDrop[0];
        }
        #endregion
    }
}
