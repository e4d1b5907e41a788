using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.Restricted.Comparison.CompareEngine.UI.View;
using NationalInstruments.Controls;
using DataFormats = NationalInstruments.Core.DataFormats;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragDropEffects = System.Windows.DragDropEffects;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;
using IDataObject = System.Windows.IDataObject;

namespace NationalInstruments.Restricted.Comparison.CompareEngine.UI.FileSelection
{
    /// <summary>
    /// Behavior class that defines how the CompareFileSelectionControl responds to an external drag drop operation.
    /// </summary>
    public class CompareFileSelectionControlDragDropBehavior : DragDropFromFileExplorerBehavior
    {
        /// <summary>
        /// Checks whether a drop may occur in the specified drop target.
        /// </summary>
        /// <param name="sender">The object where the drop is occurring.</param>
        /// <param name="args">Drag event arguments</param>
        protected override bool CanDrop(object sender, DragEventArgs args)
        {
            // Both checks must pass. Effects is set here, so Copy is shown only for a single file
            // dragged from the file explorer.
            var canDrop = base.CanDrop(sender, args);
            canDrop &= CanDropFromFileExplorer(args);
            args.Effects = canDrop ? DragDropEffects.Copy : DragDropEffects.None;
            return canDrop;
        }

        private static bool CanDropFromFileExplorer(DragEventArgs args)
        {
            // Exactly one path is accepted. Zero or several files are refused.
            return GetFilePathsWhenDraggingFromOutsideTheStudioWindow(args.Data).Count == 1;
        }

        /// <summary>
        /// Gets whether the designer should set the effects property of the drag event to false and show the default no-drop cursor. (Returning true causes
        /// the designer to show the state of the provided argument's effects property.)
        /// </summary>
        protected override bool ShouldApplyDefaultDragDropAdorner()
        {
            return false;
        }

        protected override async Task<bool> DoDropAsync(object sender, DragEventArgs args)
        {
            var filePaths = GetFilePathsWhenDraggingFromOutsideTheStudioWindow(args.Data);

            // The count is checked again here, so the drop does not depend on CanDrop having run.
            if (filePaths.Count != 1)
            {
                return false;
            }

            var filePath = filePaths.Single();
            // sender must be a CompareFileSelectionControl. Handled is set only after the open has
            // completed.
            await ((CompareFileSelectionControl) sender).OpenFileInCompareDocumentAsync(filePath);

            args.Handled = true;
            return true;
        }

        private static IList<string> GetFilePathsWhenDraggingFromOutsideTheStudioWindow(IDataObject data)
        {
            // Missing data, or anything under FileDrop other than a string list, gives an empty
            // list instead of null.
            var filePaths = data.GetData(DataFormats.FileDrop) as IList<string>;
            return filePaths ?? System.Array.Empty<string>();
        }

        /// <summary>
        /// Registers the FileExplorerDragDropBehavior's event handlers against the DragEnter and DragLeave events for the specified file selection control.
        /// </summary>
        /// <param name="compareFileSelectionControl">The compare file selection control to register the events against and perform drag drop behavior customization for.</param>
        public static void RegisterDragDrop(CompareFileSelectionControl compareFileSelectionControl)
        {
            // DragEnter is wired to OnDragOver. The border is highlighted on enter and reset on
            // leave.
            DragDrop.AddDragEnterHandler(compareFileSelectionControl, OnDragOver);
            DragDrop.AddDragLeaveHandler(compareFileSelectionControl, OnDragLeave);

            SetSupportFileExplorerBehavior(compareFileSelectionControl, new CompareFileSelectionControlDragDropBehavior());
        }

        private static void OnDragOver(object sender, DragEventArgs dragEventArgs)
        {
            var control = (CompareFileSelectionControl) sender;
            var behavior = (CompareFileSelectionControlDragDropBehavior)GetSupportFileExplorerBehavior(control);
            if (behavior.CanDrop(sender, dragEventArgs))
            {
                control.DragBorder.Stroke = PlatformBrushes.NIHighlightBrush.Brush;   
            }
            // Left unhandled so the drag keeps routing to other handlers.
            dragEventArgs.Handled = false;
        }

        private static void OnDragLeave(object sender, DragEventArgs dragEventArgs)
        {
            ((CompareFileSelectionControl)sender).DragBorder.Stroke = PlatformBrushes.NIDropDownGrayBrush.Brush;
            // Left unhandled for the same reason as on enter.
            dragEventArgs.Handled = false;
        }
    }
}
