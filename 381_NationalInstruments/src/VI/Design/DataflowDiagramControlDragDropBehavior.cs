/*
 * Handles paths dropped onto a dataflow diagram by adding them to the project as documents and
 * creating method calls for them at the drop position.
 */
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Design
{
    internal class DataflowDiagramControlDragDropBehavior : DragDropFromFileExplorerBehavior
    {
        protected override async Task<bool> AddPathsToTargetAsync(IEnumerable<string> paths, System.Windows.DependencyObject target, DragEventArgs args)
        {
            // The target is cast to PlatformVisual, so a drop target of any other type throws
            // InvalidCastException.
            await paths.AddDocumentsToProjectAndCreateMethodCallsAsync(DocumentEditSite.GetEditSite((PlatformVisual)target), args.DragPosition);
            // Reports the drop as handled once the awaited call completes.
            return true;
        }
    }
}
