using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EnumerableHelper = NationalInstruments.EnumerableHelper;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Represents a table with columns, a header row and the expanders which can be used to group rows.
    /// </summary>
    [TemplatePart(Name = HeaderGroupingGridPart, Type = typeof(Grid))]
    [TemplatePart(Name = HeaderGridPart, Type = typeof(Grid))]
    [TemplatePart(Name = ScrollViewerPart, Type = typeof(ScrollViewer))]
    public class ShellTable : HeaderedItemsControl
    {
        /// <summary>
        /// Defines the HeaderCellContainerStyle property.
        /// </summary>
        public static readonly DependencyProperty HeaderCellContainerStyleProperty;

        /// <summary>
        /// Defines the HeaderGroupingCellContainerStyle property.
        /// </summary>
        public static readonly DependencyProperty HeaderGroupingCellContainerStyleProperty;

        private const string HeaderGroupingGridPart = "PART_HeaderGroupingGrid";
        private const string HeaderGridPart = "PART_HeaderGrid";
        private const string ScrollViewerPart = "PART_ScrollViewer";
        /// <summary>
        /// Top-level rows start with no row indent and with -1 as the parent alternation index, so
        /// each top-level row that is not a group header hands its own alternation index to its
        /// children.
        /// </summary>
        private const double InitialRowIndent = 0.0;
        private const int InitialParentAlternationIndex = -1;

        /// <summary>
        /// Set once the template has been applied. After that, replacing TopLevelRowDefinition
        /// throws, and so does the change callback of ColumnDefinitions.
        /// </summary>
        private bool _definitionsAreSealed;
        private ShellTableRowDefinition _topLevelRowDefinition;
        private Grid _headerGrid;
        private ScrollViewer _scrollViewer;

        static ShellTable()
        {
            HeaderCellContainerStyleProperty = DependencyProperty.Register("HeaderCellContainerStyle", typeof(Style), typeof(ShellTable));
            HeaderGroupingCellContainerStyleProperty = DependencyProperty.Register("HeaderGroupingCellContainerStyle", typeof(Style), typeof(ShellTable));
            
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellTable), new FrameworkPropertyMetadata(typeof(ShellTable)));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ShellTable" /> class.
        /// </summary>
        public ShellTable()
        {
            ColumnDefinitions = new ShellTableColumnDefinitionCollection(OnColumnDefinitionsChanged);
        }

        /// <summary>
        /// Gets the column definitions of the table.
        /// </summary>
        public ShellTableColumnDefinitionCollection ColumnDefinitions { get; }

        /// <summary>
        /// Gets or sets the top level <see cref="ShellTableRowDefinition"/>.
        /// </summary>
        public ShellTableRowDefinition TopLevelRowDefinition
        {
            get
            {
                return _topLevelRowDefinition;
            }
            set
            {
                if (_definitionsAreSealed)
                {
                    throw new InvalidOperationException("Cannot change the row definitions after the table is initialized.");
                }
                _topLevelRowDefinition = value;
            }
        }

        /// <summary>
        /// Gets or sets the style to use for the <see cref="ShellTableCell"/> containing the header.
        /// </summary>
        public Style HeaderCellContainerStyle
        {
            get { return (Style)GetValue(HeaderCellContainerStyleProperty); }
            set { SetValue(HeaderCellContainerStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the style to use for the <see cref="ShellTableCell"/> containing the header grouping.
        /// </summary>
        public Style HeaderGroupingCellContainerStyle
        {
            get { return (Style)GetValue(HeaderGroupingCellContainerStyleProperty); }
            set { SetValue(HeaderGroupingCellContainerStyleProperty, value); }
        }

        /// <summary>
        /// False when the template has no scroll viewer part, so in that case the last column
        /// always takes the spacer width.
        /// </summary>
        private bool IsVerticalScrollBarVisible
        {
            get
            {
                var scrollViewer = _scrollViewer;

                if (scrollViewer is null)
                {
                    return false;
                }

                return scrollViewer.ComputedVerticalScrollBarVisibility == Visibility.Visible;
            }
        }

        /// <inheritdoc />
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // Column indexes are assigned on every template application, before the row definition
            // is sealed and before the header grids are built from the columns.
            for (int i = 0; i < ColumnDefinitions.Count; i++)
            {
                ColumnDefinitions[i].SetColumnIndex(i);
            }

            // TopLevelRowDefinition must be set before the template is applied, because it is
            // sealed here and used when rows are prepared.
            TopLevelRowDefinition.Seal();
            _definitionsAreSealed = true;
            
            // The template can be applied more than once. Unhook the previous header grid so its
            // LayoutUpdated handler stops running.
            if (_headerGrid != null)
            {
                _headerGrid.LayoutUpdated -= HandleHeaderGridLayoutUpdated;
            }

            _headerGrid = GetTemplateChild(HeaderGridPart) as Grid;

            if (_headerGrid != null)
            {
                PrepareHeaderGrid(_headerGrid);
                _headerGrid.LayoutUpdated += HandleHeaderGridLayoutUpdated;
            }
            
            _scrollViewer = GetTemplateChild(ScrollViewerPart) as ScrollViewer;

            // The grouping grid is optional; without it no header grouping cells are created.
            if (!(GetTemplateChild(HeaderGroupingGridPart) is Grid headerGroupingGrid))
            {
                return;
            }
            
            PrepareHeaderGroupingGrid(headerGroupingGrid);
        }

        private void PrepareHeaderGrid(Grid headerGrid)
        {
            // Headers are not actually shared between columns, but this avoids creating a template.
            // Note we do not want to copy the style here - instead we use a property on this control
            // to avoid a style being applied to the header container, thus potentially being overriden
            // by a user style assigned to a table row.
            // Header grid gets an extra column at the end for the space occupied by the
            // scroll bar so that there is an even number of columns for the separator.
            for (int i = 0; i < ColumnDefinitions.Count; i++)
            {
                AddColumnToGrid(headerGrid, i, d => d.HeaderGridColumnDefinition, CreateHeaderCellIfNeeded);
            }

            // Added after the table columns so the spacer is always the last grid column, giving
            // ColumnDefinitions.Count + 1 columns.
            headerGrid.ColumnDefinitions.Add(CreateScrollBarSpacerColumn());
        }

        private void PrepareHeaderGroupingGrid(Grid headerGroupingGrid)
        {
            // Header grouping cells are created individually for each group, so we can create
            // elements as they are needed cheaply. Column spans are assigned by the cell.
            // Note we do not want to copy the style here - instead we use a property on this control
            // to avoid a style being assigned to the item by a table row.
            for (int i = 0; i < ColumnDefinitions.Count; i++)
            {
                AddColumnToGrid(headerGroupingGrid, i, d => d.ToGridColumnDefinition(true), TryCreateHeaderGroupingCell);
            }

            headerGroupingGrid.ColumnDefinitions.Add(CreateScrollBarSpacerColumn());
        }

        /// <summary>
        /// Adds the grid column for one table column, then the cell if the factory returns one. A
        /// null cell leaves that grid column empty.
        /// </summary>
        private void AddColumnToGrid(
            Grid grid,
            int columnIndex,
            Func<ShellTableColumnDefinition, ColumnDefinition> definitionFactory,
            Func<int, ShellTableColumnDefinition, ShellTableCell> cellFactory)
        {
            var definitionModel = ColumnDefinitions[columnIndex];
            var definitionView = definitionFactory(definitionModel);
            grid.ColumnDefinitions.Add(definitionView);

            var cell = cellFactory(columnIndex, definitionModel);

            if (cell != null)
            {
                grid.Children.Add(cell);
            }
        }

        private ShellTableCell CreateHeaderCellIfNeeded(
            int columnIndex,
            ShellTableColumnDefinition columnDefinition)
        {
            if (!columnDefinition.HasHeader)
            {
                return null;
            }

            var cell = new ShellTableCell();
            // The style comes from the table property, never from a row's CellContainerStyle.
            cell.Style = HeaderCellContainerStyle;
            BindCellToColumn(cell, columnDefinition, ShellTableColumnDefinition.HeaderProperty, ShellTableColumnDefinition.HeaderTemplateProperty);
            Grid.SetColumn(cell, columnIndex);

            return cell;
        }

        private ShellTableCell TryCreateHeaderGroupingCell(
            int columnIndex,
            ShellTableColumnDefinition columnDefinition)
        {
            if (!columnDefinition.HasHeaderGrouping)
            {
                return null;
            }

            var cell = new ShellTableCell();
            cell.Style = HeaderGroupingCellContainerStyle;
            BindCellToColumn(
                cell,
                columnDefinition,
                ShellTableColumnDefinition.HeaderGroupingProperty,
                ShellTableColumnDefinition.HeaderGroupingTemplateProperty);
            Grid.SetColumn(cell, columnIndex);

            // Figure out how many columns this cell should span over.
            int columnSpan = 1;

            // A grouping cell spans forward until the next column that has its own grouping. With
            // groupings at columns 0 and 3 of 5, the first cell spans 3 columns and the second
            // spans 2. Columns before the first grouping get no cell.
            while (columnIndex + columnSpan < ColumnDefinitions.Count &&
                   !ColumnDefinitions[columnIndex + columnSpan].HasHeaderGrouping)
            {
                columnSpan++;
            }

            Grid.SetColumnSpan(cell, columnSpan);

            return cell;
        }

        private ColumnDefinition CreateScrollBarSpacerColumn()
        {
            var result = new ColumnDefinition();
            // This width must stay equal to the 19 added to the last column in
            // HandleHeaderGridLayoutUpdated.
            result.Width = new GridLength(19);
            return result;
        }

        /// <summary>
        /// Runs on every layout pass of the header grid. While the vertical scroll bar is hidden,
        /// the last column gets the spacer's 19 as extra width. Every other column, and the last
        /// one while the bar shows, gets 0.
        /// </summary>
        private void HandleHeaderGridLayoutUpdated(object sender, EventArgs e)
        {
            for (int i = 0; i < ColumnDefinitions.Count; i++)
            {
                double extraWidth = i == ColumnDefinitions.Count - 1 && !IsVerticalScrollBarVisible
                                        ? 19
                                        : 0;
                ColumnDefinitions[i].UpdateRowColumnWidth(extraWidth);
            }
        }

        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ShellTableRow();
        }

        /// <inheritdoc />
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            // We can support custom ShellTableRow-derived classes here, but nested tables will not work.
            if (element != item && element is ShellTableRow row)
            {
                // A row that is its own item is left as it is. Top-level rows start from a zero
                // indent in every column. The array needs one entry per table column because
                // SetCellData indexes it by column.
                var inheritedIndents = new double[ColumnDefinitions.Count];
                row.InitializeAsChildRow(
                    level: 0,
                    owner: this,
                    definition: TopLevelRowDefinition,
                    rowIndent: InitialRowIndent,
                    parentCellIndents: inheritedIndents,
                    parentAlternationIndex: InitialParentAlternationIndex);
            }
        }
        
        private void OnColumnDefinitionsChanged()
        {
            // Changes before the template is applied are allowed; afterwards every change throws.
            if (_definitionsAreSealed)
            {
                throw new InvalidOperationException("Cannot change the set of column definitions after the table is initialized.");
            }
        }

        private void BindCellToColumn(
            ShellTableCell cell,
            ShellTableColumnDefinition definition,
            DependencyProperty contentProperty,
            DependencyProperty templateProperty)
        {
            // The definition is the binding source, so later changes to its header or template
            // show up in the existing header cells.
            cell.SetBinding(ContentControl.ContentProperty, new Binding(contentProperty.Name) { Source = definition });
            cell.SetBinding(ContentControl.ContentTemplateProperty, new Binding(templateProperty.Name) { Source = definition });
        }
    }
}
