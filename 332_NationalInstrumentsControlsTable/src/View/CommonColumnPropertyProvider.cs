/*
 * Supplies the per-cell and per-column-header values that template column cells bind to:
 * background and knurling brushes, divider and frozen-border visibility, editability and focus,
 * tree indentation and expander state, combo box text, header text and header gripper state.
 * GetColumnPropertyDescriptorsCore turns each evaluator method into a property descriptor. Methods
 * that take a row view model and a column descriptor go through CreatePropertyDescriptor, and
 * methods that take a grid column go through CreateColumnHeaderPropertyDescriptor. The evaluators
 * read selection, frozen-column and read-only state through the base class. They defer to the
 * behavior for divider bars, header text conversion, focus visual opacity and star column
 * resizing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Controls.Tables.ViewModel;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Tables.View
{
    /// <summary>
    /// Specifies foreground and background colors that must be bound to any cell that has been
    /// associated with a <see cref="TemplateColumn"/>.
    /// </summary>
    public class CommonColumnPropertyProvider : ColumnPropertyProviderBase
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public CommonColumnPropertyProvider(SctDataViewerBehavior behavior) : base(behavior)
        {
        }

        /// <inheritdoc />
        protected override IEnumerable<PropertyDescriptor> GetColumnPropertyDescriptorsCore()
        {
            // Each generic argument matches the return type of the evaluator method it wraps, so
            // changing a method's return type means changing its entry here too.
            yield return CreatePropertyDescriptor<Brush>(CellBackground);
            yield return CreatePropertyDescriptor<Visibility>(CellDividerVisibility);
            yield return CreatePropertyDescriptor<Brush>(DragDropKnurlingForeground);
            yield return CreatePropertyDescriptor<bool>(IsEditable);
            yield return CreatePropertyDescriptor<Visibility>(FrozenCellBorderVisibility);
            yield return CreatePropertyDescriptor<bool>(Focusable);
            yield return CreatePropertyDescriptor<double>(FocusVisualOpacity);
            yield return CreatePropertyDescriptor<bool>(IsFirstRow);
            yield return CreatePropertyDescriptor<Visibility>(LastFrozenCellBorderVisibility);
            yield return CreatePropertyDescriptor<Visibility>(NotNullVisibility);
            yield return CreatePropertyDescriptor<double>(RowIndentWidth);
            yield return CreatePropertyDescriptor<ICommand>(TreeExpanderCommand);
            yield return CreatePropertyDescriptor<bool>(TreeExpanderIsChecked);
            yield return CreatePropertyDescriptor<Visibility>(TreeExpanderVisibility);
            yield return CreatePropertyDescriptor<string>(ComboBoxText);
            // Header evaluators take only the grid column, so they use the column header factory
            // instead of the per-cell one.
            yield return CreateColumnHeaderPropertyDescriptor<Visibility>(ColumnDividerVisibility);
            yield return CreateColumnHeaderPropertyDescriptor<string>(ColumnHeaderText);
            yield return CreateColumnHeaderPropertyDescriptor<Visibility>(LastFrozenColumnBorderVisibility);
            yield return CreateColumnHeaderPropertyDescriptor<Visibility>(LastColumnBorderVisibility);
            yield return CreateColumnHeaderPropertyDescriptor<bool>(RightHeaderGripperIsEnabled);
        }

        /// <summary>
        /// Indents a row by 16 pixels per ancestor. A row nested two levels below a root gets 32
        /// pixels, a root row gets 0, and a null row also gets 0.
        /// </summary>
        internal double RowIndentWidth(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            if (row == null)
            {
                return 0;
            }

            const double numOfPixelsToUseForEachParentIndent = 16;
            return row.GetNumberOfAncestors() * numOfPixelsToUseForEachParentIndent;
        }

        /// <summary>
        /// True only for the row that is first in the group's Rows list. A missing group or an
        /// empty list yields false instead of indexing past the end.
        /// </summary>
        internal bool IsFirstRow(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            if (SctGroupViewModel == null || SctGroupViewModel.Rows.Count < 1)
            {
                return false;
            }

            return row == SctGroupViewModel.Rows[0];
        }

        /// <summary>
        /// Editability is the exact inverse of the base read-only test, so the two can never
        /// disagree for a cell.
        /// </summary>
        internal bool IsEditable(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return !IsReadOnly(row, columnDescriptor);
        }

        /// <summary>
        /// Every cell mirrors the data viewer's Focusable setting, and without a data viewer no
        /// cell is focusable.
        /// </summary>
        internal bool Focusable(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return DataViewer?.Focusable ?? false;
        }

        internal double FocusVisualOpacity(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return Behavior.FocusVisualOpacity;
        }

        /// <summary>
        /// A grid column with no matching column descriptor gets an empty header. Otherwise the
        /// behavior converts the column's Header into the display text.
        /// </summary>
        internal string ColumnHeaderText(DataViewerTemplateColumn gridColumn)
        {
            var columnDescriptor = GetColumnDescriptor(gridColumn);
            return columnDescriptor == null
                ? string.Empty
                : Behavior.ConvertColumnHeaderText(columnDescriptor, gridColumn.Header);
        }

        /// <summary>
        /// Frozen-column styling takes precedence over selection, so a selected cell in a frozen
        /// column still gets cool white when frozen columns are styled like row headers. Other
        /// cells get the highlight brush when selected and transparent otherwise.
        /// </summary>
        internal Brush CellBackground(SctRowViewModel row, Model.ColumnDescriptor columnDescriptor)
        {
            if (IsFrozenColumn(columnDescriptor) && StyleFrozenColumnsLikeRowHeaders)
            {
                return PlatformBrushes.NICoolWhiteBrush;
            }

            return IsCellSelected(row, columnDescriptor) ? PlatformBrushes.NIHighlightBrush : PlatformBrushes.Transparent;
        }

        internal Visibility CellDividerVisibility(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return DividerVisibility(columnDescriptor);
        }

        /// <summary>
        /// Unlike the per-cell version, a header whose column has no descriptor still shows its
        /// divider.
        /// </summary>
        internal Visibility ColumnDividerVisibility(DataViewerTemplateColumn gridColumn)
        {
            var columnDescriptor = GetColumnDescriptor(gridColumn);
            return columnDescriptor == null ? Visibility.Visible : DividerVisibility(columnDescriptor);
        }

        /// <summary>
        /// Returns Hidden rather than Collapsed, so the divider keeps its layout space when the
        /// behavior reports no divider bar.
        /// </summary>
        private Visibility DividerVisibility(ColumnDescriptor columnDescriptor)
        {
            return Behavior.ColumnHasDividerBar(columnDescriptor) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Selected cells draw the knurling in cool white and all other cells in neutral gray.
        /// </summary>
        internal Brush DragDropKnurlingForeground(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return IsCellSelected(row, columnDescriptor) ? PlatformBrushes.NICoolWhiteBrush : PlatformBrushes.NIGrayNeutral68;
        }

        /// <summary>
        /// Shown under the same condition that gives a frozen cell its cool white background in
        /// CellBackground.
        /// </summary>
        internal Visibility FrozenCellBorderVisibility(SctRowViewModel row,
            ColumnDescriptor columnDescriptor)
        {
            return IsFrozenColumn(columnDescriptor) && StyleFrozenColumnsLikeRowHeaders
                ? Visibility.Visible
                : Visibility.Hidden;
        }

        /// <summary>
        /// Only rows with at least one child show the expander, and a null Children collection
        /// counts as zero.
        /// </summary>
        internal Visibility TreeExpanderVisibility(SctRowViewModel row,
            ColumnDescriptor columnDescriptor)
        {
            return (row.Children?.Count ?? 0) > 0 ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// The expander is checked while the row's children are collapsed.
        /// </summary>
        internal bool TreeExpanderIsChecked(SctRowViewModel row,
            ColumnDescriptor columnDescriptor)
        {
            return row.AreChildrenCollapsed;
        }

        /// <summary>
        /// Every row gets the same toggle expansion command from the behavior's group view model.
        /// </summary>
        internal ICommand TreeExpanderCommand(SctRowViewModel row,
            ColumnDescriptor columnDescriptor)
        {
            return Behavior.SctGroupViewModel.ToggleTreeItemExpansionCommand;
        }

        internal Visibility LastFrozenCellBorderVisibility(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            return IsLastFrozenColumn(columnDescriptor) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// Hides the bound element whenever the cell's value is null.
        /// </summary>
        internal Visibility NotNullVisibility(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            var value = CellValue(row, columnDescriptor);
            return value == null ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// A choice value shows its Label, any other value shows its ToString text, and null shows
        /// an empty string. A choice whose Label is null falls back to the choice's own ToString.
        /// </summary>
        internal string ComboBoxText(SctRowViewModel row, ColumnDescriptor columnDescriptor)
        {
            var value = CellValue(row, columnDescriptor);
            return (value as ChoiceCommandParameterChoice)?.Label ?? value?.ToString() ?? string.Empty;
        }

        internal Visibility LastFrozenColumnBorderVisibility(DataViewerTemplateColumn column)
        {
            return IsLastFrozenColumn(column) ? Visibility.Visible : Visibility.Hidden;
        }

        internal Visibility LastColumnBorderVisibility(DataViewerTemplateColumn column)
        {
            return IsLastColumn(column) ? Visibility.Visible : Visibility.Hidden;
        }

        /// <summary>
        /// A star-width column's gripper follows the behavior's AllowResizingStarColumns setting.
        /// Any other column can be resized only while MinWidth is below MaxWidth, so MinWidth 100
        /// with MaxWidth 100 disables the gripper.
        /// </summary>
        internal bool RightHeaderGripperIsEnabled(DataViewerTemplateColumn column)
        {
            return column.Width.IsStar ? Behavior.AllowResizingStarColumns : column.MinWidth < column.MaxWidth;
        }
    }
}
