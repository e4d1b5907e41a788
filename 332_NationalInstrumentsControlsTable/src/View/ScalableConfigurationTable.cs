using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;
using NationalInstruments.Restricted.Controls.Tables.View;
using DragDrop = NationalInstruments.Core.DragDrop;
using DragEventArgs = NationalInstruments.Core.DragEventArgs;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// A <see cref="ScalableConfigurationTableBase"/> specialized to render <see cref="DataViewer"/> as
    /// sub-tables (cells of the Table).
    /// </summary>
    public class ScalableConfigurationTable : ScalableConfigurationTableBase
    {
        /// <summary>
        /// This field is used to store a live snapshot of the visual children of this control. The snapshot is generated
        /// the first time the property is accessed and rebuilt when the control is invalidated. It is not in any way safe
        /// to read and write to this variable so property getters and setters should be utilized.
        /// </summary>
        private List<DataViewer> _cachedDataViewers;

        /// <summary>
        /// Subclasses that virtualize return true. This class always reports false.
        /// </summary>
        internal virtual bool IsVirtualized => false;

        public ScalableConfigurationTable()
        {
            // Add the SystemBrushes (excluding backgrounds) to the resources
            this.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/NationalInstruments.Controls.SkinProviders.Industry;component/SystemSkins/All/Themes/Brushes.System.xaml")
            });

            // Add the SystemSkin to the resources for the child controls to get the styles
            this.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/NationalInstruments.Controls.SkinProviders.Industry;component/SystemSkins/DataViewer.System.WPF.xaml"),
            });

            // Add the SCT data viewer styles to the resources
            this.Resources.MergedDictionaries.Add(new ResourceDictionary
            {
                Source = new Uri("pack://application:,,,/NationalInstruments.SCT;component/Themes/SctDataViewerStyles.xaml"),
            });

            // The handler is never removed, so the style is applied again each time the control is
            // reloaded into the tree.
            Loaded += OnLoaded;
        }

        /// <summary>
        /// This looks up the style keyed by this type in the merged dictionaries added in the
        /// constructor, so those dictionaries must be added before Loaded fires.
        /// </summary>
        protected virtual Style SctStyle => (Style)Resources[typeof(ScalableConfigurationTable)];

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            // Apply the SCT style once the control is loaded.
            SetCurrentValue(FrameworkElement.StyleProperty, SctStyle);
        }

        /// <inheritdoc/>
        protected override void OnInitialized(EventArgs e)
        {
            base.OnInitialized(e);
            // Bindings are added after base initialization so they are attached to this control's
            // own command and input collections.
            SetupCommandBindings();
            SetupDragDropHandlers();
        }

        /// <summary>
        /// This Method binds <see cref="ApplicationCommands.Copy"/>, <see cref="ApplicationCommands.Paste"/>, and
        /// <see cref="ApplicationCommands.Cut"/> to keyboard shortcuts (CTRL+C, CTRL+V, CTRL+X) and to input
        /// handlers that implement copy and paste behavior in the SCT.
        /// </summary>
        private void SetupCommandBindings()
        {
            // Associate the shortcut with the Copy command
            CommandExtensions.GetInputBindings(this).Add(new InputBinding(ApplicationCommands.Copy, new ShellKeyGesture(Key.C, PlatformModifierKeys.Control)));
            // Register the command handler
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(ApplicationCommands.Copy, OnCopy, CanCopy));

            // Associate the shortcut with the Cut command
            CommandExtensions.GetInputBindings(this).Add(new InputBinding(ApplicationCommands.Cut, new ShellKeyGesture(Key.X, PlatformModifierKeys.Control)));
            // Register the command handler
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(ApplicationCommands.Cut, OnCut, CanCut));

            // Associate the shortcut with the paste command
            CommandExtensions.GetInputBindings(this).Add(new InputBinding(ApplicationCommands.Paste, new ShellKeyGesture(Key.V, PlatformModifierKeys.Control)));
            // Register the command handler
            CommandExtensions.GetCommandBindings(this).Add(new CommandBinding(ApplicationCommands.Paste, OnPaste, CanPaste));
        }

        /// <summary>
        /// This command is routed with <see cref="ApplicationCommands.Copy"/>
        /// and handles copying of table contents to the clipboad. It is bound to "CTRL+C"
        /// for all controls in this <see cref="ScalableConfigurationTable"/>
        /// Copy will simply grab the string contents/value of the cell, and copy it
        /// to the system clipboard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CanCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SctViewModel.CanCopy();
        }

        private void OnCopy(object sender, ExecutedRoutedEventArgs e)
        {
            // The copy targets the last clicked column and row, not the keyboard-focused cell. Cut
            // and paste below use the same position.
            e.Handled = SctViewModel.HandleCopy(SctViewModel.LastClickedColumn, SctViewModel.LastClickedRowIndex);
        }

        /// <summary>
        /// This command is routed with <see cref="ApplicationCommands.Cut"/>
        /// and handles cutting of table contents to the clipboad. It is bound to "CTRL+X"
        /// for all controls in this <see cref="ScalableConfigurationTable"/>
        /// Cut will simply grab the current focused column/row from the strucuture
        /// and copy the string contents/value of the cell, and copy it
        /// to the system clipboard.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CanCut(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SctViewModel.CanCut();
        }

        private void OnCut(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = SctViewModel.HandleCut(SctViewModel.LastClickedColumn, SctViewModel.LastClickedRowIndex);
        }

        /// <summary>
        /// This command is routed with <see cref="ApplicationCommands.Paste"/>
        /// and handles pasting of clipboard contents to the table. It is bound to "CTRL+V"
        /// for all controls in this <see cref="ScalableConfigurationTable"/>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CanPaste(object sender, CanExecuteRoutedEventArgs e)
        {
            e.CanExecute = SctViewModel.CanPaste();
        }

        private void OnPaste(object sender, ExecutedRoutedEventArgs e)
        {
            e.Handled = SctViewModel.HandlePaste(SctViewModel.LastClickedColumn, SctViewModel.LastClickedRowIndex);
        }

        /// <summary>
        /// This method is for enabling files/folders to be dragged
        /// onto a data viewer without causing a crash
        /// </summary>
        private void SetupDragDropHandlers()
        {
            DragDrop.AddDropHandler(this, OnDropOnSct);
            DragDrop.AddDragOverHandler(this, OnDragOverSct);
            DragDrop.AddDragLeaveHandler(this, OnDragLeaveSct);
            DragDrop.SetAllowDrop(this, true);
        }

        /// <summary>
        /// This method is for enabling files/folders to be dragged
        /// onto a data viewer without causing a crash
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDropOnSct(object sender, DragEventArgs e)
        {
            // The drop is passed to the first group's behavior, not the grid under the mouse, so
            // that behavior's EnableDragDrop setting controls dropping for the whole table.
            var behavior = GetFirstSctDataViewerBehavior();
            if (behavior is not null && behavior.EnableDragDrop)
            {
                behavior.OnDrop(sender, e);
            }
        }

        /// <summary>
        /// This method is for enabling files/folders to be dragged
        /// onto a data viewer without causing a crash
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragOverSct(object sender, DragEventArgs e)
        {
            var behavior = GetFirstSctDataViewerBehavior();
            if (behavior is not null && behavior.EnableDragDrop)
            {
                behavior.OnDragOver(sender, e);
            }
        }

        /// <summary>
        /// This method is for enabling files/folders to be dragged
        /// onto a data viewer without causing a crash.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragLeaveSct(object sender, DragEventArgs e)
        {
            var behavior = GetFirstSctDataViewerBehavior();
            if (behavior is not null && behavior.EnableDragDrop)
            {
                behavior.OnDragLeave(sender, e);
            }
        }

        /// <summary>
        /// Creates an <see cref="SctDataViewerCell"/> from a given <see cref="DataViewer"/> and mouse position.
        /// </summary>
        /// <param name="dataViewer">The <see cref="DataViewer"/> the cell will belong to.</param>
        /// <param name="mousePosition">The position of the mouse in terms of the <see cref="DataViewer"/>.</param>
        /// <returns></returns>
        public virtual SctDataViewerCell CreateCell(DataViewer dataViewer, Point mousePosition)
        {
            return SctDataViewerCell.Create(dataViewer, mousePosition, this);
        }

        /// <summary>
        /// Creates an <see cref="SctDataViewerCell"/> from a given <see cref="DataViewer"/> and
        /// <see cref="TableIndex"/> on that <see cref="DataViewer"/>
        /// </summary>
        /// <param name="dataViewer">The <see cref="DataViewer"/> the cell will belong to.</param>
        /// <param name="cellIndex">The <see cref="TableIndex"/> of the cell within the <see cref="DataViewer"/>.</param>
        /// <returns></returns>
        public virtual SctDataViewerCell CreateCell(DataViewer dataViewer, TableIndex cellIndex)
        {
            return SctDataViewerCell.Create(dataViewer, cellIndex, this);
        }

        /// <summary>
        /// This method takes the visual hits at a given mouse position and searches them for an
        /// associated <see cref="DataViewer"/>. Once a <see cref="DataViewer"/> is found an <see cref="SctDataViewerCell"/>
        /// is created.
        /// </summary>
        /// <param name="visualHits">The visuals and framework elements from top to bottom at a given mouse position.</param>
        /// <param name="mousePosition">The position of the mouse with respect to this control</param>
        /// <returns>A <see cref="SctDataViewerCell"/> when a <see cref="DataViewer"/> is located in the visual tree</returns>
        internal override ICell FindCell(IEnumerable<DependencyObject> visualHits, Point mousePosition)
        {
            foreach (var visual in visualHits)
            {
                // The walk goes up from each hit to the nearest DataViewer ancestor. The first hit
                // that has one decides the cell, because visualHits is ordered from top to bottom.
                for (var parent = visual; parent != null; parent = VisualTreeHelper.GetParent(parent))
                {
                    if (parent is DataViewer dataViewer)
                    {
                        // A viewer with no desired height is collapsed or not yet measured.
                        // Returning null here stops the search outright, so hits further down the
                        // list are not checked.
                        if ((int)dataViewer.DesiredSize.Height == 0)
                        {
                            return null;
                        }

                        // The mouse position is relative to this control, so it is converted into
                        // the viewer's coordinates before the cell is built.
                        return CreateCell(dataViewer, TranslatePoint(mousePosition, dataViewer));
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the <see cref="SctDataViewerCell"/> that is focused within this SCT with respect to the
        /// owning <typeref="DataViewer"/>
        /// </summary>
        /// <returns></returns>
        public override ICell GetCurrentCell()
        {
            // Only the viewer that holds keyboard focus counts. Its CurrentCellIndex is used, not
            // the mouse position. When no viewer has focus, the result is null.
            var dataViewerWithFocus = DataViewers.FirstOrDefault(grid => grid.IsKeyboardFocusWithin);
            return (dataViewerWithFocus != null) ? this.CreateCell(dataViewerWithFocus, dataViewerWithFocus.CurrentCellIndex) : null;
        }

        /// <summary>
        /// Determines whether the mouse is currently over a previous cell.
        /// </summary>
        /// <param name="e">The current mouse position</param>
        /// <returns>True if the mouse is still over a cached cell otherwise false</returns>
        protected override bool MouseIsOverCachedCell(MouseEventArgs e)
        {
            var dependencyObject = e.OriginalSource as DependencyObject;

            if (dependencyObject == null)
            {
                return false;
            }

            var hitParent = VisualTreeWalker.GetParent(dependencyObject).AsFrameworkElement;

            // Only a hit whose immediate parent is a VirtualizedGrid counts as still over the
            // cached cell. Any other hit, including one deeper inside a cell template, makes the
            // caller look the cell up again.
            if (hitParent is VirtualizedGrid)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Gets an enumeration of all child <see cref="DataViewer"/> controls in this
        /// <see cref="ScalableConfigurationTable"/>.
        /// </summary>
        public IEnumerable<DataViewer> DataViewers
        {
            get
            {
                // An empty list is treated like a missing cache and triggers a new search. This
                // means a walk made before the template produced any DataViewer is retried on the
                // next access instead of being kept as empty for good.
                if (_cachedDataViewers == null || _cachedDataViewers.Count == 0)
                {
                    // ToList takes a snapshot. Viewers added or removed later are not seen until
                    // ClearDataViewerCache sets the field back to null.
                    _cachedDataViewers = VisualTreeWalker
                        .FindVisualChildren<DataViewer>(this).ToList();
                }
                return _cachedDataViewers;
            }
        }

        /// <summary>
        /// Clears the cached children and the cached data viewers.
        /// </summary>
        public override void ClearChildControlCache()
        {
            // Clear out the existing caches
            base.ClearChildControlCache();

            ClearDataViewerCache();
        }

        /// <summary>
        /// Clears the cached data viewers.
        /// </summary>
        protected void ClearDataViewerCache()
        {
            _cachedDataViewers = null;
        }

        /// <summary>
        /// Creates the styling for focus changes. This creates an adorner for every <see cref="DataViewer"/> that the
        /// <see cref="ScalableConfigurationTable"/> contains and adds both focus and non-focus styling.
        /// </summary>
        /// <returns>An enumeration of all of the <see cref="CellAdorner"/>s for the <see cref="ScalableConfigurationTable"/></returns>
        protected override IEnumerable<CellAdorner> CreateAdorners()
        {
            return GetFirstSctDataViewerBehavior()?.CreateCellAdorners(this, ItemsControl) ?? Enumerable.Empty<CellAdorner>();
        }

        /// <summary>
        /// Gets which opacity should be applied for the focus rectangle in an <see cref="SctDataViewerCell"/>
        /// </summary>
        public double FocusVisualOpacity
        {
            get
            {
                return GetFirstSctDataViewerBehavior()?.FocusVisualOpacity ?? 1;
            }
        }


        /// <summary>
        /// Gets whether frozen columns should use the styling as row headers
        /// </summary>
        public bool StyleFrozenColumnsLikeRowHeaders
        {
            get
            {
                return GetFirstSctDataViewerBehavior()?.StyleFrozenColumnsLikeRowHeaders ?? false;
            }
        }

        /// <summary>
        /// Returns the first <see cref="SctDataViewerBehavior"/> found from the <see cref="DataViewers"/> property.
        /// </summary>
        /// <returns></returns>
        private SctDataViewerBehavior GetFirstSctDataViewerBehavior()
        {
            // Viewers whose behavior has no group view model are skipped. When none has one, the
            // result is null, and every caller must handle that. The drag handlers and adorner
            // code fall back to doing nothing, and the styling properties fall back to their
            // defaults.
            return DataViewers.Select(dg => dg.GetSctDataViewerBehavior()).FirstOrDefault(b => b.SctGroupViewModel != null);
        }

        /// <summary>
        /// Returns the <see cref="SctDataViewerBehavior"/> with a matching <see cref="SctGroupViewModel"/> to the
        /// group given in the arguments
        /// </summary>
        /// <param name="group"></param>
        /// <returns></returns>
        public SctDataViewerBehavior GetSctDataViewerBehavior(SctGroupViewModel group)
        {
            // The match is by reference equality between the viewer's DataContext and the group.
            // When no viewer shows that group, the result is null.
            var dataViewer = this.DataViewers.FirstOrDefault(dataViewer => dataViewer.DataContext == group);

            return dataViewer == null ? null : dataViewer.GetSctDataViewerBehavior();
        }

        /// <summary>
        /// Scrolls the view of the given <see cref="DataViewer"/> to the <see cref="TableIndex"/>
        /// and then opens that cell for editing.
        /// </summary>
        /// <param name="dataViewer">The <see cref="DataViewer"/> holding the cell</param>
        /// <param name="tableIndex">The <see cref="TableIndex"/> to view and edit</param>
        public void ScrollToAndEditCell(DataViewer dataViewer, TableIndex tableIndex)
        {
            // This assumes the viewer has a behavior with a group view model. A viewer without one
            // throws here.
            var groupViewModel = dataViewer.GetSctDataViewerBehavior().SctGroupViewModel;
            ScrollToHorizontal(groupViewModel, tableIndex.ColumnIndex);
            // The SCT scrolls vertically by global row index, so the group-local row must be
            // converted first. The horizontal scroll is per group and uses the column index
            // unchanged.
            ScrollTo(DataRowRange.CreateSingleRange(groupViewModel.LocalToGlobalIndex(tableIndex.RowIndex)));
            // Editing is posted at input priority so the cell is created only after the scroll
            // above has been processed and the target row is realized. Creating it synchronously
            // could address a row that is not yet laid out. When UIDispatcher is null, the scroll
            // still happens but the cell is never opened for editing.
            UIDispatcher?.BeginInvoke(
                PlatformDispatcherPriority.Input,
                () => true,
                () =>
                {
                    var cell = CreateCell(dataViewer, tableIndex);
                    EditCell(cell);
                },
                nameof(ScrollToAndEditCell));
        }

        /// <summary>
        /// Scrolls the view of the first <see cref="DataViewer"/> within this SCT to
        /// the <see cref="TableIndex"/> with respect to the first <see cref="DataViewer"/> in the SCT
        /// and opens it for editing with the <see cref="DataViewerCellPresenter"/>s in edit mode.
        /// </summary>
        /// <param name="tableIndex">The <see cref="TableIndex"/> to view and edit</param>
        public void ScrollToAndEditCell(TableIndex tableIndex)
        {
            //Use first dataviewer since the SCT does not have a concept of 2D tables and TableIndexes are 2D.
            var firstDataViewer = this.DataViewers.First();
            // First on the DataViewers sequence throws when the table has no DataViewer children,
            // so this overload must only be used once the grids are in the visual tree.
            this.ScrollToAndEditCell(firstDataViewer, tableIndex);
        }

        /// <summary>
        /// Gets the distance (in device independent pixels) from the top of the ScalableConfigurationTable (including the column headers)
        /// to the top of the row with the specified global index. This requires re-checking for specific row headers
        /// because the SCT container is scrolled at the outermost (root) level.
        /// </summary>
        /// <param name="rowGlobalIndex">
        /// The global index to the row to scroll up to.
        /// </param>
        public double GetVerticalOffsetOfRow(int rowGlobalIndex)
        {
            var groupWithRow = SctViewModel.GetGroupViewModel(rowGlobalIndex);

            if (!groupWithRow.IsVisible())
            {
                // Returning 0 is treated by callers as "no vertical move", so scrolling to a row
                // in a hidden group leaves the view where it is.
                return 0; //We are scrolling to hidden row. Stay at the same Y position
            }

            // First throws if no rendered group in GroupsPanel matches the view model, so this
            // relies on every visible group having a realized panel.
            var dataRowInGroup = GroupsPanel.Groups.First(group => group.SctGroupViewModel == groupWithRow);

            // The cast to MatrixTransform assumes the path from the group's scroll viewer to this
            // control is only translated. A rotated or skewed ancestor would make this cast throw.
            double groupOffset = ((MatrixTransform)dataRowInGroup.DataViewerScrollViewer.TransformToVisual(this)).Matrix.OffsetY;

            int localIndex = groupWithRow.GlobalToLocalIndex(rowGlobalIndex);
            int scrolledSctOffset = groupWithRow.ScrolledVerticalOffset;
            // Rows above the group's scrolled offset are out of view, so they are subtracted. A
            // row scrolled past gives a negative count and so a distance above the group's top.
            int rowsMinusFixed = localIndex - scrolledSctOffset; //(this accounts for the fixed)

            // Worked example: a group whose scroll viewer sits 120 DIPs below the top of the SCT,
            // with a 24 DIP column header, a 20 DIP row height, local index 7 and a scrolled
            // offset of 3 gives 120 + 24 + 20 * 4 = 224.
            double distanceToTop = groupOffset + ColumnHeaderHeight + RowHeight * rowsMinusFixed;

            return distanceToTop;
        }
    }
}
