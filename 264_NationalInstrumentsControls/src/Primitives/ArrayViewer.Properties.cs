// Written new: the settings the array constant's view model of part 309 binds onto the viewer (ArrayConstantViewModel.
// CreateVisualControl); 013's sealed ArrayViewer of another generation declares the same names. A change of any of them
// redraws the cells, as a change of Value does.
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.DataValues;

namespace NationalInstruments.Controls.Primitives
{
    public partial class ArrayViewer
    {
        /// <summary>Identifies the <see cref="Orientation"/> dependency property.</summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            "Orientation",
            typeof(Orientation),
            typeof(ArrayViewer),
            new PropertyMetadata(Orientation.Vertical, ValueChanged));

        /// <summary>Identifies the <see cref="IndexVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty IndexVisibilityProperty = DependencyProperty.Register(
            "IndexVisibility",
            typeof(Visibility),
            typeof(ArrayViewer),
            new PropertyMetadata(Visibility.Visible, ValueChanged));

        /// <summary>Identifies the <see cref="ArrayRank"/> dependency property.</summary>
        public static readonly DependencyProperty ArrayRankProperty = DependencyProperty.Register(
            "ArrayRank",
            typeof(int),
            typeof(ArrayViewer),
            new PropertyMetadata(1, ValueChanged));

        /// <summary>Identifies the <see cref="FixedSize"/> dependency property.</summary>
        public static readonly DependencyProperty FixedSizeProperty = DependencyProperty.Register(
            "FixedSize",
            typeof(ArrayElementIndex),
            typeof(ArrayViewer),
            new PropertyMetadata(null, ValueChanged));

        /// <summary>Identifies the <see cref="VisibleRows"/> dependency property.</summary>
        public static readonly DependencyProperty VisibleRowsProperty = DependencyProperty.Register(
            "VisibleRows",
            typeof(int),
            typeof(ArrayViewer),
            new PropertyMetadata(0, ValueChanged));

        /// <summary>Identifies the <see cref="VisibleColumns"/> dependency property.</summary>
        public static readonly DependencyProperty VisibleColumnsProperty = DependencyProperty.Register(
            "VisibleColumns",
            typeof(int),
            typeof(ArrayViewer),
            new PropertyMetadata(0, ValueChanged));

        /// <summary>Identifies the <see cref="IndexEditorWidth"/> dependency property.</summary>
        public static readonly DependencyProperty IndexEditorWidthProperty = DependencyProperty.Register(
            "IndexEditorWidth",
            typeof(double),
            typeof(ArrayViewer),
            new PropertyMetadata(double.NaN, ValueChanged));

        /// <summary>Identifies the <see cref="HorizontalScrollBarVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty HorizontalScrollBarVisibilityProperty = DependencyProperty.Register(
            "HorizontalScrollBarVisibility",
            typeof(ScrollBarVisibility),
            typeof(ArrayViewer),
            new PropertyMetadata(ScrollBarVisibility.Hidden, ValueChanged));

        /// <summary>Identifies the <see cref="VerticalScrollBarVisibility"/> dependency property.</summary>
        public static readonly DependencyProperty VerticalScrollBarVisibilityProperty = DependencyProperty.Register(
            "VerticalScrollBarVisibility",
            typeof(ScrollBarVisibility),
            typeof(ArrayViewer),
            new PropertyMetadata(ScrollBarVisibility.Hidden, ValueChanged));

        /// <summary>Identifies the <see cref="ElementTypeDefaultValueProvider"/> dependency property.</summary>
        public static readonly DependencyProperty ElementTypeDefaultValueProviderProperty = DependencyProperty.Register(
            "ElementTypeDefaultValueProvider",
            typeof(IValueProvider),
            typeof(ArrayViewer),
            new PropertyMetadata(null, ValueChanged));

        /// <summary>Identifies the <see cref="CellWidth"/> dependency property.</summary>
        public static readonly DependencyProperty CellWidthProperty = DependencyProperty.Register(
            "CellWidth",
            typeof(double),
            typeof(ArrayViewer),
            new PropertyMetadata(double.PositiveInfinity, ValueChanged));

        /// <summary>Identifies the <see cref="CellHeight"/> dependency property.</summary>
        public static readonly DependencyProperty CellHeightProperty = DependencyProperty.Register(
            "CellHeight",
            typeof(double),
            typeof(ArrayViewer),
            new PropertyMetadata(double.PositiveInfinity, ValueChanged));

        /// <summary>Identifies the <see cref="EditableUnallocatedCells"/> dependency property.</summary>
        public static readonly DependencyProperty EditableUnallocatedCellsProperty = DependencyProperty.Register(
            "EditableUnallocatedCells",
            typeof(bool),
            typeof(ArrayViewer),
            new PropertyMetadata(false, ValueChanged));

        /// <summary>Identifies the <see cref="ElementType"/> dependency property.</summary>
        public static readonly DependencyProperty ElementTypeProperty = DependencyProperty.Register(
            "ElementType",
            typeof(Type),
            typeof(ArrayViewer),
            new PropertyMetadata(null, ValueChanged));

        /// <summary>Gets or sets the direction a one-dimensional array runs (its elements in one column when vertical, in one row when horizontal).</summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <summary>Gets or sets whether the index display is shown.</summary>
        public Visibility IndexVisibility
        {
            get { return (Visibility)GetValue(IndexVisibilityProperty); }
            set { SetValue(IndexVisibilityProperty, value); }
        }

        /// <summary>Gets or sets the number of dimensions of the array.</summary>
        public int ArrayRank
        {
            get { return (int)GetValue(ArrayRankProperty); }
            set { SetValue(ArrayRankProperty, value); }
        }

        /// <summary>Gets or sets the fixed size of the array, or null when it may grow.</summary>
        public ArrayElementIndex FixedSize
        {
            get { return (ArrayElementIndex)GetValue(FixedSizeProperty); }
            set { SetValue(FixedSizeProperty, value); }
        }

        /// <summary>Gets or sets the number of rows shown.</summary>
        public int VisibleRows
        {
            get { return (int)GetValue(VisibleRowsProperty); }
            set { SetValue(VisibleRowsProperty, value); }
        }

        /// <summary>Gets or sets the number of columns shown.</summary>
        public int VisibleColumns
        {
            get { return (int)GetValue(VisibleColumnsProperty); }
            set { SetValue(VisibleColumnsProperty, value); }
        }

        /// <summary>Gets or sets the width of the index display.</summary>
        public double IndexEditorWidth
        {
            get { return (double)GetValue(IndexEditorWidthProperty); }
            set { SetValue(IndexEditorWidthProperty, value); }
        }

        /// <summary>Gets or sets the visibility of the horizontal scroll bar.</summary>
        public ScrollBarVisibility HorizontalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(HorizontalScrollBarVisibilityProperty); }
            set { SetValue(HorizontalScrollBarVisibilityProperty, value); }
        }

        /// <summary>Gets or sets the visibility of the vertical scroll bar.</summary>
        public ScrollBarVisibility VerticalScrollBarVisibility
        {
            get { return (ScrollBarVisibility)GetValue(VerticalScrollBarVisibilityProperty); }
            set { SetValue(VerticalScrollBarVisibilityProperty, value); }
        }

        /// <summary>Gets or sets what gives the default value of the element type (as opposed to the array's own default element value).</summary>
        public IValueProvider ElementTypeDefaultValueProvider
        {
            get { return (IValueProvider)GetValue(ElementTypeDefaultValueProviderProperty); }
            set { SetValue(ElementTypeDefaultValueProviderProperty, value); }
        }

        /// <summary>Gets or sets the width of a cell.</summary>
        public double CellWidth
        {
            get { return (double)GetValue(CellWidthProperty); }
            set { SetValue(CellWidthProperty, value); }
        }

        /// <summary>Gets or sets the height of a cell.</summary>
        public double CellHeight
        {
            get { return (double)GetValue(CellHeightProperty); }
            set { SetValue(CellHeightProperty, value); }
        }

        /// <summary>Gets or sets whether a cell past the end of the array can be edited (the edit grows the array).</summary>
        public bool EditableUnallocatedCells
        {
            get { return (bool)GetValue(EditableUnallocatedCellsProperty); }
            set { SetValue(EditableUnallocatedCellsProperty, value); }
        }

        /// <summary>Gets or sets the type of the array's elements.</summary>
        public Type ElementType
        {
            get { return (Type)GetValue(ElementTypeProperty); }
            set { SetValue(ElementTypeProperty, value); }
        }

        /// <summary>Gets the index of the cell that has the focus (the one being edited), or null when none has.</summary>
        public NationalInstruments.Controls.Primitives.Tables.TableIndex? FocusedLogicalCellIndex
        {
            get
            {
                var index = GetActiveCellIndex();
                return index == NationalInstruments.Controls.Primitives.Tables.TableIndex.Invalid ? (NationalInstruments.Controls.Primitives.Tables.TableIndex?)null : index;
            }
        }

        /// <summary>
        /// Gets or sets the index of the first element shown: the cell at the table's viewport origin (a one-dimensional
        /// array's index is its row; a two-dimensional array's are its row and its column); empty before the template is
        /// applied.
        /// </summary>
        public ArrayElementIndex FirstIndex
        {
            get
            {
                var index = TabularView?.GetViewportIndex();
                return index == null ? ArrayElementIndex.Empty
                    : new ArrayElementIndex(ArrayRank > 1 ? new[] { index.Value.RowIndex, index.Value.ColumnIndex } : new[] { index.Value.RowIndex });
            }

            set
            {
                var indexData = value.IndexData;
                TabularView?.SetViewportIndex(new NationalInstruments.Controls.Primitives.Tables.TableIndex(
                    indexData.Count > 0 ? indexData[0] : 0, indexData.Count > 1 ? indexData[1] : 0));
            }
        }

        /// <summary>Occurs when the visual of the focused cell changes (handed on from the <see cref="Tables.TabularView"/>).</summary>
        public event EventHandler<NationalInstruments.Controls.Primitives.Tables.LogicalFocusCellVisualChangedEventArgs> LogicalFocusCellVisualChanged;

        /// <summary>Gets the visual of the focused cell, or null (before the template is applied, or with no focused cell).</summary>
        /// <returns>The visual of the focused cell.</returns>
        public FrameworkElement GetFocusedLogicalCell()
        {
            return TabularView?.GetFocusedLogicalCell();
        }

        private void OnTabularViewLogicalFocusCellVisualChanged(object sender, NationalInstruments.Controls.Primitives.Tables.LogicalFocusCellVisualChangedEventArgs e)
        {
            LogicalFocusCellVisualChanged?.Invoke(this, e);
        }

        /// <summary>Tells the table to draw its cells again (a derived viewer calls it when what its cells show changes).</summary>
        protected void OnInvalidateViewportRender()
        {
            _invalidateViewportRender?.Invoke(this, EventArgs.Empty);
        }
    }
}
