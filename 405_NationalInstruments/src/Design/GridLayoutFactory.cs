using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Shell;

namespace NationalInstruments.Design
{
    /// <summary>
    /// Lays out a group of commands in a grid: the group's visual holds a grid with the given columns and rows (or
    /// <see cref="NumberOfColumns"/> and <see cref="NumberOfRows"/> equal ones), and each child's visual goes into the
    /// cell that <see cref="ChildrenDefinition"/> gives for its index, or else the next cell in row order. Written new
    /// (declared in no part) from its callers in 259, 279, 300, 309, 341, 362, 372, 373, 390 and others.
    /// </summary>
    public class GridLayoutFactory : VisualLayoutFactory
    {
        private static readonly Lazy<GridLayoutFactory> _forConfigurationPaneHeader = new Lazy<GridLayoutFactory>(() => CreateHeader(2, false));
        private static readonly Lazy<GridLayoutFactory> _forConfigurationPaneHeaderOneRow = new Lazy<GridLayoutFactory>(() => CreateHeader(1, false));
        private static readonly Lazy<GridLayoutFactory> _forConfigurationPaneHeaderWithButton = new Lazy<GridLayoutFactory>(() => CreateHeader(2, true));
        private static readonly Lazy<GridLayoutFactory> _forConfigurationPaneTwoTextsWithTwoButtons = new Lazy<GridLayoutFactory>(() => new GridLayoutFactory
        {
            ColumnDefinitions = new[] { Column(1, GridUnitType.Star), Column(1, GridUnitType.Auto) },
            NumberOfRows = 2,
            ColumnSpacing = HeaderSpacing,
        });

        private const double HeaderSpacing = 6;

        /// <summary>Initializes a new instance of the <see cref="GridLayoutFactory"/> class: no label, content not merged.</summary>
        public GridLayoutFactory()
        {
            CreateLabel = false;
            ShouldMergeContent = false;
        }

        /// <summary>
        /// Gets the layout of a configuration pane's header: the icon spanning two rows, then a label and a value in
        /// each row (the icon command first, then the top label, top value, bottom label and bottom value).
        /// </summary>
        public static GridLayoutFactory ForConfigurationPaneHeader => _forConfigurationPaneHeader.Value;

        /// <summary>Gets the layout of a configuration pane's one-row header: the icon, a label and a value.</summary>
        public static GridLayoutFactory ForConfigurationPaneHeaderOneRow => _forConfigurationPaneHeaderOneRow.Value;

        /// <summary>Gets the header layout with a button after the values, spanning both rows.</summary>
        public static GridLayoutFactory ForConfigurationPaneHeaderWithButton => _forConfigurationPaneHeaderWithButton.Value;

        /// <summary>Gets the layout of two rows of a text and its button.</summary>
        public static GridLayoutFactory ForConfigurationPaneTwoTextsWithTwoButtons => _forConfigurationPaneTwoTextsWithTwoButtons.Value;

        /// <summary>Gets or sets the number of equal rows, used when <see cref="RowDefinitions"/> is not set.</summary>
        public int NumberOfRows { get; set; }

        /// <summary>Gets or sets the number of equal columns, used when <see cref="ColumnDefinitions"/> is not set.</summary>
        public int NumberOfColumns { get; set; }

        /// <summary>Gets or sets the grid's columns (each visual gets its own copies).</summary>
        public IEnumerable<ColumnDefinition> ColumnDefinitions { get; set; }

        /// <summary>Gets or sets the grid's rows (each visual gets its own copies).</summary>
        public IEnumerable<RowDefinition> RowDefinitions { get; set; }

        /// <summary>Gets or sets the cell of each child, by the child's index.</summary>
        public IEnumerable<GridLayoutFactoryChild> ChildrenDefinition { get; set; }

        /// <summary>Gets or sets the space left before each child that is not in the first column.</summary>
        public double ColumnSpacing { get; set; }

        /// <summary>Gets or sets the margin of the grid inside the group's control; null leaves none.</summary>
        public Thickness? InnerGridMargin { get; set; }

        /// <summary>Gets or sets how the grid is aligned in the width it is given (stretched by default; 362's column header sets Left).</summary>
        public HorizontalAlignment HorizontalAlignment { get; set; } = HorizontalAlignment.Stretch;

