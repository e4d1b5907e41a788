using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using System.Collections;
using System.Linq;
using NationalInstruments.Design;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    internal class ArrayIndexCommandParameter
    {
        public ArrayViewerTarget TargetArray { get; private set; }
        public TableIndex TargetViewportIndex { get; private set; }

        public ArrayIndexCommandParameter(ArrayViewerTarget arrayViewer, TableIndex tableIndex)
        {
            TargetArray = arrayViewer;
            TargetViewportIndex = tableIndex;
        }
    }
    /// <summary>
    /// This is where the context menus used in the ArrayViewer are registered.
    /// </summary>
    public static class ArrayViewerContextMenuCommands
    {
        #region Commands

        /// <summary>
        /// Deletes the array row at the focused cell.
        /// </summary>
        public static readonly RelayCommandEx DeleteArrayRow =
            new RelayCommandEx(HandleDeleteArrayRow, CanExecuteDeleteArrayRow)
            {
                LabelTitle = Resources.LocalizedStrings.ArrayCommands_DeleteArrayRowName,
                UniqueId = "NI.ArrayCommands:DeleteArrayRow",
                Weight = 0.72
            };
        /// <summary>
        /// Deletes the array column at the focused cell.
        /// </summary>
        public static readonly RelayCommandEx DeleteArrayColumn =
            new RelayCommandEx(HandleDeleteArrayColumn, CanExecuteDeleteArrayColumn)
            {
                LabelTitle = Resources.LocalizedStrings.ArrayCommands_DeleteArrayColumnName,
                UniqueId = "NI.ArrayCommands:DeleteArrayColumn",
                Weight = 0.73
            };

        /// <summary>
        /// Deletes the array element at the focused cell.
        /// </summary>
        public static readonly RelayCommandEx DeleteArrayElement =
            new RelayCommandEx(HandleDeleteArrayElement, CanExecuteDeleteArrayElement)
            {
                LabelTitle = Resources.LocalizedStrings.ArrayCommands_DeleteArrayElementName,
                UniqueId = "NI.ArrayCommands:DeleteArrayElement",
                Weight = 0.72
            };

        /// <summary>
        /// Inserts an array row before the focused cell.
        /// </summary>
        public static readonly RelayCommandEx InsertArrayRowBefore =
             new RelayCommandEx(HandleInsertArrayRow, CanExecuteInsertToArray)
             {
                 LabelTitle = Resources.LocalizedStrings.ArrayCommands_InsertArrayRowBeforeName,
                 UniqueId = "NI.ArrayCommands:InsertArrayRowBefore",
                 Weight = 0.74
             };

        /// <summary>
        /// Inserts an array column before the focused cell.
        /// </summary>
        public static readonly RelayCommandEx InsertArrayColumnBefore =
           new RelayCommandEx(HandleInsertArrayColumn, CanExecuteInsertToArray)
           {
               LabelTitle = Resources.LocalizedStrings.ArrayCommands_InsertArrayColumnBeforeName,
               UniqueId = "NI.ArrayCommands:InsertArrayColumnBefore",
               Weight = 0.75
           };

        /// <summary>
        /// Inserts an array element before the focused cell.
        /// </summary>
        public static readonly RelayCommandEx InsertArrayElementBefore =
           new RelayCommandEx(HandleInsertArrayElement, CanExecuteInsertToArray)
           {
               LabelTitle = Resources.LocalizedStrings.ArrayCommands_InsertArrayElementBeforeName,
               UniqueId = "NI.ArrayCommands:InsertArrayElementBefore",
               Weight = 0.73
           };

        /// <summary>
        /// Clears the array value.
        /// </summary>
        public static readonly RelayCommandEx ClearArrayCommand =
            new RelayCommandEx(HandleClearArray)
            {
                LabelTitle = Resources.LocalizedStrings.ArrayCommands_ClearArrayCommandName,
                UniqueId = "NI.ArrayCommands:ClearArray",
                Weight = 0.76
            };

        /// <summary>
        /// The context menu commands for a one-dimensional array.
        /// </summary>
        public static RelayCommandEx[] SingleDimensionalArrayCommands = new[]
        {
            InsertArrayElementBefore,
            DeleteArrayElement,
        };

        /// <summary>
        /// The context menu commands for a 2D array.
        /// </summary>
        public static RelayCommandEx[] MultiDimensionalArrayCommands = new[]
        {
            DeleteArrayColumn,
            DeleteArrayRow,
            InsertArrayColumnBefore,
            InsertArrayRowBefore,
        };

        /// <summary>
        /// Determine if command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <returns>True if command can be executed otherwise false.</returns>
        private static bool CanExecuteInsertToArray(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            if (!IsArrayVariableSize(commandParameter.TargetArray))
            {
                // Insert is only supported for resizable array
                return false;
            }

            // Insert needs a default element to place in the new slot; with none, the command is
            // disabled.
            var type = commandParameter.TargetArray.GetDefaultElementValue()?.GetType();
            return type != null;
        }

        /// <summary>
        /// Executes the insert array row operation.
        /// </summary>
        /// <param name="parameter"> The command parameter</param>
        private static void HandleInsertArrayRow(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            var targetArray = commandParameter.TargetArray;
            IList arrayValue = (IList)targetArray.Value;
            var array = InsertDimensionIndex(arrayValue, targetArray.ArrayRank, targetArray.ElementType, GetRowDimensionIndex(targetArray), commandParameter.TargetViewportIndex.RowIndex,
                targetArray.GetDefaultElementValue());

            commandParameter.TargetArray.Value = array;
        }

        /// <summary>
        /// Executes the insert array column operation.
        /// </summary>
        /// <param name="parameter"> The command parameter</param>
        private static void HandleInsertArrayColumn(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            var targetArray = commandParameter.TargetArray;
            IList arrayValue = (IList)targetArray.Value;

            // Unlike the row insert, columns take their default from the element default value
            // provider.
            var array = InsertDimensionIndex(arrayValue, targetArray.ArrayRank, targetArray.ElementType, GetColumnDimensionIndex(targetArray), commandParameter.TargetViewportIndex.ColumnIndex,
                targetArray.ElementDefaultValueProvider.GetValueInstance());

            commandParameter.TargetArray.Value = array;
        }

        /// <summary>
        /// Executes the insert array element operation.
        /// </summary>
        /// <param name="parameter"> The command parameter</param>
        private static void HandleInsertArrayElement(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            // For a one-dimensional array, orientation decides which index of the focused cell is
            // used: horizontal reads the column index, otherwise the row index.
            if (commandParameter.TargetArray.Orientation == Orientation.Horizontal)
            {
                HandleInsertArrayColumn(parameter);
            }
            else
            {
                HandleInsertArrayRow(parameter);
            }
        }

        /// <summary>
        /// Determine if command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <returns>True if command can be executed otherwise false.</returns>
        private static bool CanExecuteDeleteArrayRow(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            return CanDeleteRow(commandParameter.TargetArray, commandParameter.TargetViewportIndex);
        }

        /// <summary>
        /// Executes the delete array row operation.
        /// </summary>
        /// <param name="parameter"> The command parameter</param>
        private static void HandleDeleteArrayRow(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            var targetArray = commandParameter.TargetArray;
            var array = DeleteDimensionIndex((IList)targetArray.Value, commandParameter.TargetArray.ElementType, GetRowDimensionIndex(targetArray), commandParameter.TargetViewportIndex.RowIndex);

            commandParameter.TargetArray.Value = array;
        }

        /// <summary>
        /// Determine if command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <returns>True if command can be executed otherwise false.</returns>
        private static bool CanExecuteDeleteArrayColumn(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            return CanDeleteColumn(commandParameter.TargetArray, commandParameter.TargetViewportIndex);
        }

        /// <summary>
        /// Executes the delete array column operation.
        /// </summary>
        /// <param name="parameter"> The command parameter</param>
        private static void HandleDeleteArrayColumn(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            var targetArray = commandParameter.TargetArray;
            var array = DeleteDimensionIndex((IList)targetArray.Value, commandParameter.TargetArray.ElementType, GetColumnDimensionIndex(targetArray), commandParameter.TargetViewportIndex.ColumnIndex);

            commandParameter.TargetArray.Value = array;
        }

        /// <summary>
        /// Determine if command can be executed.
        /// </summary>
        /// <param name="parameter">The command parameter</param>
        /// <returns>True if command can be executed otherwise false.</returns>
        private static bool CanExecuteDeleteArrayElement(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            if (commandParameter.TargetArray.Orientation == Orientation.Horizontal)
            {
               return CanExecuteDeleteArrayColumn(parameter);
            }
            else
            {
                return CanExecuteDeleteArrayRow(parameter);
            }
        }

        /// <summary>
        /// Executes the delete array element operation.
        /// </summary>
        /// <param name="parameter"> The command parameter</param>
        private static void HandleDeleteArrayElement(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            if (commandParameter.TargetArray.Orientation == Orientation.Horizontal)
            {
                HandleDeleteArrayColumn(parameter);
            }
            else
            {
                HandleDeleteArrayRow(parameter);
            }
        }

        /// <summary>
        /// Executes the clear array operation.
        /// </summary>
        /// <param name="parameter"> The command parameter</param>
        private static void HandleClearArray(ICommandParameter parameter)
        {
            var commandParameter = parameter.QueryService<ArrayIndexCommandParameter>().First();
            // Clearing sets the value to null rather than an empty array; the insert code treats
            // null as length one in each dimension.
            commandParameter.TargetArray.Value = null;
        }
        #endregion

        #region ContextMenu

        /// <summary>
        /// Create the context menu items that are specific to our array.
        /// For this to work we need to register the hook proc using GetAttachContextMenu/SetAttachContextMenu.
        /// </summary>
        /// <param name="arrayViewer">The array viewer.</param>
        /// <param name="createContextMenuRoutedEventArgs">The create context menu routed.</param>
        public static void AddToContextMenuIfNeeded(Controls.ArrayViewer arrayViewer, CreateContextMenuRoutedEventArgs createContextMenuRoutedEventArgs)
        {
            AddToContextMenuIfNeeded(arrayViewer, new ArrayViewerTarget(arrayViewer), createContextMenuRoutedEventArgs);
        }

        /// <summary>
        /// Creates the context menu items of an array constant's viewer (309's ArrayLiteralControl, a
        /// <see cref="Controls.Primitives.ArrayViewer"/>), as for the panel's array viewer.
        /// </summary>
        /// <param name="arrayViewer">The array viewer.</param>
        /// <param name="createContextMenuRoutedEventArgs">The create context menu routed.</param>
        public static void AddToContextMenuIfNeeded(Controls.Primitives.ArrayViewer arrayViewer, CreateContextMenuRoutedEventArgs createContextMenuRoutedEventArgs)
        {
            AddToContextMenuIfNeeded(arrayViewer, new ArrayViewerTarget(arrayViewer), createContextMenuRoutedEventArgs);
        }

        private static void AddToContextMenuIfNeeded<TViewer>(TViewer arrayViewerControl, ArrayViewerTarget arrayViewer, CreateContextMenuRoutedEventArgs createContextMenuRoutedEventArgs)
            where TViewer : Control
        {
            // Only add a context menu if it should be shown for this array.
            if (!ShouldShowContextMenu(arrayViewerControl, arrayViewer, createContextMenuRoutedEventArgs))
            {
                return;
            }

            // The focused cell is captured when the menu is built, so commands act on that cell
            // even if focus moves later.
            ArrayIndexCommandParameter arrayIndexCommandParameter = new ArrayIndexCommandParameter(arrayViewer,
                arrayViewer.FocusedLogicalCellIndex.Value);

            // Ranks above two get only the clear command.
            if (arrayViewer.ArrayRank == 1)
            {
                AddArrayContextMenuCommandsInternal(SingleDimensionalArrayCommands, arrayIndexCommandParameter, true)
                    .ForEach(
                        x => createContextMenuRoutedEventArgs.Add(x));
            }
            else if (arrayViewer.ArrayRank == 2)
            {
                AddArrayContextMenuCommandsInternal(MultiDimensionalArrayCommands, arrayIndexCommandParameter, true)
                    .ForEach(
                        x => createContextMenuRoutedEventArgs.Add(x));
            }

            createContextMenuRoutedEventArgs.Add(new ShellCommandInstance(ClearArrayCommand, arrayIndexCommandParameter));
            createContextMenuRoutedEventArgs.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(ClearArrayCommand)));

        }

        /// <summary>
        /// Determines whether [should show array viewer context menu] [the specified array viewer].
        /// </summary>
        /// <param name="arrayViewer">The array viewer.</param>
        /// <param name="createContextMenuRoutedEventArgs">The create context menu routed event args.</param>
        /// <returns>
        /// <c>true</c> if [should show array viewer context menu] [the specified array viewer]; otherwise, <c>false</c>.
        /// </returns>
        private static bool ShouldShowContextMenu<TViewer>(TViewer arrayViewerControl, ArrayViewerTarget arrayViewer, CreateContextMenuRoutedEventArgs createContextMenuRoutedEventArgs)
            where TViewer : Control
        {
            var document = arrayViewerControl.GetEditSite().EditControl.Document;

            // Document lookup runs before the checks, so the viewer must have an edit site even
            // when the menu is not shown.
            return IsCommandFromSourceArray(arrayViewerControl, createContextMenuRoutedEventArgs) && IsAnyCellFocused(arrayViewer) && CreateItemsInScopeRulesHelper.IsSupportedUnderScope(document.Envoy);
        }

        private static bool IsCommandFromSourceArray<TViewer>(TViewer arrayViewer,
            CreateContextMenuRoutedEventArgs createContextMenuRoutedEventArgs)
            where TViewer : Control
        {
            // The event routes up from nested viewers; only the innermost viewer around the
            // original source adds items, so nested arrays don't add duplicates.
            var sourceArray = VisualTreeWalker.FindSelfOrAncestorOfType<TViewer>((FrameworkElement)UIHelpers.GetOriginalSource(createContextMenuRoutedEventArgs));
            return object.Equals(arrayViewer, sourceArray);
        }

        private static bool IsAnyCellFocused(ArrayViewerTarget arrayViewer)
        {
            return arrayViewer.FocusedLogicalCellIndex.HasValue;
        }

        /// <summary>
        /// Creates the command instances for the given commands, optionally bookended by separators.
        /// </summary>
        /// <param name="commands">The commands.</param>
        /// <param name="parameter">The parameter.</param>
        /// <param name="bookend">if set to <c>true</c> [bookend].</param>
        /// <returns></returns>
        private static IEnumerable<ShellCommandInstance> AddArrayContextMenuCommandsInternal(RelayCommandEx[] commands, ArrayIndexCommandParameter parameter, bool bookend)
        {
            RelayCommandEx first = null;
            RelayCommandEx last = null;
            foreach (var command in commands)
            {
                // Tracks the lowest and highest weight so separators can bracket the group,
                // whatever the order of the array.
                first = (first == null || command.Weight < first.Weight) ? command : first;
                last = (last == null || command.Weight > last.Weight) ? command : last;
                yield return new ShellCommandInstance(command, parameter);
            }
            if (bookend)
            {
                // Separators are yielded after the commands, so the group must be non-empty or
                // first and last stay null.
                yield return new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(first));
                yield return new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(last, true));
            }
        }

        /// <summary>
        /// Deletes the dimension index.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="elementType">Type of the element.</param>
        /// <param name="dimension">The dimension.</param>
        /// <param name="index">The index.</param>
        /// <returns></returns>
        public static IList DeleteDimensionIndex(IList array, Type elementType, int dimension, int index)
        {
            if (array == null)
            {
                return null;
            }

            var count = GetArrayLengths(array);
            // The result shrinks by one along the chosen dimension only; other dimensions keep
            // their lengths.
            --count[dimension];

            var result = Array.CreateInstance(elementType, count);

            // A result with any zero-length dimension has no elements, so no copy is done and the
            // empty array is returned.
            if (!IsArrayEmpty(result))
            {
                var first = ArrayElementIndex.GetFirstIndex(result);
                var last = ArrayElementIndex.GetLastIndex(result);
                foreach (var i in ArrayElementIndex.EnumerateIndexBlock(first, last))
                {
                    var current = i;
                    // Elements at or after the removed slice read from one step further along the
                    // dimension. Example: deleting row 1 of a 3x2 array gives a 2x2 result, whose
                    // row 1 reads source row 2.
                    if (current.IndexData[dimension] >= index)
                    {
                        current = IncrementDimensionIndex(current, dimension);
                    }

                    var value = current.GetArrayValue(array);
                    i.SetArrayValue(result, value);
                }
            }

            return result;
        }

        /// <summary>
        /// Inserts the dimension index.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="rank">The rank.</param>
        /// <param name="elementType">Type of the element.</param>
        /// <param name="dimension">The dimension.</param>
        /// <param name="index">The index.</param>
        /// <param name="defaultElementValue">The default element value.</param>
        /// <returns></returns>
        public static IList InsertDimensionIndex(IList array, int rank, Type elementType, int dimension, int index, object defaultElementValue)
        {
            // A void element type cannot back an array instance, so no value is built.
            if (elementType == typeof(void))
            {
                return null;
            }

            int[] count;
            if (array != null)
            {
                count = GetArrayLengths(array);
                ++count[dimension];
            }
            else
            {
                // With no current value, every dimension starts at length one, so the result holds
                // only the default element.
                count = Enumerable.Repeat(1, rank).ToArray();
            }

            // A null element type falls back to the default value's runtime type; if both are null
            // this line throws.
            var result = Array.CreateInstance(elementType ?? defaultElementValue.GetType(), count);
            var first = ArrayElementIndex.GetFirstIndex(result);
            var last = ArrayElementIndex.GetLastIndex(result);

            // The insert position is clipped to the new dimension's range, so a focused cell past
            // the end appends instead. Example: inserting at row 7 of an array that will have 4
            // rows puts the new row at index 3.
            index = Controls.Range.Create(0, count[dimension] - 1).Clip(index);
            foreach (var i in ArrayElementIndex.EnumerateIndexBlock(first, last))
            {
                // Every element in the inserted slice gets the same default value object, not a
                // separate copy for each.
                if (i.IndexData[dimension] == index)
                {
                    i.SetArrayValue(result, defaultElementValue);
                    continue;
                }

                var current = i;
                var destination = i;
                // Elements after the inserted slice read from one step back along the dimension.
                // Example: inserting row 1 into a 2x2 array gives 3x2, whose row 2 reads source
                // row 1.
                if (i.IndexData[dimension] > index)
                {
                    current = DecrementDimensionIndex(current, dimension);
                }

                var value = current.GetArrayValue(array);
                destination.SetArrayValue(result, value);
            }

            return result;
        }

        /// <summary>
        /// Determines whether [is array variable size] [the specified array].
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns>
        /// <c>true</c> if [is array variable size] [the specified array]; otherwise, <c>false</c>.
        /// </returns>
        private static bool IsArrayVariableSize(ArrayViewerTarget array)
        {
            // Only arrays with no fixed size may grow or shrink; a fixed size compared against the
            // empty index marks a resizable array.
            return array != null && array.IsVariableSize;
        }

        /// <summary>
        /// Increments the dimension index.
        /// </summary>
        /// <param name="elementIndex">Index of the element.</param>
        /// <param name="dimension">The dimension.</param>
        /// <returns></returns>
        private static ArrayElementIndex IncrementDimensionIndex(ArrayElementIndex elementIndex, int dimension)
        {
            return ChangeDimensionIndex(elementIndex, dimension, 1);
        }

        /// <summary>
        /// Decrements the dimension index.
        /// </summary>
        /// <param name="elementIndex">Index of the element.</param>
        /// <param name="dimension">The dimension.</param>
        /// <returns></returns>
        private static ArrayElementIndex DecrementDimensionIndex(ArrayElementIndex elementIndex, int dimension)
        {
            return ChangeDimensionIndex(elementIndex, dimension, -1);
        }

        /// <summary>
        /// Changes the index of the dimension.
        /// </summary>
        /// <param name="elementIndex">Index of the element.</param>
        /// <param name="dimension">The dimension.</param>
        /// <param name="delta">The delta.</param>
        /// <returns></returns>
        private static ArrayElementIndex ChangeDimensionIndex(ArrayElementIndex elementIndex, int dimension, int delta)
        {
            var current = elementIndex.IndexData.ToArray();
            current[dimension] += delta;
            return new ArrayElementIndex(current);
        }

        /// <summary>
        /// Gets the index of the row dimension.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns></returns>
        public static int GetRowDimensionIndex(ArrayViewerTarget array) => array.ArrayRank == 1 ? 0 : array.ArrayRank - 2;

        /// <summary>
        /// Gets the index of the column dimension.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns></returns>
        public static int GetColumnDimensionIndex(ArrayViewerTarget array) => array.ArrayRank - 1;

        /// <summary>
        /// Determines whether [is array empty] [the specified array].
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns>
        /// <c>true</c> if [is array empty] [the specified array]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsArrayEmpty(IList array)
        {
            if (array == null)
            {
                return true;
            }

            // An array counts as empty when any one dimension is zero, even if others are not.
            return GetArrayLengths(array).Any(length => length == 0);
        }

        /// <summary>
        /// Gets the array lengths.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns></returns>
        private static int[] GetArrayLengths(IList array)
        {
            var count = new int[ListHelper.GetRank(array)];
            for (var i = 0; i < count.Length; ++i)
            {
                count[i] = ListHelper.GetLength(array, i);
            }

            return count;
        }

        /// <summary>
        /// Determines whether this instance [can delete row] the specified array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">The array index.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can delete row] the specified array; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanDeleteRow(ArrayViewerTarget array, TableIndex arrayIndex)
        {
            // The focused row must lie inside the current value, since the viewport may show cells
            // past the data.
            return !IsArrayEmpty((IList)array.Value) && IsArrayVariableSize(array) &&
                   arrayIndex.RowIndex < RowCount((IList)array.Value);
        }

        /// <summary>
        /// Determines whether this instance [can delete column] the specified array.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <param name="arrayIndex">The array index.</param>
        /// <returns>
        ///   <c>true</c> if this instance [can delete column] the specified array; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanDeleteColumn(ArrayViewerTarget array, TableIndex arrayIndex)
        {
            return !IsArrayEmpty((IList)array.Value) && IsArrayVariableSize(array) &&
                    arrayIndex.ColumnIndex < ColumnCount((IList)array.Value);
        }

        /// <summary>
        /// Rows the count.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns></returns>
        private static int RowCount(IList array) => ListHelper.GetRank(array) == 1 ? ListHelper.GetLength(array, 0) : ListHelper.GetLength(array, ListHelper.GetRank(array) - 2);

        /// <summary>
        /// Columns the count.
        /// </summary>
        /// <param name="array">The array.</param>
        /// <returns></returns>
        private static int ColumnCount(IList array) => ListHelper.GetLength(array, ListHelper.GetRank(array) - 1);
        #endregion
    }
}
