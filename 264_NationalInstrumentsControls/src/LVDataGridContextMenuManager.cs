using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using NationalInstruments.Controls.LabVIEW.Resources;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Restricted;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// The LVDataGridContextMenuManager class
    /// </summary>
    public static class LVDataGridContextMenuManager
    {
        #region Commands
        /// <summary>
        /// Both row commands use the same weight, so their relative order comes from the order they
        /// are added to the menu.
        /// </summary>
        internal static readonly ICommandEx DeleteDataGridRow = new RelayCommandEx(HandleDeleteDataGridRow,
            CanExecuteDeleteDataGridRow)
        {
            LabelTitle = LocalizedStrings.TableCommands_DeleteRow,
            UniqueId = "NI.DataGridCommands:DeleteRow",
            Weight = 0.73,
        };
        internal static readonly ICommandEx InsertDataGridRow = new RelayCommandEx(HandleInsertDataGridRow,
            CanExecuteInsertDataGridRow)
        {
            LabelTitle = LocalizedStrings.TableCommands_InsertRowBefore,
            UniqueId = "NI.DataGridCommands:InsertRow",
            Weight = 0.73,
        };
        #endregion

        #region Attached Properties
        /// <summary>
        /// Represents the attached property which enables the data grid context menu on a uielement.
        /// </summary>
        public static readonly DependencyProperty AttachContextMenuProperty =
            DependencyProperty.RegisterAttached("AttachContextMenu", typeof(bool), typeof(LVDataGridContextMenuManager), new PropertyMetadata(false, AttachContextMenuChanged));

        /// <summary>
        /// Represents the attached property which decides whether the context menu can be shown on a uielement.
        /// </summary>
        public static readonly DependencyProperty CanShowContextMenuProperty =
            DependencyProperty.RegisterAttached("CanShowContextMenu", typeof(Func<bool>), typeof(LVDataGridContextMenuManager), new PropertyMetadata(null));

        /// <summary>
        /// Represents the attached label property which can be attached to a uielement.
        /// </summary>
        public static readonly DependencyProperty LabelProperty =
            DependencyProperty.RegisterAttached("Label", typeof(UIElement), typeof(LVDataGridContextMenuManager), new PropertyMetadata(null));

        /// <summary>
        /// Gets the value of the <see cref="AttachContextMenuProperty"></see>
        /// </summary>
        /// <param name="element">The element on which to get property value</param>
        /// <returns>value of the attached property <see cref="AttachContextMenuProperty"/> </returns>
        public static bool GetAttachContextMenu(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (bool)element.GetValue(AttachContextMenuProperty);
        }

        /// <summary>
        /// Sets the <see cref="AttachContextMenuProperty"/> with the value
        /// </summary>
        /// <param name="element">the element on which to set the property</param>
        /// <param name="value">the value of the attached property (<see cref="AttachContextMenuProperty"/>)</param>
        public static void SetAttachContextMenu(UIElement element, bool value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(AttachContextMenuProperty, value);
        }

        /// <summary>
        /// Gets the value of the attached property <see cref="CanShowContextMenuProperty"/>
        /// </summary>
        /// <param name="element">the element on which to get the value</param>
        /// <returns>the value of the <see cref="CanShowContextMenuProperty"/></returns>
        public static Func<bool> GetCanShowContextMenu(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (Func<bool>) element.GetValue(CanShowContextMenuProperty);
        }

        /// <summary>
        /// Sets the attached property <see cref="CanShowContextMenuProperty"/> with the value
        /// </summary>
        /// <param name="element">the element on which to get the value</param>
        /// <param name="value">the value of the <see cref="CanShowContextMenuProperty"/></param>
        public static void SetCanShowContextMenu(UIElement element, Func<bool> value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(CanShowContextMenuProperty, value);
        }

        /// <summary>
        /// Gets the label value of the <see cref="LabelProperty"/>
        /// </summary>
        /// <param name="element"> the element on which to get the label</param>
        /// <returns>the value of the attached property <see cref="LabelProperty"/></returns>
        public static UIElement GetLabel(UIElement element)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            return (UIElement) element.GetValue(LabelProperty);
        }

        /// <summary>
        /// Sets the label for the attached property <see cref="LabelProperty"/>
        /// </summary>
        /// <param name="element">the element on which the label needs to be set</param>
        /// <param name="value">the value of <see cref="LabelProperty"/></param>
        public static void SetLabel(UIElement element, UIElement value)
        {
            DalneLix.NotNull(DalneLix.GuardParam(element, "element"));
            element.SetValue(LabelProperty, value);
        }
        #endregion
        /// <summary>
        /// Called when the attached property <see cref="AttachContextMenuProperty"/> is changed
        /// </summary>
        /// <param name="d">the dependency object</param>
        /// <param name="e">the change arguments</param>
        private static void AttachContextMenuChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var dataGrid = d as LVDataGrid;
            if (dataGrid == null)
                return;
            // Only LVDataGrid instances get the handler. It is removed on every change and added
            // back only while the value is true.
            ContextMenuSupport.RemoveCreateContextMenuHandler(dataGrid, HandleCreateContextMenu);
            if ((bool)e.NewValue)
                ContextMenuSupport.AddCreateContextMenuHandler(dataGrid, HandleCreateContextMenu);
        }

        #region CreateContextMenuSupport
        private static void HandleCreateContextMenu(object sender, RoutedEventArgs e)
        {
            // Filter out the events that are not context menu creation events.
            var args = e as CreateContextMenuRoutedEventArgs;
            if (args == null)
                return;

            // Filter out senders that are not data grids.
            var dataGrid = sender as LVDataGrid;
            if (dataGrid == null)
                return;

            var doesControlSupportsContextMenu = GetCanShowContextMenu(dataGrid);
            // A null delegate means the caller set no restriction, so the menu is shown; only a
            // delegate returning false suppresses every item, including image capture.
            if (doesControlSupportsContextMenu != null && !doesControlSupportsContextMenu())
            {
                return;
            }

            // The capture items sit between two separators tied to the capture menu command, so
            // they appear as their own group whether or not the row commands follow.
            args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(ContextMenuCommands.CaptureImageMenuCommand, false)));
            args.Add(new LVDataGridCopyImageToClipboardCommand(dataGrid));
            args.Add(new LVDataGridSaveImageToFileCommand(dataGrid));
            args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(ContextMenuCommands.CaptureImageMenuCommand)));

            // Only intrested in writable data grid for now.
            if (dataGrid.IsReadOnly)
                return;

            // Find out which element the click is over.
            var cursorLocation = args.Position.GetPosition(dataGrid);
            // The row is resolved from the right-click position once, when the menu is built, so
            // insert and delete act on the row under the cursor rather than the current selection.
            var index = dataGrid.GetTableIndex(cursorLocation);

            // Create arguments for this particular data grid and index.
            var parameter = new DataGridIndexParameter(dataGrid, index);

            // Both commands share one parameter, so insert and delete target the same clicked row.
            args.Add(new ShellCommandInstance(InsertDataGridRow, parameter));
            args.Add(new ShellCommandInstance(DeleteDataGridRow, parameter));
            args.Add(new ShellCommandInstance(CommandHelpers.CreateAdjacentSeparator(DeleteDataGridRow, false)));
        }
        #endregion

        #region Static Methods

        /// <summary>
        /// Captures the <see cref="LVDataGrid"/> and export it in desired image type
        /// </summary>
        /// <param name="dataGrid">The data grid to be exported as bitmap</param>
        /// <param name="option"> gets the option to save the capture</param>
        private static void ExportDataGridAsBitmap(DataGrid dataGrid, ExportVisualToImageOption option)
        {
            // A null grid makes the export a no-op. The label may be null, in which case it is
            // still passed in the array of visuals to capture.
            if (dataGrid == null)
                return;
            // Get control label.
            var labelElement = GetLabel(dataGrid);

            // Save and hide scrollbars.
            var savedHScrollBarVisibility = dataGrid.HorizontalScrollBarVisibility;
            var savedVScrollBarVisibility = dataGrid.VerticalScrollBarVisibility;

            // The saved scrollbar visibilities are restored in the finally block, so the grid gets
            // its scrollbars back even when capture fails with an exception that is not caught
            // here.
            try
            {
                dataGrid.HorizontalScrollBarVisibility = ScrollBarVisibility.Hidden;
                dataGrid.VerticalScrollBarVisibility = ScrollBarVisibility.Hidden;

                // Workaround for long-standing WPF bug that results in clipped content when hiding scrollbars.
                // Basically, render the window at least once to clear off the ScrollViewer.ScrollInfo related layout tags
                dataGrid.Dispatcher.Invoke(DispatcherPriority.Background, new Action(() => { }));

                // Capture and save the image.
                ExportVisualToImageHelpers.CaptureVisualsWithCurrentDpi(new UIElement[] { dataGrid, labelElement }, option);
            }
            catch (UserVisibleException e)
            {
                // Only UserVisibleException is reported to the user, with the copy or save message
                // format picked by the export option; other exceptions still propagate after the
                // finally block restores the scrollbars.
                NIMessageBox.Show(PlatformVisual.CastToVisual(dataGrid).Window, string.Format(System.Globalization.CultureInfo.CurrentCulture, option == ExportVisualToImageOption.Clipboard
                    ? LocalizedStrings.CaptureImage_CopyErrorMessageFormat
                    : LocalizedStrings.CaptureImage_SaveErrorMessageFormat, e.UserVisibleMessage));
            }
            finally
            {
                // Revert the scrollbar state
                dataGrid.HorizontalScrollBarVisibility = savedHScrollBarVisibility;
                dataGrid.VerticalScrollBarVisibility = savedVScrollBarVisibility;
            }
        }

        private static bool CanExecuteDeleteDataGridRow(ICommandParameter parameter)
        {
            var arg = parameter.QueryService<DataGridIndexParameter>().FirstOrDefault();
            if (arg == null)
                return false;
            var index = arg.TargetViewportIndex.RowIndex;
            // ItemsSource?.Count gives a null int when there is no items source, and comparing
            // with null is false, so delete is disabled for a grid without data. Example: with 5
            // items, rows 0 to 4 can be deleted and row 5 cannot.
            return index >= 0 && index < arg.TargetDataGrid.ItemsSource?.Count;
        }

        private static void HandleDeleteDataGridRow(ICommandParameter parameter)
        {
            // First is used where the can-execute check used FirstOrDefault, so this handler
            // relies on being run only after that check found a DataGridIndexParameter.
            var arg = parameter.QueryService<DataGridIndexParameter>().First();
            var index = arg.TargetViewportIndex.RowIndex;
            arg.TargetDataGrid.DeleteRow(index);
        }

        private static bool CanExecuteInsertDataGridRow(ICommandParameter parameter)
        {
            var arg = parameter.QueryService<DataGridIndexParameter>().FirstOrDefault();
            if (arg == null)
                return false;
            var index = arg.TargetViewportIndex.RowIndex;
            // Insert only requires a non-negative row, so it is allowed one past the last item and
            // on a grid without an items source, unlike delete.
            return index >= 0;
        }
        private static void HandleInsertDataGridRow(ICommandParameter parameter)
        {
            // First is used where the can-execute check used FirstOrDefault, so this handler
            // relies on being run only after that check found a DataGridIndexParameter.
            var arg = parameter.QueryService<DataGridIndexParameter>().First();
            var index = arg.TargetViewportIndex.RowIndex;
            arg.TargetDataGrid.InsertRow(index);
        }

        /// <summary>
        /// Menu command that captures the grid and its attached label as an image file, shown under
        /// the capture image submenu.
        /// </summary>
        private class LVDataGridSaveImageToFileCommand : RelayCommandEx
        {
            public LVDataGridSaveImageToFileCommand(LVDataGrid dataGrid)
                 : base(SaveImageToFile(dataGrid))
            {
                LabelTitle = LocalizedStrings.CaptureImage_SaveImageToFileName;
                PopupMenuParent = ContextMenuCommands.CaptureImageMenuCommand;
            }

            private static ExecuteHandler SaveImageToFile(LVDataGrid dataGrid)
            {
                return (a) => ExportDataGridAsBitmap(dataGrid, ExportVisualToImageOption.Disk);
            }
        }

        /// <summary>
        /// Menu command that copies the grid and its attached label to the clipboard as an image,
        /// shown under the capture image submenu.
        /// </summary>
        private class LVDataGridCopyImageToClipboardCommand : RelayCommandEx
        {
            public LVDataGridCopyImageToClipboardCommand(LVDataGrid dataGrid)
                : base(CopyImageToClipboard(dataGrid))
            {
                LabelTitle = LocalizedStrings.CaptureImage_CopyImageToClipboardName;
                PopupMenuParent = ContextMenuCommands.CaptureImageMenuCommand;
            }

            private static ExecuteHandler CopyImageToClipboard(LVDataGrid dataGrid)
            {
                return (a) => ExportDataGridAsBitmap(dataGrid, ExportVisualToImageOption.Clipboard);
            }
        }

        /// <summary>
        /// Carries the target grid and the table index found under the cursor from menu creation to
        /// the row command handlers.
        /// </summary>
        private class DataGridIndexParameter
        {
            public LVDataGrid TargetDataGrid { get; }

            public TableIndex TargetViewportIndex { get; }

            public DataGridIndexParameter(LVDataGrid dataGrid, TableIndex tableIndex)
            {
                TargetDataGrid = dataGrid;
                TargetViewportIndex = tableIndex;
            }
        }
        #endregion
    }
}
