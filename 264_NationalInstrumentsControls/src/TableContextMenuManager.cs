/*
 * Adds row and column insert and delete entries to a Table's context menu. Setting
 * AttachContextMenu to true registers HandleCreateContextMenu. When a menu is built, that handler
 * finds the table index under the click and wraps table and index in a TableIndexParameter. It
 * then adds a separator and the four commands created once in the static constructor, each
 * carrying that parameter. Each command's check and handler read the parameter back through
 * QueryService, so the index they act on is fixed when the menu opens. Read-only tables get no
 * entries unless ForceShowContextMenuOptions is set.
 */
using System.Linq;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Core;
using System.Windows;
using DataGrid = NationalInstruments.Controls.DataGrid;
using NationalInstruments.Restricted;
using NationalInstruments.Controls.Primitives.Tables.Internal;
using NationalInstruments.Controls.LabVIEW.Resources;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Class for attaching ability to show Row/Column wise context menu options.
    /// </summary>
    public static class TableContextMenuManager
    {
        #region Commands

        /// <summary>
        /// Created once and shared by every table; per-table state travels only in the command
        /// parameter.
        /// </summary>
        internal static readonly ICommandEx InsertTableRowBefore;
        internal static readonly ICommandEx InsertTableColumnBefore;
        internal static readonly ICommandEx DeleteTableColumn;
        internal static readonly ICommandEx DeleteTableRow;
        
        /// <summary>
        /// Enabled only when a TableIndexParameter is present and its row index is non-negative; no
        /// upper bound is checked for insertion.
        /// </summary>
        private static bool CanExecuteInsertTableRow(ICommandParameter parameter)
        {
            var ti = parameter.QueryService<TableIndexParameter>().FirstOrDefault();
            if (ti == null)
            {
                return false;
            }
            return ti.TargetViewportIndex.RowIndex >= 0;
        }

        /// <summary>
        /// Inserts at the row index taken from the click; without a parameter the command does
        /// nothing.
        /// </summary>
        private static void HandleInsertTableRow(ICommandParameter parameter)
        {
            var ti = parameter.QueryService<TableIndexParameter>().FirstOrDefault();
            if (ti == null)
            {
                return;
            }
            int rowIndex = ti.TargetViewportIndex.RowIndex;            
            ti.TargetTable.InsertRow(rowIndex);
        }

        private static bool CanExecuteInsertTableColumn(ICommandParameter parameter)
        {
            var ti = parameter.QueryService<TableIndexParameter>().FirstOrDefault();
            if (ti == null)
            {
                return false;
            }
            return ti.TargetViewportIndex.ColumnIndex >= 0;
        }

        /// <summary>
        /// First is used rather than FirstOrDefault, so this relies on the can-execute check having
        /// found a TableIndexParameter; First throws InvalidOperationException when none is
        /// present.
        /// </summary>
        private static void HandleInsertTableColumn(ICommandParameter parameter)
        {
            var ti = parameter.QueryService<TableIndexParameter>().First();
            int columnIndex = ti.TargetViewportIndex.ColumnIndex;
            ti.TargetTable.InsertColumn(columnIndex);
        }

        /// <summary>
        /// Enabled when the column index is non-negative and below the column count of the grid's
        /// ItemsSource read as a TableValue. The table is cast to DataGrid. If ItemsSource is not a
        /// TableValue, the lifted comparison against null is false. Example: with 3 columns, index
        /// 2 enables deletion and index 3 does not.
        /// </summary>
        private static bool CanExecuteDeleteTableColumn(ICommandParameter parameter)
        {
            var ti = parameter.QueryService<TableIndexParameter>().FirstOrDefault();
            if (ti == null)
            {
                return false;
            }
            int columnIndex = ti.TargetViewportIndex.ColumnIndex;
            if (columnIndex >= 0)
            {
                return columnIndex < (((DataGrid)ti.TargetTable).ItemsSource as TableValue)?.Columns;
            }

            return false;
        }

        /// <summary>
        /// Like the insert-column handler, this takes First and relies on the can-execute check;
        /// the column deleted is the one under the click.
        /// </summary>
        private static void HandleDeleteTableColumn(ICommandParameter parameter)
        {
            var ti = parameter.QueryService<TableIndexParameter>().First();
            int columnIndex = ti.TargetViewportIndex.ColumnIndex;
            ti.TargetTable.DeleteColumn(columnIndex);
        }

        /// <summary>
        /// The same bounds as the column check, applied to rows: with Rows equal to 5, indices 0 to
        /// 4 enable deletion, while 5 or a negative index does not.
        /// </summary>
        private static bool CanExecuteDeleteTableRow(ICommandParameter parameter)
        {
            var ti = parameter.QueryService<TableIndexParameter>().FirstOrDefault();
            if (ti == null)
            {
                return false;
            }

            int rowIndex = ti.TargetViewportIndex.RowIndex;
            if (rowIndex >= 0)
            {
                return rowIndex < (((DataGrid)ti.TargetTable).ItemsSource as TableValue)?.Rows;
            }

            return false;
        }

        private static void HandleDeleteTableRow(ICommandParameter parameter)
        {
            var ti = parameter.QueryService<TableIndexParameter>().First();
            int rowIndex = ti.TargetViewportIndex.RowIndex;
            ti.TargetTable.DeleteRow(rowIndex);
        }
        #endregion // Commands

        /// <summary>
        /// Carries the table and the index under the click from HandleCreateContextMenu to the
        /// commands; both are fixed at construction and read-only.
        /// </summary>
        private class TableIndexParameter
        {
            public Table TargetTable { get; }
            public TableIndex TargetViewportIndex { get; }
            public TableIndexParameter(Table table, TableIndex tableIndex)
            {
                TargetTable = table;
                TargetViewportIndex = tableIndex;
            }
        }
        
        /// <summary>
        /// Each command pairs its handler with its can-execute check and gets a localized label, a
        /// unique id and the same weight of 0.73.
        /// </summary>
        static TableContextMenuManager()
        {
            InsertTableRowBefore = new RelayCommandEx(HandleInsertTableRow, CanExecuteInsertTableRow)
            {
                LabelTitle = LocalizedStrings.TableCommands_InsertRowBefore,
                UniqueId = "NI.TableCommands:InsertTableRowBefore",
                Weight = 0.73
            };
            InsertTableColumnBefore = new RelayCommandEx(HandleInsertTableColumn, CanExecuteInsertTableColumn)
            {
                LabelTitle = LocalizedStrings.TableCommands_InsertColumnBefore,
                UniqueId = "NI.TableCommands:InsertTableColumnBefore",
                Weight = 0.73
            };
            DeleteTableColumn = new RelayCommandEx(HandleDeleteTableColumn, CanExecuteDeleteTableColumn)
            {
                LabelTitle = LocalizedStrings.TableCommands_DeleteColumn,
                UniqueId = "NI.TableCommands:DeleteTableColumn",
                Weight = 0.73
            };
            DeleteTableRow = new RelayCommandEx(HandleDeleteTableRow, CanExecuteDeleteTableRow)
            {
                LabelTitle = LocalizedStrings.TableCommands_DeleteRow,
                UniqueId = "NI.TableCommands:DeleteTableRow",
                Weight = 0.73
            };
        }
        
        /// <summary>
        /// Gets the name of the AttachContextMenuProperty
        /// </summary>
        public static string AttachContextMenuPropertyName
        {
            get { return LocalizationHelpers.NotLocalized("TableContextMenuManager.AttachContextMenu"); }
        }
        /// <summary>
        /// AttachContextMenu Property
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty =
            DependencyProperty.RegisterAttached("AttachContextMenu", typeof(bool), typeof(TableContextMenuManager),new PropertyMetadata(false, AttachContextMenuChanged));

        /// <summary>
        /// ForceShowContextMenuOptions Property
        /// </summary>
        public static readonly DependencyProperty ForceShowContextMenuOptionsProperty =
           DependencyProperty.RegisterAttached("ForceShowContextMenuOptions", typeof(bool), typeof(TableContextMenuManager), new PropertyMetadata(false));

        /// <summary>
        /// Gets the AttachContextMenu Property
        /// </summary>
        /// <param name="element">element.</param>
        /// <returns>bool.</returns>
        public static bool GetAttachContextMenu(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        /// <summary>
        /// Sets the AttachContextMenu Property.
        /// </summary>
        /// <param name="element">element.</param>
        /// <param name="value">value.</param>
        public static void SetAttachContextMenu(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Gets the ForceShowContextMenuOptions Property
        /// </summary>
        /// <param name="element">element</param>
        /// <returns>bool.</returns>
        public static bool GetForceShowContextMenuOptions(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(ForceShowContextMenuOptionsProperty);
        }

        /// <summary>
        ///  Sets the ForceShowContextMenuOptions Property.
        /// </summary>
        /// <param name="element">element.</param>
        /// <param name="value">value.</param>
        public static void SetForceShowContextMenuOptions(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(ForceShowContextMenuOptionsProperty, value);
        }
        

        /// <summary>
        /// Called when the AttachContextMenu property changes.
        /// </summary>
        /// <param name="d">d.</param>
        /// <param name="e">e.</param>
        private static void AttachContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // Only Table elements are handled; on any other element the value is stored with no
            // effect.
            var table = d as Table;
            if (table != null)
            {
                // Any existing handler is removed first; one is added only when the value is true.
                ContextMenuSupport.RemoveCreateContextMenuHandler(table, HandleCreateContextMenu);
                if ((bool)e.NewValue)
                {
                    ContextMenuSupport.AddCreateContextMenuHandler(table, HandleCreateContextMenu);
                }
            }
        }

        /// <summary>
        /// Runs when a table with the handler attached builds its context menu; other event
        /// argument types are ignored.
        /// </summary>
        private static void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            var createContextMenuArgs = e as CreateContextMenuRoutedEventArgs;
            if (createContextMenuArgs == null)
            {
                return;
            }

            Table table = sender as Table;
            // A read-only table shows none of these entries unless ForceShowContextMenuOptions is
            // true on it. A writable table always shows them, leaving enablement to each
            // can-execute check.
            if (table == null || (table.IsReadOnly && !GetForceShowContextMenuOptions(table)))
            {
                return;
            }

            // The menu position is converted to table coordinates before the table maps it to a
            // TableIndex.
            var contextPosition = createContextMenuArgs.Position.GetPosition(table);
            var tableIndex = table.GetTableIndex((Point)contextPosition);
            var tableParameter = new TableIndexParameter(table, tableIndex);

            // A separator tied to InsertTableRowBefore goes in ahead of the four commands.
            createContextMenuArgs.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(InsertTableRowBefore, false)));
            // All four entries share one parameter instance, so every command's check and action
            // see the same table and clicked index.
            createContextMenuArgs.Add(new ShellCommandInstance(InsertTableRowBefore, tableParameter));
            createContextMenuArgs.Add(new ShellCommandInstance(InsertTableColumnBefore, tableParameter));
            createContextMenuArgs.Add(new ShellCommandInstance(DeleteTableRow, tableParameter));
            createContextMenuArgs.Add(new ShellCommandInstance(DeleteTableColumn, tableParameter));
        }
    }
}
