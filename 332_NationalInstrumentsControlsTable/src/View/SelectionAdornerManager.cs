using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Threading;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Manages a the selection adorner for an Sct
    /// </summary>
    public class SelectionAdornerManager : RectsAdornerManager
    {
        private IEnumerable<Rect> _previousRects = new Rect[] { };
        private IEnumerable<Rect> _adornedRects = new Rect[] { };
        private bool _updateSelectionAdornerInProgress;

        /// <summary>
        /// Constructs a selection adorner manager
        /// </summary>
        public SelectionAdornerManager(SctDataViewerBehavior behavior)
            : base(behavior)
        {
        }

        /// <summary>
        /// Updates the position of the adorner
        /// </summary>
        /// The purpose of this is to allow the a batch set of dataviewers to complete
        /// their layout update before updating cell rects which are calculated from the layoutinfo's
        /// of the cells
        public void DelayedUpdate()
        {
            if (UIDispatcher == null)
            {
                return;
            }

            // The flag lets several calls made before the background work runs become a single
            // update. It is cleared only after Update has been queued.
            if (_updateSelectionAdornerInProgress == false)
            {
                _updateSelectionAdornerInProgress = true;

                // Background priority lets pending layout finish first, because the row rectangles
                // are read from layout.
                UIDispatcher.BeginInvoke(
                   NationalInstruments.Core.PlatformDispatcherPriority.Background,
                   () => true,
                   () =>
                       {
                           Update();
                           _updateSelectionAdornerInProgress = false;
                       },
                     "DelayedUpdate");
            }
        }

        /// <summary>
        /// Updates the position of the adorner
        /// </summary>
        public virtual void Update()
        {
            UIDispatcher?.BeginInvoke(NationalInstruments.Core.PlatformDispatcherPriority.Normal, 
                () => true, 
                () =>
                {
                    _adornedRects = GetSelectionBoxes();
                    // The adorner is rebuilt only when the set of rectangles has changed, which
                    // avoids needless redraws during repeated layout passes.
                    if (!_adornedRects.SequenceEqual(_previousRects))
                    {
                        ReplaceAdorner();
                    }
                    _previousRects = _adornedRects;
                }, 
                "Update");
        }
        
        /// <summary>
        /// Gets the dispatcher that controls UI interaction
        /// </summary>
        protected NationalInstruments.Core.PlatformDispatcher UIDispatcher => 
            (Application.Current == null) ? null :  NationalInstruments.Core.PlatformDispatcher.UIDispatcher;

        /// <summary>
        /// Creates the adorner for the border
        /// </summary>
        protected override Adorner CreateAdorner()
        {
            // The adorner holds the same rectangle sequence that Update produced just before
            // ReplaceAdorner.
            return new SelectionBoxAdorner(DataViewer, _adornedRects);
        }

        /// <summary>
        /// Returns the rectangles to be outlined
        /// </summary>
        protected IEnumerable<Rect> GetSelectionBoxes()
        {
            var selectedRowRects = GetSelectedRows().ToArray();
            // Rows that touch each other are merged by StackRects, so a contiguous run of selected
            // rows is drawn as one box.
            return selectedRowRects.Any() && SctGroupViewModel.IsVisible()
                   ? BehaviorHelpers.StackRects(selectedRowRects).ToArray()
                   : new Rect[0];
        }

        /// <summary>
        /// The rows in the data viewer viewport that are selected
        /// </summary>
        private IEnumerable<Rect> GetSelectedRows()
        {
            // This check is because a group can be not visible while maintaining defined offsets.  Code here expects groups to have well defined offsets.
            if (SctGroupViewModel == null || CalculateRowWidth() < 0)
            {
                yield break;
            }

            var viewportCells = DataViewer.RowsInViewport;
            if (!viewportCells.Any())
            {
                yield break;
            }

            // Only rows in the viewport are looked at; selected rows that are scrolled out of view
            // get no box.
            var localTopRowIndex = viewportCells.First().Index;
            var localBottomRowIndex = viewportCells.Last().Index;
            foreach (var index in SctGroupViewModel.SctIndexRange(localTopRowIndex, localBottomRowIndex))
            {
                if (SctGroupViewModel.SelectedRowRanges.Any(range => range.Contains(index.AsLocal)))
                {
                    // Frozen columns are included in the box unless they are styled like row
                    // headers.
                    yield return RowBounds(index.AsTreeble, !Behavior.StyleFrozenColumnsLikeRowHeaders);
                }
            }
        }
    }
}
