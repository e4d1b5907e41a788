/*
 * Property-editor view model for a grid's RowDefinitions list, built on
 * CollectionPropertyViewModel. Selection lives in the grid model's SelectedRowDefinition, and a
 * weak listener on that property turns its changes into selection notifications. The insert-before
 * and insert-after commands split a row in two, and delete merges the selected row into a
 * neighbour. Pixel rows keep pixel sizes, while star rows become fractions of the summed actual
 * height of all star rows, rounded to two decimals, and every other star row is rewritten against
 * the same sum. Each edit runs in a model transaction, and actual heights are refreshed before
 * they are read.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Collections;
using NationalInstruments.SourceModel;
using Input = System.Windows.Input;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.PropertyEditing;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    using Controls = System.Windows.Controls;

    public class RowDefinitionsPropertyViewModel : CollectionPropertyViewModel, IWeakEventListener
    {
        /// <summary>
        /// Decimal places used by SafeDivide for star factors, e.g. 1/3 becomes 0.33.
        /// </summary>
        private const int RoundOff = 2;
        private GridModelElement _model;
        private static readonly PropertyIdentifier _rowDefinitionsIdentifier = new PropertyIdentifier("RowDefinitions");
        private Input.ICommand _insertBeforeCommand;
        private Input.ICommand _insertAfterCommand;

        public RowDefinitionsPropertyViewModel(GridModelElement element)
            : base(element, _rowDefinitionsIdentifier)
        {
            _model = element;
            // Only SelectedRowDefinition is watched, so other grid property changes do not reach
            // ReceiveWeakEvent through this registration.
            PropertyChangedEventManager.AddListener(_model, this, "SelectedRowDefinition");
        }

        protected override XamlElementViewModelCollection CreateViewModelCollection(ListModelElement source)
        {
            return new RowDefintionViewModelCollection(this, source);
        }

        protected override XamlElementViewModel GetSelectedViewModel()
        {
            // Returns null when nothing is selected or when no view model's Model is that same
            // element by reference.
            if (_model.SelectedRowDefinition == null)
                return null;
            return Collection.FirstOrDefault(vm => Object.ReferenceEquals(vm.Model, _model.SelectedRowDefinition));
        }

        protected override void SetSelectedViewModel(XamlElementViewModel selectedItem)
        {
            if (selectedItem == null)
            {
                _model.SelectedRowDefinition = null;
                return;
            }
            // Selection is stored as the model element, not the view model, so it survives view
            // models being rebuilt.
            _model.SelectedRowDefinition = selectedItem.Model;
        }

        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The base handling runs first; any property-change event is then reported as handled,
            // even when it is not SelectedRowDefinition.
            bool handled = base.ReceiveWeakEvent(managerType, sender, e);
            if (managerType == typeof(PropertyChangedEventManager))
            {
                var args = (PropertyChangedEventArgs)e;
                if (args.PropertyName == "SelectedRowDefinition")
                    OnSelectedItemChanged();
                handled = true;
            }
            return handled;
        }

        protected override void SetSelectedIndex(int selectedIndex)
        {
            var source = (ListModelElement)_model.GetReferenceProperty(_rowDefinitionsIdentifier);
            // Out-of-range indices, including -1, leave the current selection unchanged.
            if (selectedIndex >= 0 && selectedIndex < source.Count)
                _model.SelectedRowDefinition = source[selectedIndex];
        }

        public Input.ICommand InsertBeforeCommand
        {
            get {
                // Created on first access and cached, so bindings always get the same command
                // instance.
                return _insertBeforeCommand ?? (_insertBeforeCommand = new SimpleCommand(c => InsertBefore())); 
            }
        }

        public Input.ICommand InsertAfterCommand
        {
            get {
                return _insertAfterCommand ?? (_insertAfterCommand = new SimpleCommand(c => InsertAfter()));
            }
        }

        protected override void OnDeleteCommand()
        {
            // Which VM are we going to merge into if we're removing.
            int selectedIndex = SelectedIndex;
            // The next row is preferred and the previous row is used when the selection is last.
            // With 3 rows and index 2 selected, 3 is out of range, so the neighbour is 1. With one
            // row the neighbour becomes -1.
            int neighborIndex = selectedIndex + 1;
            if (neighborIndex >= Collection.Count)
                neighborIndex = selectedIndex - 1;

            // With no neighbor to merge into, fall back to a plain delete
            if (neighborIndex < 0)
            {
                base.OnDeleteCommand();
                return;
            }

            var selectedVM = (RowDefinitionViewModel)SelectedItem;
            var neighbor = (RowDefinitionViewModel)Collection[neighborIndex];
            var rowCollection = (RowDefintionViewModelCollection)Collection;
            // Both rows' cached actual heights, and the other star rows' heights used by the star
            // merge, are refreshed before the merge reads them.
            rowCollection.InvalidateActualHeights();

            // A pixel merge happens only when neither row is star; one star row is enough to take
            // the star path. The two rows are adjacent, so the lower index is where the merged row
            // goes.
            if (selectedVM.Height.GridUnitType != GridUnitType.Star && neighbor.Height.GridUnitType != GridUnitType.Star)
                MergePixelRows(Math.Min(neighborIndex, selectedIndex), selectedVM, neighbor);
            else
                MergeStarRows(Math.Min(neighborIndex, selectedIndex), selectedVM, neighbor);
            
        }

        /// <summary>
        /// The merged row is a pixel row sized to the sum of both rendered heights, e.g. 40 + 60
        /// gives 100 pixels. Min and max are not carried over, so the new RowDefinition keeps its
        /// defaults.
        /// </summary>
        private void MergePixelRows(int index, RowDefinitionViewModel a, RowDefinitionViewModel b) 
        {
            var mergedRow = new Controls.RowDefinition();
            // Combining the heights shouldn't ever change the overall result, meaning
            // we don't have to worry about shrinking the whole thing from summing elements
            // and clamping to the row min/max
            mergedRow.Height = new GridLength(a.ActualHeight + b.ActualHeight);

            using (var trans = _model.TransactionManager.BeginTransaction("inserting"))
            {
                Collection.Remove(a);
                Collection.Remove(b);
                Collection.Insert(index, mergedRow);
                // The merged row is selected inside the same transaction as the removal and
                // insertion.
                SelectedIndex = index;
                trans.Commit();
            }
        }

        /// <summary>
        /// Sums the rendered pixel heights of the star rows, e.g. star rows showing 100 and 300
        /// pixels give 400. Star factors are then computed as each row's share of this total.
        /// </summary>
        private double GetStarHeight()
        {
            IEnumerable<RowDefinitionViewModel> rows =
                Collection.Where(row => ((RowDefinitionViewModel)row).Height.IsStar)
                .Cast<RowDefinitionViewModel>();
            return rows.Sum(row => row.ActualHeight);
        }

        /// <summary>
        /// A zero divisor yields 0 instead of infinity or NaN, e.g. when no star row has any
        /// rendered height. Otherwise 100 / 400 gives 0.25.
        /// </summary>
        private double SafeDivide(double dividend, double divisor, int roundOff)
        {
            if (divisor == 0)
                return 0;
            return Math.Round(dividend / divisor, roundOff);
        }

        private void MergeStarRows(int index, RowDefinitionViewModel selected, RowDefinitionViewModel next) 
        {
            // This query is lazy and is enumerated by the foreach below, which runs before any
            // change to the collection.
            IEnumerable<RowDefinitionViewModel> rows = 
                Collection.Where(row => ((RowDefinitionViewModel)row).Height.IsStar)
                .Cast<RowDefinitionViewModel>();
            
            var mergedRow = new Controls.RowDefinition();
            // Keyed by specifications that will update to the new specification
            var otherStars = new Dictionary<RowDefinitionViewModel, Controls.RowDefinition>();
            // We always want to renormalize at the end -- there's no reason why the merged row should
            // now count for more
            double starSum = GetStarHeight();

            // If one row is pixel based, we want to normalize off of the star height
            if (next.Height.GridUnitType == GridUnitType.Star)
            {
                // Here the selected row is pixel-based and its height becomes part of a star row,
                // so it is added to the total. E.g. a pixel row of 50 merges with a star row of
                // 150 while another star row is 250. The total becomes 450, the merged factor
                // 200/450 = 0.44 and the other row 250/450 = 0.56.
                if (selected.Height.GridUnitType != GridUnitType.Star)
                    starSum += selected.ActualHeight;
                double starHeight = SafeDivide(selected.ActualHeight + next.ActualHeight, starSum, RoundOff);
                mergedRow.Height = new GridLength(starHeight, GridUnitType.Star);
            }
            // Otherwise we want to store the actual pixel size
            else
            {
                // The neighbour is pixel-based, so the merged row stays pixels. The selected row's
                // height leaves the star total. E.g. a star row of 100 merges with a pixel row of
                // 50 while another star row is 300. The result is a 150-pixel row, the total
                // becomes 300 and the other row's factor 1.
                mergedRow.Height = new GridLength(selected.ActualHeight + next.ActualHeight);
                starSum -= selected.ActualHeight; // Fix the star sum
            }

            foreach (RowDefinitionViewModel row in rows)
            {
                // The two rows being merged are skipped; every other star row gets a new spec with
                // its min and max copied and its factor recomputed against starSum.
                if (!Object.ReferenceEquals(row, selected) && !Object.ReferenceEquals(row, next))
                {
                    var spec = new Controls.RowDefinition();
                    spec.MaxHeight = row.MaxHeight;
                    spec.MinHeight = row.MinHeight;
                    double starHeight = SafeDivide(row.ActualHeight, starSum, RoundOff);
                    spec.Height = new GridLength(starHeight, GridUnitType.Star);
                    otherStars.Add(row, spec);
                }
            }

            using (var trans = _model.TransactionManager.BeginTransaction("inserting"))
            {
                // The other star rows are rewritten first, and then the pair is removed and the
                // merged row is inserted at the index computed before any change.
                UpdateOtherStars(otherStars);
                Collection.Remove(selected);
                Collection.Remove(next);
                Collection.Insert(index, mergedRow);
                SelectedIndex = index;
                trans.Commit();
            }
        }

        private void UpdateOtherStars(Dictionary<RowDefinitionViewModel, Controls.RowDefinition> specs)
        {
            foreach (var kvp in specs)
            {
                // Each listed view model is replaced by its new RowDefinition, which keeps the
                // factors of every star row consistent with the new total.
                Collection.Replace(kvp.Key, kvp.Value);
            }
        }

        private void InsertBefore()
        {
            int selectedIndex = SelectedIndex;

            // With no rows yet, create two equal star rows.
            if (Collection.Count == 0)
            {
                // With an empty list there is nothing to split, so the list becomes two rows of
                // 0.5* each.
                SplitDefaultDefinition();
                return;
            }

            // If no index is selected, default to the first one
            selectedIndex = Math.Max(0, selectedIndex);

            // A before-split keeps the original row's maximum on the lower half and selects the
            // upper, newly created half.
            SplitRow(selectedIndex, true);
        }

        private void InsertAfter()
        {
            int selectedIndex = SelectedIndex;

            // With no rows yet, create two equal star rows.
            if (Collection.Count == 0)
            {
                SplitDefaultDefinition();
                return;
            }
            // Otherwise select the last item
            else
            {
                // Without a selection, inserting after works on the last row; an after-split
                // selects the lower, new half.
                selectedIndex = (selectedIndex == -1) ? Collection.Count - 1 : selectedIndex;
            }

            SplitRow(selectedIndex, false);            
        }

        private void SplitDefaultDefinition()
        {
            var newRow0 = new Controls.RowDefinition();
            newRow0.Height = new GridLength(0.5, GridUnitType.Star);

            var newRow1 = new Controls.RowDefinition();
            newRow1.Height = new GridLength(0.5, GridUnitType.Star);

            using (var trans = _model.TransactionManager.BeginTransaction("inserting"))
            {
                Collection.Add(newRow0); // zero guarded by (Collection.Count == 0) check.
                Collection.Add(newRow1); // one guarded by (Collection.Count == 0) check.
                // The first of the two new rows is selected as part of the same transaction.
                SelectedIndex = 0;
                trans.Commit();
            }
        }

        private void SplitRow(int index, bool before)
        {
            
            RowDefinitionViewModel selected = (RowDefinitionViewModel)Collection[index];
            // The split method is chosen by the unit of the row at the index.
            if (selected.Height.GridUnitType == GridUnitType.Star)
                SplitStarRow(index, before);
            else
                SplitPixelRow(index, before);
        }

        private void SplitPixelRow(int index, bool before)
        {
            var selected = (RowDefinitionViewModel)Collection[index];
            GridLength specHeight = selected.Height;
            double specMinHeight = selected.MinHeight;
            double specMaxHeight = selected.MaxHeight;

            // The cached height is refreshed here because only this row's actual height is needed.
            selected.InvalidateActualHeight();
            double previousHeight = selected.ActualHeight;

            Controls.RowDefinition def1 = new Controls.RowDefinition();
            Controls.RowDefinition def2 = new Controls.RowDefinition();

            // Split the height in two halves
            double halfHeight = Math.Round(previousHeight / 2, 2);
            double remainingHeight = previousHeight - halfHeight;

            // Store new height
            def1.Height = new GridLength(halfHeight);
            def2.Height = new GridLength(remainingHeight);

            // Keep models max the same
            Controls.RowDefinition keepMax = before ? def1 : def2;
            // Only one half keeps the original maximum, and neither half keeps the minimum.
            keepMax.MaxHeight = specMaxHeight;
            
            // def2 is passed as the top row, so the remainder lands at the index and the rounded
            // half below it. The half that keeps the maximum therefore stays below a before-insert
            // and above an after-insert.
            SimpleSplitCore(index, def2, def1, before);
        }

        private void SplitStarRow(int index, bool before)
        {
            var selected = (RowDefinitionViewModel)Collection[index];
            GridLength specHeight = selected.Height;
            double specMin = selected.MinHeight;
            double specMax = selected.MaxHeight;

            // We need to rejig all of the star values, so we'll calculate values now before tweaking the collection.
            var rowCollection = (RowDefintionViewModelCollection)Collection;
            // Every row's actual height is refreshed, because all star factors are recomputed from
            // them.
            rowCollection.InvalidateActualHeights();

            // Enumerate through the list and find rows that are star
            var starRows =
                Collection.Where(row => ((RowDefinitionViewModel)row).Height.IsStar).Cast<RowDefinitionViewModel>();
            // Keyed by specifications that will update to the new specification
            var otherStars = new Dictionary<RowDefinitionViewModel, Controls.RowDefinition>();
            // The total includes the row being split. E.g. star rows of 100 and 200 give 300;
            // splitting the 200 row gives two halves of 100/300 = 0.33, and the other row also
            // gets 0.33.
            double starSum = GetStarHeight();
            foreach (RowDefinitionViewModel row in starRows)
            {
                if (!Object.ReferenceEquals(row, selected))
                {
                    var spec = new Controls.RowDefinition();
                    spec.MaxHeight = row.MaxHeight;
                    spec.MinHeight = row.MinHeight;
                    spec.Height = new GridLength(SafeDivide(row.ActualHeight, starSum, RoundOff), GridUnitType.Star);
                    otherStars.Add(row, spec);
                }
            }

            // Split Star Row
            Controls.RowDefinition top;
            Controls.RowDefinition bottom;
            // Builds both halves before the transaction, from the refreshed heights and the same
            // total as the other rows.
            SplitStarRowHelper(selected, starSum, before, out top, out bottom);

            using (var trans = _model.TransactionManager.BeginTransaction("split"))
            {
                UpdateOtherStars(otherStars);
                SimpleSplitCore(index, top, bottom, before);
                trans.Commit();
            }
        }
        
        // Builds the two star rows that replace the given row
        private void SplitStarRowHelper(RowDefinitionViewModel row, 
            double starSum, 
            bool before,
            out Controls.RowDefinition top, 
            out Controls.RowDefinition bottom) 
        {
            double currentHeight = row.ActualHeight;
            double currentMax = row.MaxHeight;

            const double multiple = 0.5;
            double halfHeight = currentHeight * multiple;

            bottom = new Controls.RowDefinition();
            top = new Controls.RowDefinition();
            // Both halves get the same factor, which is half the row's height over the total. The
            // minimum is not carried over.
            double newStar = SafeDivide(halfHeight, starSum, RoundOff);

            bottom.Height = new GridLength(newStar, GridUnitType.Star);
            top.Height = new GridLength(newStar, GridUnitType.Star);
            // Keep models max the same
            Controls.RowDefinition keepMax = before ? bottom : top;
            // The half that keeps the original maximum sits on the original row's side, so the
            // half without a limit is the new row that SimpleSplitCore selects.
            keepMax.MaxHeight = currentMax;
        }

        private void SimpleSplitCore(int index, 
            Controls.RowDefinition top,
            Controls.RowDefinition bottom,
            bool before)
        {
            // The old row is removed, then bottom and top are each inserted at the same index, so
            // top ends at index and bottom at index + 1.
            using (var trans = _model.TransactionManager.BeginTransaction("inserting"))
            {
                // Add the new row definition
                Collection.RemoveAt(index);
                Collection.Insert(index, bottom);
                Collection.Insert(index, top);
                // Update the index since we may need to update the selected row spec
                SelectedIndex = (before) ? index : index + 1;
                trans.Commit();
            }
        }
    }
}
