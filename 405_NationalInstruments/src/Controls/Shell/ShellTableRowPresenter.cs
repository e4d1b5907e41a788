/*
 * Turns a row's cell data items into ShellTableCell containers laid out in a grid whose columns
 * follow the table's column definitions. Each cell takes its column, span, indent, padding, style
 * and content from its data item and cell definition. Its maximum width is bound to the matching
 * table column's row width. An attached property rebuilds a Grid's columns whenever a column
 * definition collection is assigned to it. OwnerRow, with its OwnerTable, must be set before
 * containers are prepared.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using EnumerableHelper = NationalInstruments.EnumerableHelper;

namespace NationalInstruments.Controls.Shell
{
    /// <summary>
    /// Displays the contents of a <see cref="ShellTableRow"/>.
    /// </summary>
    public class ShellTableRowPresenter : ItemsControl
    {
        /// <summary>
        /// Defines the ColumnDefinitions attached property.
        /// </summary>
        public static readonly DependencyProperty ColumnDefinitionsProperty;

        /// <summary>
        /// Defines the OwnerRow property.
        /// </summary>
        public static readonly DependencyProperty OwnerRowProperty;

        static ShellTableRowPresenter()
        {
            // The change callback fires when a different collection is assigned, not when the
            // assigned collection's contents change.
            ColumnDefinitionsProperty = DependencyProperty.RegisterAttached("ColumnDefinitions", typeof(ShellTableColumnDefinitionCollection), typeof(ShellTableRowPresenter), new PropertyMetadata(OnTableColumnDefinitionsChanged));
            OwnerRowProperty = DependencyProperty.Register("OwnerRow", typeof(ShellTableRow), typeof(ShellTableRowPresenter));

            DefaultStyleKeyProperty.OverrideMetadata(typeof(ShellTableRowPresenter), new FrameworkPropertyMetadata(typeof(ShellTableRowPresenter)));
        }
        
        /// <summary>
        /// Gets or sets the owner row.
        /// </summary>
        public ShellTableRow OwnerRow
        {
            get { return (ShellTableRow)GetValue(OwnerRowProperty); }
            set { SetValue(OwnerRowProperty, value); }
        }

        /// <inheritdoc />
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new ShellTableCell();
        }

        /// <inheritdoc />
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item)
        {
            base.PrepareContainerForItemOverride(element, item);

            var cell = element as ShellTableCell;
            var data = item as ShellTableCellDataItem;
            // A container that is not a cell, or an item that is not a cell data item, keeps only
            // the base preparation.
            if (cell == null || data == null)
            {
                return;
            }

            ShellTableCellDefinition definition = data.CellDefinition;

            // OwnerRow is read without a null check here and in the max-width binding, so it must
            // be set before item generation starts.
            if (OwnerRow.CellContainerStyle != null)
            {
                cell.Style = OwnerRow.CellContainerStyle;
            }

            cell.Indent = data.CellIndent;
            cell.Foreground = Foreground;

            // Padding is copied only when the definition set it explicitly, so an untouched
            // definition leaves the style's or default padding in effect.
            if (definition.IsPaddingSet)
            {
                cell.Padding = definition.Padding;
            }
            
            int column = data.ColumnIndex;
            Grid.SetColumn(cell, data.ColumnIndex);
            // A cell starting at column 1 with span 2 covers grid columns 1 and 2.
            Grid.SetColumnSpan(cell, definition.ColumnSpan);
            // The max-width binding follows only the starting column, even when the cell spans
            // several.
            BindCellMaxWidthToColumn(cell, column);
            
            // Content is the row header: a CellTemplate renders it directly, while a TextBinding
            // is evaluated against it as DataContext and its result replaces Content. With
            // neither, the header is shown as is.
            cell.Content = data.Content;
            if (definition.CellTemplate != null)
            {
                cell.ContentTemplate = definition.CellTemplate;
            }
            else if (definition.TextBinding != null)
            {
                cell.DataContext = data.Content;
                cell.SetBinding(ContentControl.ContentProperty, definition.TextBinding);
            }
        }

        private void BindCellMaxWidthToColumn(ShellTableCell cell, int columnIndex)
        {
            // The row's SetCellData only emits column indexes below the table's column count, so
            // this lookup stays in range.
            var definition = OwnerRow.OwnerTable.ColumnDefinitions[columnIndex];
            var binding = new Binding(ShellTableColumnDefinition.RowColumnMaxWidthProperty.Name) { Source = definition };
            cell.SetBinding(FrameworkElement.MaxWidthProperty, binding);
        }

        internal static ShellTableColumnDefinitionCollection GetColumnDefinitions(DependencyObject element)
        {
            return (ShellTableColumnDefinitionCollection)element.GetValue(ColumnDefinitionsProperty);
        }

        internal static void SetColumnDefinitions(DependencyObject element, ShellTableColumnDefinitionCollection definitions)
        {
            element.SetValue(ColumnDefinitionsProperty, definitions);
        }

        private static void OnTableColumnDefinitionsChanged(DependencyObject sender, DependencyPropertyChangedEventArgs args)
        {
            // Repopulate the grid column definitions based on the newly provided table definitions.
            if (!(sender is Grid grid))
            {
                return;
            }

            // Clearing first keeps the grid from accumulating columns when a new collection is
            // assigned.
            grid.ColumnDefinitions.Clear();

            // Each Grid needs its own ColumnDefinition instances, so fresh ones are generated from
            // every table definition.
            var columnDefinitions = ((ShellTableColumnDefinitionCollection) args.NewValue)
                .Select(definition => definition.ToGridColumnDefinition(false));

            EnumerableHelper.AddRange(grid.ColumnDefinitions, columnDefinitions);
        }
    }
}
