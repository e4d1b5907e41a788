using System;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls.Primitives
{
    /// <summary>
    /// Positions elements in a rectangular array using virtualization.
    /// </summary>
    /// <remarks>
    /// The elements displayed by the panel are added and removed based on
    /// both the size of the panel and its upper left corner.
    /// </remarks>
    public sealed class ArrayPanel : Panel
    {
        /// <summary>
        /// Cell size computed at the start of each measure pass; arrange and realization reuse it,
        /// so arrange must follow a measure that set it.
        /// </summary>
        private Size _internalCellSize;

        #region Dependency Properties

        /// <summary>
        /// Identifies the <see cref="VisibleRows"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VisibleRowsProperty =
            DependencyProperty.Register(
                "VisibleRows",
                typeof(int),
                typeof(ArrayPanel),
                new PropertyMetadata(
                    0,
                    VisibleRowsChangedShim));

        /// <summary>
        /// Identifies the <see cref="VisibleColumns"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty VisibleColumnsProperty =
            DependencyProperty.Register(
                "VisibleColumns",
                typeof(int),
                typeof(ArrayPanel),
                new PropertyMetadata(
                    0,
                    VisibleColumnsChangedShim));

        /// <summary>
        /// Identifies the <see cref="ArrayRank"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty ArrayRankProperty =
            DependencyProperty.Register(
                "ArrayRank",
                typeof(int),
                typeof(ArrayPanel),
                new PropertyMetadata(
                    0,
                    ArrayRankChangedShim));

        /// <summary>
        /// Identifies the <see cref="FirstIndex"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty FirstIndexProperty =
            DependencyProperty.Register(
                "FirstIndex",
                typeof(ArrayElementIndex),
                typeof(ArrayPanel),
                new PropertyMetadata(
                    new ArrayElementIndex(new int[] { 0 }),
                    FirstIndexChangedShim));

        /// <summary>
        /// Identifies the <see cref="Orientation"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty OrientationProperty =
            DependencyProperty.Register(
                "Orientation",
                typeof(Orientation),
                typeof(ArrayPanel),
                new PropertyMetadata(
                    Orientation.Horizontal,
                    OrientationChangedShim));

        /// <summary>
        /// Identifies the <see cref="CellWidth"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CellWidthProperty =
            DependencyProperty.Register(
                "CellWidth",
                typeof(double),
                typeof(ArrayPanel),
                new PropertyMetadata(
                    double.PositiveInfinity,
                    CellWidthChangedShim));

        /// <summary>
        /// Identifies the <see cref="CellHeight"/> dependency property.
        /// </summary>
        public static readonly DependencyProperty CellHeightProperty =
            DependencyProperty.Register(
                "CellHeight",
                typeof(double),
                typeof(ArrayPanel),
                new PropertyMetadata(
                    double.PositiveInfinity,
                    CellHeightChangedShim));

        /// <summary>
        /// Static constructor registers the read-only ActualRows and ActualColumns properties; the
        /// key and the public identifier are the same object here.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline", Justification = "AUTOGEN: Initializes static members.")]
        static ArrayPanel()
        {
            ActualRowsPropertyKey =
                DependencyProperty.Register(
                    "ActualRows",
                    typeof(int),
                    typeof(ArrayPanel),
                    new PropertyMetadata(0));

            // Identifier and key are one registration, so SetValue through either one writes the
            // same property.
            ActualRowsProperty = ActualRowsPropertyKey;

            ActualColumnsPropertyKey =
                DependencyProperty.Register(
                    "ActualColumns",
                    typeof(int),
                    typeof(ArrayPanel),
                    new PropertyMetadata(0));

            ActualColumnsProperty = ActualColumnsPropertyKey;
        }

        /// <summary>
        /// Read-only property which returns the actual number of rows calculated
        /// by the panel.
        /// </summary>
        public int ActualRows
        {
            get { return (int)GetValue(ActualRowsProperty); }
            // Written only by MeasureOverride, after the row count for the current available
            // height is worked out.
            private set { SetValue(ActualRowsPropertyKey, value); }
        }

        /// <summary>
        /// Read-only property which returns the actual number of columns calculated
        /// by the panel.
        /// </summary>
        public int ActualColumns
        {
            get { return (int)GetValue(ActualColumnsProperty); }
            // Written only by MeasureOverride; ArrangeOverride divides by this value, so zero
            // columns with children present would throw.
            private set { SetValue(ActualColumnsPropertyKey, value); }
        }

        /// <summary>
        /// Identifies the <see cref="ActualRows"/> dependency property key.
        /// </summary>
        private static readonly DependencyProperty ActualRowsPropertyKey;

        /// <summary>
        /// Identifies the <see cref="ActualRows"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty ActualRowsProperty;

        /// <summary>
        /// Identifies the <see cref="ActualColumns"/> dependency property key.
        /// </summary>
        private static readonly DependencyProperty ActualColumnsPropertyKey;

        /// <summary>
        /// Identifies the <see cref="ActualColumns"/> dependency property.
        /// </summary>
        internal static readonly DependencyProperty ActualColumnsProperty;

        /// <summary>
        /// Gets or sets the desired number of rows to display.
        /// </summary>
        public int VisibleRows
        {
            get { return (int)GetValue(VisibleRowsProperty); }
            set { SetValue(VisibleRowsProperty, value); }
        }

        private static void VisibleRowsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrayPanel arrayPanel = (ArrayPanel)d;
            // Zero means the row count is derived from the available height and cell height.
            arrayPanel.InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the desired number of columns to display.
        /// </summary>
        public int VisibleColumns
        {
            get { return (int)GetValue(VisibleColumnsProperty); }
            set { SetValue(VisibleColumnsProperty, value); }
        }

        private static void VisibleColumnsChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrayPanel arrayPanel = (ArrayPanel)d;
            // Zero means the column count is derived from the available width and cell width.
            arrayPanel.InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the rank of the array whose elements are to be displayed
        /// by this panel.
        /// </summary>
        public int ArrayRank
        {
            get { return (int)GetValue(ArrayRankProperty); }
            set { SetValue(ArrayRankProperty, value); }
        }

        private static void ArrayRankChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrayPanel arrayPanel = (ArrayPanel)d;
            // Rank 1 forces a single row or column depending on Orientation; see CalculateRowCount
            // and CalculateColumnCount.
            arrayPanel.InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the index of the first element to display within the
        /// panel.
        /// </summary>
        public ArrayElementIndex FirstIndex
        {
            get { return (ArrayElementIndex)GetValue(FirstIndexProperty); }
            set { SetValue(FirstIndexProperty, value); }
        }

        private static void FirstIndexChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrayPanel arrayPanel = (ArrayPanel)d;
            // Any element being edited ends its edit before the view moves, because that element
            // may be discarded by the next measure.
            arrayPanel.OnFirstIndexChanged();
            arrayPanel.InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the orientation in which the panel positions elements.
        /// </summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        private bool _privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL;

        private static void OrientationChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrayPanel arrayPanel = (ArrayPanel)d;

            // Set while the old value is being restored, so the nested change callback returns
            // without validating again.
            if (arrayPanel._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL)
            {
                return;
            }

            object newValue = e.NewValue;
            bool allowed = Internal.DependencyPropertyCallbacks.IsValidEnum<Orientation>(newValue);
            if (!allowed)
            {
                // The flag must be set before SetValue, because SetValue raises this callback
                // again with the old value.
                arrayPanel._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL = true;
                arrayPanel.SetValue(OrientationProperty, e.OldValue);
                arrayPanel._privateBackingFieldForProperty_Orientation_RevertingDependencyPropertyChange_SL = false;

                // Throws after the old value has been restored, so the property never keeps an
                // invalid enum value.
                DalneLix.GuardParam(newValue, "value").Satisfies(false, "'{0}' is not a valid value for property 'Orientation'.", newValue);
            }

            arrayPanel.InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the width of each cell within the panel.
        /// </summary>
        public double CellWidth
        {
            get { return (double)GetValue(CellWidthProperty); }
            set { SetValue(CellWidthProperty, value); }
        }

        private static void CellWidthChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrayPanel arrayPanel = (ArrayPanel)d;
            // Positive infinity (the default) means the width comes from measuring a generated
            // template element.
            arrayPanel.InvalidateMeasure();
        }

        /// <summary>
        /// Gets or sets the height of each cell within the panel.
        /// </summary>
        public double CellHeight
        {
            get { return (double)GetValue(CellHeightProperty); }
            set { SetValue(CellHeightProperty, value); }
        }

        private static void CellHeightChangedShim(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ArrayPanel arrayPanel = (ArrayPanel)d;
            // Positive infinity (the default) means the height comes from measuring a generated
            // template element.
            arrayPanel.InvalidateMeasure();
        }

        private void OnFirstIndexChanged()
        {
            // At most one element is expected to be editing; only the first one found is ended.
            ArrayElement editingElement = Children
                .OfType<ArrayElement>()
                .FirstOrDefault(element => element.IsEditing);

            if (editingElement != null)
            {
                editingElement.EndEdit();
            }
        }

        #endregion

        #region Override Members

        /// <summary>
        /// Determines the desired size of the panel and realizes the visible elements.
        /// </summary>
        /// <param name="availableSize">The size of the area within which
        /// the panel will position elements.</param>
        /// <returns>The cell size multiplied by the number of rows and columns.</returns>
        protected override Size MeasureOverride(Size availableSize)
        {
            ArrayViewer owner = this.GetAncestorInclusive<ArrayViewer>();
            // With no ArrayViewer ancestor the generator is null, so nothing is realized and only
            // the size is computed.
            Internal.ArrayElementGenerator generator = owner.GetValueOrDefault(o => o.ElementGenerator);

            // We need to determine cell size before measuring element counts, which
            // in turn are needed for calling 'RealizeElements'.
            _internalCellSize = CalculateCellSize(generator, CellWidth, CellHeight, owner);

            // Row and column counts depend on _internalCellSize, so this must come after
            // CalculateCellSize.
            int rowCount = CalculateRowCount(availableSize.Height);
            int columnCount = CalculateColumnCount(availableSize.Width);

            ActualRows = rowCount;
            ActualColumns = columnCount;

            Internal.ArrayElementGenerator elementGenerator = generator;

            if (elementGenerator != null)
            {
                UIElementCollection children = Children;
                // A null FirstIndex is replaced by the empty index; RealizeElements then returns
                // early and VirtualizeElements removes every child.
                ArrayElementIndex firstIndex = FirstIndex ?? ArrayElementIndex.Empty;

                // Virtualizing runs before realizing, so stale children are removed first and
                // newly generated ones can be inserted at positions counted from 0.
                elementGenerator.BeginGeneration();
                VirtualizeElements(elementGenerator, children, firstIndex, rowCount, columnCount);
                RealizeElements(elementGenerator, children, firstIndex, rowCount, columnCount, owner);
                elementGenerator.EndGeneration();
            }

            // The desired size is the cell size times the number of cells
            double calculatedWidth = _internalCellSize.Width * columnCount;
            // Example: 40x20 cells in 3 rows and 5 columns give a desired size of 200x60.
            double calculatedHeight = _internalCellSize.Height * rowCount;
            return new Size(calculatedWidth, calculatedHeight);
        }

        /// <summary>
        /// Positions and sizes the panel's child elements using the provided
        /// cell size.
        /// </summary>
        /// <param name="finalSize">The size of the area within which the panel
        /// should position elements.</param>
        /// <returns>The size of the panel after all child elements have been
        /// positioned and sized.</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            int columns = ActualColumns;

            UIElementCollection children = Children;

            for (int i = 0; i < children.Count; ++i)
            {
                UIElement element = children[i];

                // Children are kept in row-major order; with 5 columns child 7 goes to row 1,
                // column 2.
                int row = i / columns;
                int column = i % columns;

                double x = column * _internalCellSize.Width;
                double y = row * _internalCellSize.Height;
                Rect arrangeRect = new Rect(x, y, _internalCellSize.Width, _internalCellSize.Height);

                element.Arrange(arrangeRect);
            }

            return finalSize;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Determines the size of each cell in the panel.
        /// </summary>
        /// <param name="owner">The control that owns this panel.</param>
        /// <remarks>
        /// When either dimension is not set, an invisible element with an empty
        /// index is generated and measured to supply the missing dimension.
        /// </remarks>
        private Size CalculateCellSize(
            Internal.ArrayElementGenerator generator,
            double desiredWidth,
            double desiredHeight,
            Control owner)
        {
            // Only infinite dimensions are replaced; finite values are used as given, including
            // zero.
            Size calculatedSize = new Size(desiredWidth, desiredHeight);

            if (double.IsInfinity(calculatedSize.Width)
                || double.IsInfinity(calculatedSize.Height))
            {
                Size desiredSize = new Size();
                FrameworkElement defaultElement =
                    generator
                        .GetValueOrDefault(g => g.Generate(ArrayElementIndex.Empty, out _));

                if (defaultElement != null)
                {
                    UIElementCollection children = Children;
                    // The probe element is hidden and given the owner's padding so its desired
                    // size matches that of a real cell.
                    defaultElement.Opacity = 0;
                    defaultElement.Margin = owner.Padding;

                    children.Add(defaultElement);
                    // Measured with the partly infinite size, so the element reports its natural
                    // size in the open dimension.
                    defaultElement.Measure(calculatedSize);
                    desiredSize = defaultElement.DesiredSize;
                    // The probe was added last, so removing the final child removes exactly that
                    // element and hands it back to the generator.
                    RemoveChildRange(generator, children, children.Count - 1, 1);
                }

                if (double.IsInfinity(calculatedSize.Width))
                {
                    // If the generator produced nothing, the dimension becomes 0;
                    // CalculateDimension then yields 0 cells for it.
                    calculatedSize.Width = desiredSize.Width;
                }

                if (double.IsInfinity(calculatedSize.Height))
                {
                    calculatedSize.Height = desiredSize.Height;
                }
            }

            return calculatedSize;
        }

        /// <summary>
        /// Removes elements that are outside the viewport rectangle.
        /// </summary>
        /// <remarks>
        /// This method loops through the realized elements in reverse order and
        /// keeps track of a range of child elements that may need to be removed.
        /// This range can be thought of as a window into the collection of elements.
        /// Each time an element is found that doesn't need to be removed, or the
        /// first element is reached, the window is closed, and the elements that
        /// fell within that window are removed.
        /// </remarks>
        private static void VirtualizeElements(
            Internal.ArrayElementGenerator generator,
            UIElementCollection children,
            ArrayElementIndex firstIndex,
            int rows,
            int columns)
        {
            // -1 marks the window as closed; the window covers a run of adjacent out-of-view
            // children.
            int firstOffset = -1;
            int lastOffset = -1;

            // The loop runs backward so that removing a range never shifts the positions of
            // children not yet visited.
            for (int physicalIndex = children.Count - 1; physicalIndex >= 0; physicalIndex--)
            {
                ArrayElementIndex index =
                    children[physicalIndex]
                        .GetValueOrDefault(child => Internal.ArrayElementGenerator.IndexFromElement(child));

                // The current index is inside the viewport if the index is not null and
                // the current index is inside the range of rows and columns of the panel.
                bool isCurrentIndexInsideViewport = index != null &&
                    IndexInsideViewport(firstIndex, rows, columns, index);

                if (isCurrentIndexInsideViewport)
                {
                    // If the window is open, close it.
                    if (lastOffset >= 0)
                    {
                        // Closing here removes the run that lies just after this child.
                        CloseWindow();
                    }
                }
                else
                {
                    // Otherwise expand the window to include the current element.
                    firstOffset = physicalIndex;
                    // Walking backward, the first child added to the window sets lastOffset and
                    // later ones only lower firstOffset.
                    lastOffset = Math.Max(lastOffset, physicalIndex);

                    // The first element ends the loop, so close the window.
                    if (physicalIndex == 0)
                    {
                        // At position 0 no earlier child exists to close the window, so it is
                        // closed here.
                        CloseWindow();
                    }
                }

                void CloseWindow()
                {
                    // The window is a range, inclusive on both ends. To calculate the
                    // total number of items that fell within the range, subtract start from
                    // stop, and then add 1, since it's an inclusive range.
                    int elementCountInRange = 1 + lastOffset - firstOffset;

                    // Remove elements now that the window is closed
                    RemoveChildRange(generator, children, firstOffset, elementCountInRange);

                    // After the window is closed, restore the window properties to
                    // their original state.
                    firstOffset = -1;
                    // Example: children 3..5 out of view with child 2 in view gives a count of 3
                    // from position 3.
                    lastOffset = -1;
                }
            }
        }

        /// <summary>
        /// Generates elements that are newly visible within the
        /// realization rectangle.
        /// </summary>
        /// <param name="owner">The control that owns this panel.</param>
        /// <param name="start">The index of the first element that is visible
        /// within the panel.</param>
        /// <remarks>
        /// This method enumerates the block of indices from the 'start' index
        /// to the last visible index. Each element is generated, newly realized
        /// elements are inserted into the panel at their position, and every
        /// element is measured with the cell size.
        /// </remarks>
        private void RealizeElements(
            Internal.ArrayElementGenerator generator,
            UIElementCollection children,
            ArrayElementIndex start,
            int rows,
            int columns,
            Control owner)
        {
            // This can happen since we always pass a non-null index to 'RealizeElements'
            // to help reduce the number of branches invoked per property change.
            if (start.IsEmpty)
            {
                // Reached when FirstIndex is null or empty; no elements are generated.
                return;
            }

            // Normalize the end of the rectangle as cell count, including start.
            int[] relativeEnd = start.IndexData.ToArray();

            // N dimensions, so the last index is 'End.Index.Length - 1'.
            int lastDimension = relativeEnd.Length - 1;

            // The second to last index is 'End.Index.Length - 2'.
            int oneBeforeLastDimension = relativeEnd.Length - 2;

            // When rank is less than two, there is no second dimension.
            if (oneBeforeLastDimension < 0)
            {
                // A horizontal panel spans its columns, otherwise it spans its rows.
                bool isHorizontal = Orientation == Orientation.Horizontal;
                // Rank 1 uses one axis: example start [10], 4 columns, horizontal gives end [13].
                int dimension = isHorizontal ? columns : rows;
                relativeEnd[lastDimension] += dimension - 1;
            }
            else
            {
                // Higher ranks place rows on the second-to-last dimension and columns on the last;
                // start [2,0,5] with 3 rows and 4 columns gives end [2,2,8].
                relativeEnd[oneBeforeLastDimension] += rows - 1;
                relativeEnd[lastDimension] += columns - 1;
            }

            // Insert position follows enumeration order; kept elements already sit before the new
            // ones, so children stay in row-major order.
            int offset = 0;
            ArrayElementIndex relativeEndIndex = new ArrayElementIndex(relativeEnd);

            foreach (ArrayElementIndex index in start.EnumerateIndexBlockInternal(relativeEndIndex))
            {
                // Generate the element for this index
                FrameworkElement element = generator.Generate(index, out var isNewlyRealized);

                if (isNewlyRealized)
                {
                    Binding marginBinding = owner.CreateBinding(Control.PaddingProperty);
                    // Bindings are set only once, on new elements; reused elements keep theirs.
                    // RemoveChildRange clears the margin binding when an element leaves.
                    element.SetBinding(FrameworkElement.MarginProperty, marginBinding);

                    Binding horizontalAlignmentBinding = owner.CreateBinding(Control.HorizontalContentAlignmentProperty);
                    element.SetBinding(FrameworkElement.HorizontalAlignmentProperty, horizontalAlignmentBinding);

                    Binding verticalAlignmentBinding = owner.CreateBinding(Control.VerticalContentAlignmentProperty);
                    element.SetBinding(FrameworkElement.VerticalAlignmentProperty, verticalAlignmentBinding);

                    children.Insert(offset, element);
                }

                // Every visible element is measured at the cell size, whether new or reused.
                element.Measure(_internalCellSize);
                ++offset;
            }
        }

        /// <summary>
        /// Determines if the given index is within the viewport, defined by
        /// the first index, number of rows, columns.
        /// </summary>
        private static bool IndexInsideViewport(
            ArrayElementIndex firstIndex,
            int rows,
            int columns,
            ArrayElementIndex index)
        {
            ReadOnlyCollection<int> firstIndicies = firstIndex.IndexData;
            ReadOnlyCollection<int> indicies = index.IndexData;

            // Early out when:
            // 0 rows or 0 columns (nothing in the viewport).
            // Index is empty.
            bool emptyArray = rows == 0 || columns == 0 || index.IsEmpty;

            // The Indicies and FirstIndicies differ in count.
            bool mismatchedIndicies = firstIndicies.Count != indicies.Count;

            // Indices of a different rank than the first index are always treated as outside, so
            // they are removed.
            if (emptyArray || mismatchedIndicies)
            {
                return false;
            }

            return Enumerable.Range(0, indicies.Count)
                .All(dimension => IsDimensionInViewport(firstIndicies, dimension, rows, columns, indicies));
        }

        private static bool IsDimensionInViewport(ReadOnlyCollection<int> firstIndicies, int dimension, int rows, int columns, ReadOnlyCollection<int> indicies)
        {
            int currentDimensionIndex = indicies[dimension];
            int firstIndexOfDimension = firstIndicies[dimension];

            // Refers to the second-to-last dimension; with rank 1 it is -1, so the single
            // dimension passes the test below.
            int lastDimension = indicies.Count - 2;

            if (dimension >= lastDimension)
            {
                int dimensionSize;

                if (indicies.Count == 1)
                {
                    // When rank is 1, we can display just one row OR
                    // just one column in the viewport.
                    dimensionSize = Math.Max(rows, columns);
                }
                else
                {
                    dimensionSize = (dimension == lastDimension) ? rows : columns;
                }

                // Example: first 10 with 4 rows admits indices 10 through 13; the upper bound is
                // exclusive.
                int lastDimensionIndex = firstIndexOfDimension + dimensionSize;
                return currentDimensionIndex >= firstIndexOfDimension && currentDimensionIndex < lastDimensionIndex;
            }

            // Since this panel displays one plane at a time, for dimensions
            // N-3, N-4 ... 0 (zero) the current index must match the first
            // value of that dimension.
            return currentDimensionIndex == firstIndexOfDimension;
        }

        /// <summary>
        /// Calculates the number of rows the panel can display based on
        /// the panel's rank and orientation.
        /// </summary>
        /// <remarks>
        /// If the rank is 1 and orientation is horizontal, the number of rows
        /// will be 1 and the user will scroll left to right; otherwise, the
        /// visible rows are used when set, or as many rows as fit the height.
        /// </remarks>
        private int CalculateRowCount(double height)
        {
            int calculatedRows;
            // Rank 1 horizontal is always a single row, even when VisibleRows is set.
            if (ArrayRank == 1 && Orientation == Orientation.Horizontal)
            {
                calculatedRows = 1;
            }
            else if (VisibleRows != 0)
            {
                // An explicit VisibleRows is used as given, even if it does not fit the height.
                calculatedRows = VisibleRows;
            }
            else
            {
                calculatedRows = CalculateDimension(_internalCellSize.Height, height);
            }
            return calculatedRows;
        }

        /// <summary>
        /// Calculates the number of columns the panel can display based on
        /// the panel's rank and orientation.
        /// </summary>
        /// <remarks>
        /// If the rank is 1 and orientation is vertical, the number of columns
        /// will be 1 and the user will scroll up and down; otherwise, the
        /// visible columns are used when set, or as many columns as fit the width.
        /// </remarks>
        private int CalculateColumnCount(double width)
        {
            int calculatedColumns;
            // Rank 1 vertical is always a single column, even when VisibleColumns is set.
            if (ArrayRank == 1 && Orientation == Orientation.Vertical)
            {
                calculatedColumns = 1;
            }
            else if (VisibleColumns != 0)
            {
                calculatedColumns = VisibleColumns;
            }
            else
            {
                calculatedColumns = CalculateDimension(_internalCellSize.Width, width);
            }
            return calculatedColumns;
        }

        /// <summary>
        /// Returns the number of cells that fit in a given dimension.
        /// </summary>
        /// <param name="cellSize">The size of each cell in the dimension.</param>
        /// <param name="constraintSize">The amount of allottable size in the
        /// dimension.</param>
        /// <returns>The number of cells that fit in the give dimension.</returns>
        private static int CalculateDimension(double cellSize, double constraintSize)
        {
            int calculatedDimension;

            if (double.IsInfinity(constraintSize))
            {
                // Unbounded space would allow endless cells, so only one is shown.
                calculatedDimension = 1;
            }
            else if (cellSize <= 0)
            {
                // Zero-sized cells would divide by zero, so no cells are shown.
                calculatedDimension = 0;
            }
            else
            {
                // Example: 250 of space with 40-wide cells gives floor(6.25) = 6.
                int numberOfCellsThatFit = (int)Math.Floor(constraintSize / cellSize);

                // Ensure there is always at least one cell in the panel
                calculatedDimension = Math.Max(1, numberOfCellsThatFit);
            }

            return calculatedDimension;
        }

        /// <summary>
        /// Removes the indicated range of child elements from the panel.
        /// </summary>
        private static void RemoveChildRange(Internal.ArrayElementGenerator generator, UIElementCollection children, int elementIndex, int elementCount)
        {
            // Elements are returned to the generator before they are removed from the collection,
            // using the same range.
            var childRange = Enumerable.Range(elementIndex, elementCount).Select(i => children[i]).WhereNotNull();

            foreach (var child in childRange)
            {
                child.ClearBinding(FrameworkElement.MarginProperty);
                generator.IfNotNull(g => g.Remove(child));
            }
            // The range must lie within the collection; callers pass positions taken from the
            // current children.
            children.RemoveRange(elementIndex, elementCount);
        }

        #endregion
    }
}
