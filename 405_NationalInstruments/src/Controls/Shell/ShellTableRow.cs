using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Represents a row with a <see cref="ShellTable"/> and its children.
    /// </summary>
    public class ShellTableRow : HeaderedItemsControl
    {
        /// <summary>
        /// Defines the CanCollapse property.
        /// </summary>
        public static readonly DependencyProperty CanCollapseProperty;

        /// <summary>
        /// Defines the IsExpanded property.
        /// </summary>
        public static readonly DependencyProperty IsExpandedProperty;

        /// <summary>
        /// Defines the IsGroupHeaderRow property.
        /// </summary>
        public static readonly DependencyProperty IsGroupHeaderRowProperty;

        /// <summary>
        /// Defines the RowHeight property.
        /// </summary>
        public static readonly DependencyProperty RowHeightProperty;
        
        /// <summary>
        /// Defines the CellContainerStyle property.
        /// </summary>
        public static readonly DependencyProperty CellContainerStyleProperty;
        
        /// <summary>
        /// Extra indent for the first cell of a collapsible row, so its content starts after the
        /// expander arrow.
        /// </summary>
        private const double ExpanderArrowSpacing = 16;

        private static readonly DependencyPropertyKey OwnerTablePropertyKey;
        private static readonly DependencyPropertyKey CellDataPropertyKey;
        private static readonly DependencyPropertyKey ExpanderArrowIndentPropertyKey;
        private static readonly DependencyPropertyKey LevelPropertyKey;
        private static readonly DependencyPropertyKey ParentAlternationIndexPropertyKey;

        /// <summary>
        /// Defines the OwnerTable property.
        /// </summary>
        public static readonly DependencyProperty OwnerTableProperty;

        /// <summary>
        /// Defines the CellData property.
        /// </summary>
        internal static readonly DependencyProperty CellDataProperty;

        /// <summary>
        /// Defines the ParentAlternationIndex property.
        /// </summary>
        public static readonly DependencyProperty ParentAlternationIndexProperty;

        /// <summary>
        /// Defines the ExpanderArrowIndent property.
        /// </summary>
        public static readonly DependencyProperty ExpanderArrowIndentProperty;
        
        /// <summary>
        /// Defines the Level property.
        /// </summary>
        public static readonly DependencyProperty LevelProperty;

        /// <summary>
        /// Indent recorded for each column in this row, passed to child rows so their cells indent
        /// relative to it. Columns covered by a span but not started by a cell keep 0.
        /// </summary>
        private IReadOnlyList<double> _cellIndentsByColumn;
        private ShellTableRowDefinition _rowDefinition;

        static ShellTableRow()
        {
            OwnerTablePropertyKey = DependencyProperty.RegisterReadOnly("OwnerTable", typeof(ShellTable), typeof(ShellTableRow), new PropertyMetadata());
            CellDataPropertyKey = DependencyProperty.RegisterReadOnly("CellData", typeof(IEnumerable<ShellTableCellDataItem>), typeof(ShellTableRow), new PropertyMetadata());
            ExpanderArrowIndentPropertyKey = DependencyProperty.RegisterReadOnly("ExpanderArrowIndent", typeof(double), typeof(ShellTableRow), new PropertyMetadata(0.0));
            LevelPropertyKey = DependencyProperty.RegisterReadOnly("Level", typeof(int), typeof(ShellTableRow), new PropertyMetadata(0));
            // -1 means no ancestor row has fixed the alternation index yet.
            ParentAlternationIndexPropertyKey = DependencyProperty.RegisterReadOnly("ParentAlternationIndex", typeof(int), typeof(ShellTableRow), new PropertyMetadata(-1));
            CanCollapseProperty = DependencyProperty.Register("CanCollapse", typeof(bool), typeof(ShellTableRow), new PropertyMetadata(false));
            // Rows start expanded. CanCollapse defaults to false, so no expander shows unless the
            // row definition enables it.
            IsExpandedProperty = DependencyProperty.Register("IsExpanded", typeof(bool), typeof(ShellTableRow), new PropertyMetadata(true));
            IsGroupHeaderRowProperty = DependencyProperty.Register("IsGroupHeaderRow", typeof(bool), typeof(ShellTableRow), new PropertyMetadata(false));
            RowHeightProperty = DependencyProperty.Register("RowHeight", typeof(double), typeof(ShellTableRow));
            CellContainerStyleProperty = DependencyProperty.Register("CellContainerStyle", typeof(Style), typeof(ShellTableRow));

            OwnerTableProperty = OwnerTablePropertyKey.DependencyProperty;
            CellDataProperty = CellDataPropertyKey.DependencyProperty;
            ParentAlternationIndexProperty = ParentAlternationIndexPropertyKey.DependencyProperty;
            ExpanderArrowIndentProperty = ExpanderArrowIndentPropertyKey.DependencyProperty;
            LevelProperty = LevelPropertyKey.DependencyProperty;

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellTableRow), new FrameworkPropertyMetadata(typeof(ShellTableRow)));
        }
        
        /// <summary>
        /// Gets or sets whether or not this row can be collapsed. Will cause an expander to be shown.
        /// </summary>
        public bool CanCollapse
        {
            get { return (bool)GetValue(CanCollapseProperty); }
            set { SetValue(CanCollapseProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether or not this row is expanded.
        /// </summary>
        public bool IsExpanded
        {
            get { return (bool)GetValue(IsExpandedProperty); }
            set { SetValue(IsExpandedProperty, value); }
        }

        /// <summary>
        /// Gets or sets whether or not this is to be used as the group header for columns that don't span the whole table.
        /// </summary>
        public bool IsGroupHeaderRow
        {
            get { return (bool)GetValue(IsGroupHeaderRowProperty); }
            set { SetValue(IsGroupHeaderRowProperty, value); }
        }

        /// <summary>
        /// Gets or sets the height of the row.
        /// </summary>
        public double RowHeight
        {
            get { return (double)GetValue(RowHeightProperty); }
            set { SetValue(RowHeightProperty, value); }
        }
        
        /// <summary>
        /// Gets or sets the style to apply to the containers for each individual cell.
        /// </summary>
        public Style CellContainerStyle
        {
            get { return (Style)GetValue(CellContainerStyleProperty); }
            set { SetValue(CellContainerStyleProperty, value); }
        }

        /// <summary>
        /// Gets the owner table.
        /// </summary>
        public ShellTable OwnerTable
        {
            get { return (ShellTable)GetValue(OwnerTableProperty); }
            private set { SetValue(OwnerTablePropertyKey, value); }
        }

        internal IEnumerable<ShellTableCellDataItem> CellData
        {
            get { return (IEnumerable<ShellTableCellDataItem>)GetValue(CellDataProperty); }
            private set { SetValue(CellDataPropertyKey, value); }
        }

        /// <summary>
        /// Gets the indent of the expander arrow for this row.
        /// </summary>
        public double ExpanderArrowIndent
        {
            get { return (double)GetValue(ExpanderArrowIndentProperty); }
            private set { SetValue(ExpanderArrowIndentPropertyKey, value); }
        }

        /// <summary>
        /// Gets the nesting level.
        /// </summary>
        public int Level
        {
            get { return (int)GetValue(LevelProperty); }
            private set { SetValue(LevelPropertyKey, value); }
        }

        /// <summary>
        /// Gets the alternation index this row's parent. This is passed to each row's child rows, so nested
        /// hierarchies can retain the same alternation behavior.
        /// </summary>
        public int ParentAlternationIndex
        {
            get { return (int)GetValue(ParentAlternationIndexProperty); }
            private set { SetValue(ParentAlternationIndexPropertyKey, value); }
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
                // Alternation follows the nearest ancestor that is not a group header. Once a
                // parent index of 0 or more is set, it is passed down unchanged. A group header
                // passes -1, so each of its children hands its own alternation index to its
                // descendants. For example, a top-level row at alternation index 1 gives 1 to its
                // children and its grandchildren.
                int newAlternationIndex = ParentAlternationIndex >= 0 ? ParentAlternationIndex :
                                          IsGroupHeaderRow ? -1 : ItemsControl.GetAlternationIndex(this);
                // Child rows use the child definition and child indent of this row's definition,
                // and their cell indents build on this row's.
                row.InitializeAsChildRow(
                    level: Level + 1,
                    owner: OwnerTable,
                    definition: _rowDefinition.ChildRowDefinition,
                    rowIndent: _rowDefinition.ChildIndent,
                    parentCellIndents: _cellIndentsByColumn,
                    parentAlternationIndex: newAlternationIndex);
            }
        }

        /// <summary>
        /// Order matters: SetCellData reads OwnerTable and CanCollapse, so both are assigned first.
        /// Only the table passes level 0, and rows pass a nonzero level, so child rows are never
        /// group headers.
        /// </summary>
        internal void InitializeAsChildRow(int level, ShellTable owner, ShellTableRowDefinition definition,
            double rowIndent, IReadOnlyList<double> parentCellIndents, int parentAlternationIndex)
        {
            Level = level;
            OwnerTable = owner;
            CanCollapse = definition.CanCollapse;
            IsGroupHeaderRow = level == 0 && definition.TopLevelIsGroupHeader;
            ParentAlternationIndex = parentAlternationIndex;
            // The table's padding is copied when the row is prepared, not bound.
            Padding = owner.Padding;
            
            // Without an ItemsSource on the definition, no binding is set and the row gets no
            // children from it.
            if (definition.ItemsSource != null)
            {
                SetBinding(ItemsSourceProperty, definition.ItemsSource);
            }

            SetCellData(definition.CellDefinitions, rowIndent, parentCellIndents);
            _rowDefinition = definition;
        }

        private void SetCellData(
            ShellTableCellDefinitionCollection columnDefinitions,
            double rowIndent,
            IReadOnlyList<double> parentCellIndents)
        {
            // Cell definitions past the table's column count are ignored.
            int numColumns = OwnerTable.ColumnDefinitions.Count;

            var result = new List<ShellTableCellDataItem>();
            var cellIndents = new double[numColumns];
            int currentColumn = 0;
            // Only the first column in the row picks up the row indent.
            bool isFirstColumn = true;

            foreach (ShellTableCellDefinition definition in columnDefinitions)
            {
                // parentCellIndents needs at least one entry per table column. For example, a
                // parent indent of 10, a cell Indent of 4 and a row indent of 20 give 34 for the
                // first cell, which is also the arrow position. With CanCollapse, the text then
                // starts at 50.
                double cellIndent = parentCellIndents[currentColumn] + definition.Indent;

                if (isFirstColumn)
                {
                    isFirstColumn = false;
                    cellIndent += rowIndent;
                    ExpanderArrowIndent = cellIndent;

                    // Only inset text as needed for the arrow.
                    if (CanCollapse)
                    {
                        cellIndent += ExpanderArrowSpacing;
                    }
                }

                // Only a cell's start column records its indent. Spanned columns keep 0, so a
                // child cell starting in one of them inherits no indent.
                cellIndents[currentColumn] = cellIndent;

                // Every cell gets the row's Header as content; the cell definition decides what to
                // show from it.
                result.Add(new ShellTableCellDataItem
                {
                    ColumnIndex = currentColumn,
                    CellDefinition = definition,
                    CellIndent = cellIndent,
                    Content = Header
                });

                // Advance by the span to the next cell's start column. For example, spans of 2 and
                // 1 in a 3-column table start cells at columns 0 and 2.
                currentColumn += definition.ColumnSpan;
                if (currentColumn >= numColumns)
                {
                    break;
                }
            }

            // A new list is assigned each time, so the property changes as a whole rather than
            // being changed in place.
            CellData = result;
            _cellIndentsByColumn = cellIndents;
        }

        /// <inheritdoc />
        protected override void ClearContainerForItemOverride(DependencyObject element, object item)
        {
            base.ClearContainerForItemOverride(element, item);
            if (element == item || !(element is ShellTableRow row))
            {
                return;
            }

            row._rowDefinition = null;
            row._cellIndentsByColumn = null;

            row.ClearValue(CanCollapseProperty);
            row.ClearValue(IsGroupHeaderRowProperty);
            row.ClearValue(PaddingProperty);
            row.ClearValue(OwnerTablePropertyKey);
            row.ClearValue(CellDataPropertyKey);
            row.ClearValue(ExpanderArrowIndentPropertyKey);
            row.ClearValue(ParentAlternationIndexPropertyKey);

            BindingOperations.ClearBinding(row, ItemsSourceProperty);
        }
    }
}