        /// <inheritdoc />
        protected override PlatformVisual CreateVisual()
        {
            var grid = new Grid();
            foreach (var column in ColumnDefinitions ?? Enumerable.Range(0, NumberOfColumns).Select(i => Column(1, GridUnitType.Star)))
            {
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = column.Width, MinWidth = column.MinWidth, MaxWidth = column.MaxWidth });
            }
            foreach (var row in RowDefinitions ?? Enumerable.Range(0, NumberOfRows).Select(i => new RowDefinition { Height = GridLength.Auto }))
            {
                grid.RowDefinitions.Add(new RowDefinition { Height = row.Height, MinHeight = row.MinHeight, MaxHeight = row.MaxHeight });
            }
            if (InnerGridMargin.HasValue)
            {
                grid.Margin = InnerGridMargin.Value;
            }
            grid.HorizontalAlignment = HorizontalAlignment;
            return new ShellContentControl { Content = grid };
        }

        /// <inheritdoc />
        public override IVisualCollectionProvider GetVisualCollectionProvider(PlatformVisual visual)
        {
            var grid = (GetCommandSourceForVisual(visual) as ContentControl)?.Content as Grid;
            return grid == null ? null : new GridCellVisualCollectionProvider(grid, ChildrenDefinition?.ToList(), ColumnSpacing);
        }

        private static ColumnDefinition Column(double value, GridUnitType unit) => new ColumnDefinition { Width = new GridLength(value, unit) };

        private static GridLayoutFactory CreateHeader(int rows, bool withButton)
        {
            var columns = new List<ColumnDefinition> { Column(1, GridUnitType.Auto), Column(HeaderSpacing, GridUnitType.Pixel), Column(1, GridUnitType.Auto), Column(HeaderSpacing, GridUnitType.Pixel), Column(1, GridUnitType.Star) };
            var children = new List<GridLayoutFactoryChild> { new GridLayoutFactoryChild(0, 0, rows, 1) };
            for (int row = 0; row < rows; ++row)
            {
                children.Add(new GridLayoutFactoryChild(row, 2));
                children.Add(new GridLayoutFactoryChild(row, 4));
            }
            if (withButton)
            {
                columns.Add(Column(HeaderSpacing, GridUnitType.Pixel));
                columns.Add(Column(1, GridUnitType.Auto));
                children.Add(new GridLayoutFactoryChild(0, 6, rows, 1));
            }
            return new GridLayoutFactory
            {
                ColumnDefinitions = columns,
                RowDefinitions = Enumerable.Range(0, rows).Select(i => new RowDefinition { Height = GridLength.Auto }).ToList(),
                ChildrenDefinition = children,
            };
        }
    }

    /// <summary>
    /// The cell of a child of a <see cref="GridLayoutFactory"/>: its row and column, and how many rows and columns it spans.
    /// </summary>
    public class GridLayoutFactoryChild
    {
        /// <summary>Initializes a new instance of the <see cref="GridLayoutFactoryChild"/> class.</summary>
        /// <param name="row">The row.</param>
        /// <param name="column">The column.</param>
        /// <param name="rowSpan">The number of rows spanned.</param>
        /// <param name="columnSpan">The number of columns spanned.</param>
        public GridLayoutFactoryChild(int row, int column, int rowSpan = 1, int columnSpan = 1)
        {
            Row = row;
            Column = column;
            RowSpan = rowSpan;
            ColumnSpan = columnSpan;
        }

        /// <summary>Gets the row.</summary>
        public int Row { get; }

        /// <summary>Gets the column.</summary>
        public int Column { get; }

        /// <summary>Gets the number of rows spanned.</summary>
        public int RowSpan { get; }

        /// <summary>Gets the number of columns spanned.</summary>
        public int ColumnSpan { get; }
    }

    /// <summary>
    /// Lays out a group's children in a grid of <see cref="NumberOfColumns"/> columns (or the given columns), row after
    /// row, adding rows as children come. Written new (declared in no part) from its callers.
    /// </summary>
    public class NColumnLayoutFactory : GridLayoutFactory
    {
        private static readonly Lazy<NColumnLayoutFactory> _forConfigurationPaneTwoColumn = new Lazy<NColumnLayoutFactory>(() => new NColumnLayoutFactory
        {
            ColumnDefinitions = new[] { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) } },
            ColumnSpacing = 6,
        });

        /// <summary>Initializes a new instance of the <see cref="NColumnLayoutFactory"/> class with two columns.</summary>
        public NColumnLayoutFactory()
        {
            NumberOfColumns = 2;
        }

        /// <summary>Gets the two-column layout of the configuration pane: labels, then their values.</summary>
        public static NColumnLayoutFactory ForConfigurationPaneTwoColumn => _forConfigurationPaneTwoColumn.Value;
    }

    /// <summary>
    /// Places a grid layout's children in the cells their definitions give, or else in the next cell in row order,
    /// adding rows as needed.
    /// </summary>
    internal sealed class GridCellVisualCollectionProvider : VisualCollectionProvider
    {
        private readonly Grid _grid;
        private readonly IList<GridLayoutFactoryChild> _cells;
        private readonly double _columnSpacing;

        public GridCellVisualCollectionProvider(Grid grid, IList<GridLayoutFactoryChild> cells, double columnSpacing)
        {
            _grid = grid;
            _cells = cells;
            _columnSpacing = columnSpacing;
        }

        /// <inheritdoc />
        public override void SetDisplayIndex(PlatformVisual visual, int displayIndex)
        {
            if (!(visual.Visual is UIElement element) || displayIndex < 0)
            {
                return;
            }
            var columns = Math.Max(1, _grid.ColumnDefinitions.Count);
            var cell = _cells != null && displayIndex < _cells.Count
                ? _cells[displayIndex]
                : new GridLayoutFactoryChild(displayIndex / columns, displayIndex % columns);
            while (_grid.RowDefinitions.Count < cell.Row + cell.RowSpan)
            {
                _grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            }
            Grid.SetRow(element, cell.Row);
            Grid.SetColumn(element, cell.Column);
            Grid.SetRowSpan(element, Math.Max(1, cell.RowSpan));
            Grid.SetColumnSpan(element, Math.Max(1, cell.ColumnSpan));
            if (_columnSpacing > 0 && cell.Column > 0 && element is FrameworkElement frameworkElement && frameworkElement.Margin.Left == 0)
            {
                var margin = frameworkElement.Margin;
                frameworkElement.Margin = new Thickness(_columnSpacing, margin.Top, margin.Right, margin.Bottom);
            }
            if (!_grid.Children.Contains(element))
            {
                _grid.Children.Add(element);
            }
            OnVisualDisplayIndexAssigned(visual, displayIndex);
        }

        /// <inheritdoc />
        public override void Remove(PlatformVisual visual)
        {
            if (visual.Visual is UIElement element)
            {
                _grid.Children.Remove(element);
            }
        }
    }
}
