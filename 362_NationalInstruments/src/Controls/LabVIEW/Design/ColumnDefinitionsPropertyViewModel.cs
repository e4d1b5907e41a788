/*
 * Property view model for a grid's ColumnDefinitions list. It keeps the list selection in step
 * with the grid model's SelectedColumnDefinition and offers insert-before, insert-after and delete
 * commands. Insert splits the selected column into two. Delete merges the selected column with its
 * neighbour instead of dropping it, unless it is the only column. When a star column is involved,
 * every other star column is rewritten as its share of the total actual star width, rounded to two
 * decimals. Each edit runs in a user transaction and moves the selection to the resulting column.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

using Gridish = System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design
{
    /// <summary>
    /// Specialization of PropertyIdentifierDataModel that is able to
    /// manipulate the ColumnDefinitions collection.
    /// </summary>
    public class ColumnDefinitionsPropertyViewModel : CollectionPropertyViewModel, IWeakEventListener
    {
        /// <summary>
        /// Passed to the base class and used again to fetch the model list in SetSelectedIndex.
        /// </summary>
        private static readonly PropertyIdentifier _columnDefinitionsIdentifier = new PropertyIdentifier("ColumnDefinitions");
        /// <summary>
        /// Kept typed as a grid model element so the code can reach SelectedColumnDefinition.
        /// </summary>
        private Modeling.GridModelElement _model;
        private ICommand _insertBeforeCommand;
        private ICommand _insertAfterCommand;
        /// <summary>
        /// The number of decimal places used for star ratios and pixel halves.
        /// </summary>
        private const int RoundOff = 2;

        /// <summary>
        /// Initializes a new instance of ColumnDefinitionsPropertyViewModel
        /// with a particular model element as the underlying source.
        /// </summary>
        /// <param name="element">The source.</param>
        public ColumnDefinitionsPropertyViewModel(Modeling.GridModelElement element)
            : base(element, _columnDefinitionsIdentifier)
        {
            _model = element;
            // Selection changes made on the grid model from elsewhere reach ReceiveWeakEvent
            // through this weak subscription.
            PropertyChangedEventManager.AddListener(_model, this, "SelectedColumnDefinition");
        }

        /// <summary>
        /// Creates a ColumnDefinitionCollectionViewModel, which
        /// is the view model that corresponds to the specific collection
        /// of Column definitions of the model.
        /// </summary>
        /// <param name="source">The collection of column definitions
        /// from which to project.</param>
        /// <returns>The collection view model.</returns>
        protected override XamlElementViewModelCollection CreateViewModelCollection(ListModelElement source)
        {
            return new ColumnDefintionViewModelCollection(this, source);
        }

        /// <summary>
        /// Returns the currently selected view model.
        /// </summary>
        /// <returns>The item that's currently selected.</returns>
        protected override XamlElementViewModel GetSelectedViewModel()
        {
            // Returns null when nothing is selected or when the selected definition has no view
            // model in Collection.
            if (_model.SelectedColumnDefinition == null)
            {
                return null;
            }

            // The match is by reference on each view model's Model.
            return Collection.FirstOrDefault(
                delegate(XamlElementViewModel vm)
                {
                    return object.ReferenceEquals(vm.Model, _model.SelectedColumnDefinition);
                }
                );
        }

        /// <summary>
        /// Sets the currently selected view model.
        /// </summary>
        /// <param name="selectedItem">The item that is to be selected.</param>
        protected override void SetSelectedViewModel(XamlElementViewModel selectedItem)
        {
            if (selectedItem == null)
            {
                _model.SelectedColumnDefinition = null;
                return;
            }

            _model.SelectedColumnDefinition = selectedItem.Model;
        }

        /// <summary>
        /// React to notifications that the SelectedColumnDefinition has
        /// changed.  Once this has occured, the property view model will notify
        /// it's consumers that a new item has been selected.
        /// </summary>
        /// <param name="managerType">The manager type.</param>
        /// <param name="sender">The sender of the message.</param>
        /// <param name="e">The message.</param>
        /// <returns>True if message handled, false otherwise.</returns>
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // The base class gets the event first. Any PropertyChangedEventManager event is then
            // marked handled, but only SelectedColumnDefinition triggers selection notifications.
            bool handled = base.ReceiveWeakEvent(managerType, sender, e);

            if (managerType == typeof(PropertyChangedEventManager))
            {
                PropertyChangedEventArgs changed = (PropertyChangedEventArgs)e;
                if (changed.PropertyName == "SelectedColumnDefinition")
                {
                    OnSelectedItemChanged();
                }
                handled = true;
            }

            return handled;
        }

        protected override void SetSelectedIndex(int selectedIndex)
        {
            // The index is checked against the model list. Out-of-range values, such as -1 or 3
            // for three columns, are ignored and the selection stays as it was.
            ListModelElement collection = (ListModelElement)_model.GetReferenceProperty(_columnDefinitionsIdentifier);

            if (selectedIndex >= 0 && selectedIndex < collection.Count)
            {
                _model.SelectedColumnDefinition = collection[selectedIndex];
            }
        }

        public ICommand InsertBeforeCommand
        {
            get
            {
                if (_insertBeforeCommand == null)
                {
                    // Created once on first access and reused after that.
                    _insertBeforeCommand = new SimpleCommand(
                        execute: ignore =>
                        {
                            InsertBefore();
                        }
                    );
                }
                return _insertBeforeCommand;
            }
        }

        public ICommand InsertAfterCommand
        {
            get
            {
                if (_insertAfterCommand == null)
                {
                    _insertAfterCommand = new SimpleCommand(
                        execute: ignore =>
                        {
                            InsertAfter();
                        }
                    );
                }
                return _insertAfterCommand;
            }
        }

        /// <summary>
        /// Splits the default definition (one star).
        /// </summary>
        private void SplitDefaultDefinition()
        {
            // Used when the grid has no definitions yet: it creates two equal half-star columns
            // and selects the first.
            Gridish.ColumnDefinition left = new Gridish.ColumnDefinition();
            left.Width = new GridLength(0.5, GridUnitType.Star);

            Gridish.ColumnDefinition right = new Gridish.ColumnDefinition();
            right.Width = new GridLength(0.5, GridUnitType.Star);
            using (IActiveTransaction transaction = _model.TransactionManager.BeginTransaction("inserting", TransactionPurpose.User))
            {
                Collection.Add(left);
                Collection.Add(right);
                SelectedIndex = 0;
                transaction.Commit();
            }
        }
        
        private void MergePixelColumns(int index, ColumnDefinitionViewModel a, ColumnDefinitionViewModel b)
        {
            Gridish.ColumnDefinition spec = new Gridish.ColumnDefinition();

            // The merged column is a pixel column whose width is the sum of both actual widths,
            // for example 100 and 60 give 160. Min and max widths are not carried over.
            spec.Width = new GridLength(a.ActualWidth + b.ActualWidth);

            using (IActiveTransaction transaction = _model.TransactionManager.BeginTransaction("inserting", TransactionPurpose.User))
            {
                // Both columns are removed and the merged one is inserted at the lower index, so
                // it takes the pair's place.
                Collection.Remove(a);
                Collection.Remove(b);
                Collection.Insert(index, spec);
                SelectedIndex = index;
                transaction.Commit();
            }
        }

        private void MergeStarColumns(int index, ColumnDefinitionViewModel selected, ColumnDefinitionViewModel next)
        {
            // This query is deferred. It is enumerated in the loop below, before the transaction
            // changes Collection.
            var columns = from ColumnDefinitionViewModel column in Collection
                          where column.Width.IsStar
                          select column;

            Gridish.ColumnDefinition merged = new Gridish.ColumnDefinition();

            Dictionary<ColumnDefinitionViewModel, Gridish.ColumnDefinition> specs = new Dictionary<ColumnDefinitionViewModel, Gridish.ColumnDefinition>();

            // The summed actual width of all star columns, used as the denominator for the new
            // ratios.
            double starWidth = GetStarWidth();

            // If next is a star column, the merged column is a star column. A pixel-width selected
            // column adds its width to the pool. Example: selected 200 and next 300, both star,
            // plus another star column of 500, give a pool of 1000, a merged column of 0.5 star
            // and the other column at 0.5.
            if (next.Width.GridUnitType == GridUnitType.Star)
            {
                if (selected.Width.GridUnitType != GridUnitType.Star)
                {
                    starWidth += selected.ActualWidth;
                }

                double globalRatio = SafeDivide(selected.ActualWidth + next.ActualWidth, starWidth, RoundOff);

                merged.Width = new GridLength(globalRatio, GridUnitType.Star); ;
            }
            else
            {
                // The caller only comes here when one of the pair is a star column, so the
                // selected column is a star column here. Its width leaves the pool because the
                // merged column is in pixels.
                merged.Width = new GridLength(selected.ActualWidth + next.ActualWidth);
                starWidth -= selected.ActualWidth;
            }

            // Each remaining star column keeps its min and max widths and gets its actual width
            // divided by the pool as a star ratio.
            foreach (ColumnDefinitionViewModel column in columns)
            {
                if (!object.ReferenceEquals(column, selected) && !object.ReferenceEquals(column, next))
                {
                    Gridish.ColumnDefinition spec = new Gridish.ColumnDefinition();

                    spec.MaxWidth = column.MaxWidth;
                    spec.MinWidth = column.MinWidth;

                    double ratio = SafeDivide(column.ActualWidth, starWidth, RoundOff);
                    
                    spec.Width = new GridLength(ratio, GridUnitType.Star);

                    specs.Add(column, spec);
                }
            }

            // The replacements, removals, insertion and reselection are committed as one user
            // edit.
            using (IActiveTransaction transaction = _model.TransactionManager.BeginTransaction("inserting", TransactionPurpose.User))
            {
                UpdateOtherStars(specs);
                Collection.Remove(selected);
                Collection.Remove(next);
                Collection.Insert(index, merged); 
                SelectedIndex = index;
                transaction.Commit();
            }
        }

        private double GetStarWidth()
        {
            var columns = from ColumnDefinitionViewModel column in Collection
                          where column.Width.IsStar
                          select column;

            // Returns zero when there are no star columns; SafeDivide then yields ratios of 0.
            return columns.Sum(column => column.ActualWidth);
        }

        protected override void OnDeleteCommand()
        {
            // The partner is the next column, or the previous one when the selected column is
            // last. Example: with four columns and index 3 selected, end becomes 2 and the merged
            // column goes to index 2.
            int start = SelectedIndex;
            int end = start + 1;
            
            if (end >= Collection.Count) 
            {
                end = start - 1;
            }

            // The end index is negative when there is at most one column, and then the item is
            // simply removed without merging.
            if (end < 0)
            {
                base.OnDeleteCommand();
                return;
            }

            ColumnDefinitionViewModel selected = (ColumnDefinitionViewModel)SelectedItem;
            ColumnDefinitionViewModel next = (ColumnDefinitionViewModel)Collection[end];

            ((ColumnDefintionViewModelCollection)Collection).InvalidateActualWidths();

            // Actual widths were refreshed just above so the merge uses the current layout. The
            // star path is taken if either column uses star sizing.
            if (selected.Width.GridUnitType == GridUnitType.Star || next.Width.GridUnitType == GridUnitType.Star)
            {
                MergeStarColumns(Math.Min(end, start), selected, next);
            }
            else
            {
                MergePixelColumns(Math.Min(end, start), selected, next); 
            }
        }

        private void InsertBefore()
        {
            int start = SelectedIndex;

            // Insert a new column because it's empty.
            if (Collection.Count == 0)
            {
                // An empty grid gets two half-star columns instead of a split.
                SplitDefaultDefinition();
                return;
            }

            // With no selection (-1), the first column is split.
            start = Math.Max(0, start);

            SplitColumn(start, true); 
        }

        private void InsertAfter()
        {
            int start = SelectedIndex;

            // Insert a new one since there's nothing.
            if (Collection.Count == 0)
            {
                SplitDefaultDefinition();
                return;
            }

            // With no selection, the last column is split.
            start = start == -1 ? Collection.Count - 1 : start;

            SplitColumn(start, false); 
        }

        private void UpdateOtherStars(Dictionary<ColumnDefinitionViewModel, Gridish.ColumnDefinition> specs)
        {
            foreach (KeyValuePair<ColumnDefinitionViewModel, Gridish.ColumnDefinition> kv in specs)
            {
                // Each old view model's definition is swapped for its recomputed spec.
                Collection.Replace(kv.Key, kv.Value); 
            }
        }

        private void SplitColumn(int index, bool before)
        {
            ColumnDefinitionViewModel definition = (ColumnDefinitionViewModel)Collection[index];

            // The column's unit type decides whether it is split by star ratio or by pixels.
            if (definition.Width.GridUnitType == GridUnitType.Star)
            {
                SplitStarColumn(index, before);
            }
            else
            {
                SplitPixelColumn(index, before);
            }
        }

        private void SplitStarColumn(int index, bool before)
        {
            ColumnDefinitionViewModel definition = (ColumnDefinitionViewModel)Collection[index];
            double originalWidth = definition.Width.Value;
            double originalMinWidth = definition.MinWidth;
            double originalMaxWidth = definition.MaxWidth;

            ((ColumnDefintionViewModelCollection)Collection).InvalidateActualWidths();

            var columns = from ColumnDefinitionViewModel column in Collection
                          where column.Width.IsStar
                          select column;

            // The pool is taken after the actual widths are invalidated, so it reflects the
            // current layout.
            double starWidth = GetStarWidth();

            Dictionary<ColumnDefinitionViewModel, Gridish.ColumnDefinition> specs = new Dictionary<ColumnDefinitionViewModel, Gridish.ColumnDefinition>();

            // Example: star columns with actual widths 300 and 200, splitting the 300 one, give a
            // pool of 500. The other column becomes 0.4, and each half becomes 150/500 = 0.3.
            foreach (ColumnDefinitionViewModel column in columns)
            {
                if (!object.ReferenceEquals(column, definition))
                {
                    Gridish.ColumnDefinition spec = new Gridish.ColumnDefinition();

                    spec.MaxWidth = column.MaxWidth;
                    spec.MinWidth = column.MinWidth;
                    spec.Width = new GridLength(SafeDivide(column.ActualWidth, starWidth, RoundOff), GridUnitType.Star);

                    specs.Add(column, spec);
                }
            }

            Gridish.ColumnDefinition left;
            Gridish.ColumnDefinition right;

            SplitStarColumnHelper(definition, starWidth, before, out left, out right);

            using (IActiveTransaction transaction = _model.TransactionManager.BeginTransaction("split", TransactionPurpose.User))
            {
                UpdateOtherStars(specs);
                SimpleSplitCore(index, left, right, before); 
                transaction.Commit();
            }
        }
        
        private void SplitStarColumnHelper(ColumnDefinitionViewModel column, double starSum, bool before, out Gridish.ColumnDefinition left, out Gridish.ColumnDefinition right)
        {
            double width = column.ActualWidth;
            double maxWidth = column.MaxWidth;

            // Each half gets half the actual width as a fraction of the pool. Only one half keeps
            // MaxWidth, the right one when inserting before and the left one otherwise; MinWidth
            // is kept by neither.
            double half = width * 0.5;

            double ratio = SafeDivide(half, starSum, RoundOff);

            right = new Gridish.ColumnDefinition();
            left = new Gridish.ColumnDefinition();

            right.Width = new GridLength(ratio, GridUnitType.Star);
            left.Width = new GridLength(ratio, GridUnitType.Star);

            Gridish.ColumnDefinition maxHolder = before ? right : left;

            maxHolder.MaxWidth = maxWidth;
        }

        private double SafeDivide(double dividend, double divisor, int roundOff)
        {
            // A zero divisor, such as an empty star pool, yields 0 instead of infinity or NaN.
            if (divisor == 0) 
            {
                return 0;
            }

            // Example: SafeDivide(1, 3, 2) returns 0.33.
            return Math.Round(dividend / divisor, roundOff);
        }

        private void SplitPixelColumn(int index, bool before)
        {
            ColumnDefinitionViewModel definition = (ColumnDefinitionViewModel)Collection[index];

            double originalWidth = definition.Width.Value;
            double originalMinWidth = definition.MinWidth;
            double originalMaxWidth = definition.MaxWidth;
            // The actual width is refreshed before halving so the split uses the current layout.
            definition.InvalidateActualWidth();
            double width = definition.ActualWidth;

            Gridish.ColumnDefinition left = new Gridish.ColumnDefinition();
            Gridish.ColumnDefinition right = new Gridish.ColumnDefinition();

            // Any rounding remainder goes to the right piece so the total is kept. Example: 10.125
            // gives 5.06 and 5.065.
            double leftWidth = Math.Round(width / 2.0d, RoundOff);
            double rightWidth = width - leftWidth;

            left.Width = new GridLength(leftWidth);
            right.Width = new GridLength(rightWidth);

            Gridish.ColumnDefinition maxHolder = before ? left : right;

            maxHolder.MaxWidth = originalMaxWidth;

            SimpleSplitCore(index, right, left, before); 
        }

        private void SimpleSplitCore(int index, Gridish.ColumnDefinition left, Gridish.ColumnDefinition right, bool before)
        {
            using (IActiveTransaction transaction = _model.TransactionManager.BeginTransaction("inserting", TransactionPurpose.User))
            {
                // The original is removed, then right and left are inserted at the same index, so
                // left ends up before right. The selection goes to the first piece when inserting
                // before and to the second otherwise.
                Collection.RemoveAt(index);
                Collection.Insert(index, right);
                Collection.Insert(index, left);

                SelectedIndex = before ? index : index + 1;
                transaction.Commit();
            }
        }
    }
}
