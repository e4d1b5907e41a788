/*
 * Connects a TableModel to a Table control on the editing surface and builds the table's
 * configuration pane. Model changes reach the control through SetProperty, which copies
 * dictionaries so the view and model never share instances. Edits made in the control travel back
 * the other way: the VisualPropertyChanged event and an ItemsSource listener pass them to a lazily
 * created dispatcher manager. That manager calls SetModelPropertyFromView, which writes to the
 * model only when the value actually differs. CreateView must run before either path back to the
 * model exists, and OnRunFinished copies header, size and sort state from the runtime table into
 * the model. The class also serves as the data type gallery editor, switching between adapting to
 * the diagram type and a fixed element type inside one transaction.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Converters;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.FeatureToggles;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Represents the <see cref="TableModel"/> configuration pane and editing surface.
    /// </summary>
    public class TableViewModel : TabularControlViewModel, IClusterable, IDataTypeGalleryEditor
    {
        /// <summary>
        /// Watches the ItemsSource of the Table built by the latest CreateView call and reports
        /// grid data replacement as a "Value" change; each CreateView call overwrites it with a
        /// listener on the new Table.
        /// </summary>
        private DependencyPropertyListener _valueListener;
        /// <summary>
        /// Command used to set the Minimum property of the Table.
        /// </summary>
        public static readonly ISelectionCommand MinimumPropertyCommand =
            new TypedNumericPropertySymbolCommand(NumericControlModel.MinimumSymbol, MinMaxPropertySymbolDataModel.GetCreator())
            {
                LabelTitle = NumericHeaders.NumericMinimumLabel,
                UniqueId = "NI.NumericCommands:SetNumericMinimumCommand"
            };

        /// <summary>
        /// Command used to set the Maximum property of the Table.
        /// </summary>
        public static readonly ISelectionCommand MaximumPropertyCommand =
            new TypedNumericPropertySymbolCommand(NumericControlModel.MaximumSymbol, MinMaxPropertySymbolDataModel.GetCreator())
            {
                LabelTitle = NumericHeaders.NumericMaximumLabel,
                UniqueId = "NI.NumericCommands:SetNumericMaximumCommand"
            };

        /// <summary>
        /// Constructs a <see cref="TableViewModel"/>.
        /// </summary>
        public TableViewModel(TableModel model) : base(model)
        {
        }

        /// <summary>
        ///{@inheritdoc}
        /// </summary>
        public override object CreateView()
        {
            // A fresh Table is created on every call, and each call re-wires both view-to-model
            // paths for that instance.
            Table table = new Table();
            // Replacing the grid's ItemsSource is forwarded as a non-user "Value" change through
            // ValueListenerOnChanged.
            _valueListener = new DependencyPropertyListener(table, DataGrid.ItemsSourceProperty);
            _valueListener.Changed += ValueListenerOnChanged;

            // Header, width, height and sort edits made in the control come back here and are
            // dispatched as user-purpose model changes.
            table.VisualPropertyChanged += TableOnVisualPropertyChanged;
            TableContextMenuManager.SetAttachContextMenu(table, true);
            TableContextMenuManager.SetForceShowContextMenuOptions(table, true);
            // Headers can be edited in place only when the model is neither a typedef nor part of
            // one.
            table.IsHeaderEditable = !TableModel.IsOrPartOfTypedef();

            // Set the 'ScaleFactor' dependency property on Table to the 'WindowZoom' property on the view.
            table.SetBinding(VirtualizedGrid.ScaleFactorProperty, new Binding("WindowZoom") { Source = DocumentEditor });

            // The caller receives the table with its listeners, context menu settings and zoom
            // binding already set up.
            return table;
        }

        ///<inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            // Resource path of the neutral table foreground used by the base class.
            get { return new ResourceUri(typeof(TableViewModel), "Resources/FrontPanel/NeutralTable"); }
        }

        #region VisualPropertyChanged handler
        /// <summary>
        /// Forwards the changed property's name and new value under TransactionPurpose.User.
        /// Nothing is dispatched when there is no TableModel or TransactionManager, or while a
        /// rollback is running, so view updates caused by restoring model values are not recorded
        /// as new edits.
        /// </summary>
        private void TableOnVisualPropertyChanged(object sender, TablePropertyChangedEventArgs e)
        {
            TableModel tableModel = TableModel;
            if (tableModel?.TransactionManager != null && !tableModel.TransactionManager.IsInRollback)
            {
                DispatcherManager.DispatchSetModelProperty(e.Property.Name, e.NewValue, TransactionPurpose.User);
            }
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Compares two int-keyed dictionaries by content, treating null as empty. Example: null
        /// and an empty dictionary are equal; {1:"a"} and null differ because the counts are 1 and
        /// 0; {2:"b",1:"a"} and {1:"a",2:"b"} are equal.
        /// </summary>
        private static bool DictionaryEquals<T>(IDictionary<int, T> left, IDictionary<int, T> right)
        {
            // Swapping null for an empty dictionary lets a cleared model value match an empty view
            // value without triggering a write.
            if (left == null)
            {
                left = new Dictionary<int, T>();
            }

            if (right == null)
            {
                right = new Dictionary<int, T>();
            }

            // Different counts can never be equal, so this returns early and avoids sorting both
            // sides.
            if (left.Count != right.Count)
            {
                return false;
            }

            // Both sides are sorted by key so insertion order does not matter; SequenceEqual then
            // compares each key-value pair using default equality for the key and the value.
            return left.OrderBy(kvp => kvp.Key).SequenceEqual(right.OrderBy(kvp => kvp.Key));
        }

        /// <summary>
        /// Same guard as the visual property handler, but the data change is dispatched as
        /// TransactionPurpose.NonUser under the fixed property name "Value".
        /// </summary>
        private void ValueListenerOnChanged(object sender, DependencyPropertyListenerChangedEventArgs
            e)
        {
            TableModel tableModel = TableModel;
            if (tableModel?.TransactionManager != null && !tableModel.TransactionManager.IsInRollback)
            {
                DispatcherManager.DispatchSetModelProperty("Value", e.NewValue, TransactionPurpose.NonUser);
            }
        }
        #endregion
        /// <summary>
        /// Null whenever Model is not a TableModel; some callers here check for that with ?. and
        /// others dereference it directly.
        /// </summary>
        private TableModel TableModel
        {
            get { return Model as TableModel; }
        }

        #region TabularControlViewModel overrides
        /// <summary>
        /// {@inheritdoc}
        /// </summary>
        protected override void SetAlternatingRowBackgrounds(bool shouldAlternateRowBackground)
        {
            // True clears the local value so the inherited or styled alternating background
            // applies again; false sets the brushes to null so rows are not alternated.
            Table view = ProxiedElement as Table;
            if (shouldAlternateRowBackground)
            {
                view.ClearValue(DataGrid.AlternatingRowBackgroundsProperty);
            }
            else
            {
                view.AlternatingRowBackgrounds = null;
            }
        }

        /// <summary>
        /// {@inheritdoc}
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Model-to-view sync; nothing happens when the proxied element is not a Table.
            Table view = ProxiedElement as Table;
            if (view != null)
            {
                switch (identifier.Name)
                {
                    // IsReadOnly is consumed here and deliberately not passed to the base
                    // implementation.
                    case "IsReadOnly":
                        break;

                    case "ColumnHeaders":
                        // A copy is assigned so later mutation of the view's dictionary cannot
                        // change the model's instance; a null model value clears the view value.
                        view.ColumnHeaders
                            = ((Dictionary<int, string>)value)?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        break;

                    case "ColumnWidths":
                        view.ColumnWidths = ((Dictionary<int, DataGridLength>)value)?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        break;

                    case "RowHeaders":
                        view.RowHeaders
                            = ((Dictionary<int, string>)value)?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        break;

                    case "RowHeights":
                        view.RowHeights = ((Dictionary<int, CellLength>)value)?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        break;

                    // Either sorting property resyncs both, and both are read from TableModel
                    // rather than from value, so the view always matches the model's current pair.
                    case "CanUserSortColumns":
                    case "SortedColumns":
                        // CanUserSortColumns is set through the DataGrid base type.
                        DataGrid dataGridView = (DataGrid)view;
                        dataGridView.CanUserSortColumns = TableModel.CanUserSortColumns;
                        view.SortedColumns
                            = TableModel.SortedColumns?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        break;

                    case "Value":
                        // Value is read from the model, not from value, and is expected to be an
                        // Array or null.
                        Array list = ((Array)TableModel.Value);
                        // When Value is null, itemType is null, so the converter below still runs
                        // and receives a null list.
                        Type itemType = list != null ? ListHelper.GetElementType(list) : null;
                        Type valueType = PFTypes.ValriTorToRuntimeType(TableModel.ElementType);
                        // The items source is replaced only when the array's element type matches
                        // the runtime type of ElementType, or is unknown; otherwise the previous
                        // grid data stays in place.
                        if (itemType == null || itemType == valueType)
                        {
                            // The converter turns the array into the IList shape the grid binds
                            // to, using valueType as the target type.
                            var converter = new DataViewerItemsSourceConverter();
                            ((DataGrid)view).ItemsSource = (IList)converter.Convert(list, null, valueType, null);
                        }
                        break;

                    case "ElementType":
                        // A new element type needs a new cell template, because the cell template
                        // is built from the model's element type.
                        view.CellTemplate = TableModel.GetCellTemplate();
                        break;

                    default:
                        // Every property not handled above is delegated unchanged to
                        // TabularControlViewModel.
                        base.SetProperty(identifier, value);
                        break;
                }
            }
        }

        #endregion
        /// <inheritdoc/>
        public override void AddComponent(IUIViewModel componentViewModel)
        {
            // The base class registers the component first; this override only adds table-element
            // handling afterward.
            base.AddComponent(componentViewModel);

            Table tableView = ProxiedElement as Table;
            Element componentModel = (componentViewModel as IViewModel)?.Model as Element;

            // When the added component is the table's element, the cell template is rebuilt and
            // this view model starts observing that element, so its later changes reach the
            // TableElement branch of ModelPropertyChanged.
            if (tableView != null && componentModel == TableModel.TableElement)
            {
                tableView.CellTemplate = ((TableModel)Model).GetCellTemplate();
                NotificationManager.AddObserver(componentModel, this);
            }
        }

        ///<inheritdoc/>
        public override void RemoveComponent(IUIViewModel componentViewModel)
        {
            base.RemoveComponent(componentViewModel);

            Element componentModel = (componentViewModel as IViewModel)?.Model as Element;
            // The observer is removed for whatever component model is passed, whether or not it
            // was the table element added earlier.
            NotificationManager.RemoveObserver(componentModel, this);
        }

        /// <summary>
        /// {@inheritdoc}
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // Pane groups are added in order: representation type picker, numeric format, layout,
            // and behavior.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                {
                    TypePickerHelpers.AddTypePicker(context, TableCommands.TableDataTypeCommand.SetParameter(TableCommands.TableTypeCommandParameter));
                }

                // The format group appears only when numeric tables are enabled and the element
                // type is numeric; ModelPropertyChanged refreshes this content when ElementType
                // changes, so the group tracks the current type.
                if (ControlsDesignFeatureToggles.AreNumericTablesEnabled && TableModel.ElementType.IsNumeric())
                {
                    using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                    {
                        TableCommands.AddDisplayFormatContent(context);
                        TableCommands.AddDisplayDigitsContent(context);
                    }
                }

                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    // Row header visibility is offered as a configuration pane check box.
                    context.Add(TabularControlCommands.ShowRowHeadersCommand, CheckBoxFactory.ForConfigurationPane);
                }

                // Row and column headers are not editable on a Type Definition
                if (!(ShellCommands.GetEditSite(context).EditControl.ViewModel.Info is NationalInstruments.PanelCommon.Design.ControlDefinitionDocumentEditControlInfo))
                {
                    // This group, and the Minimum and Maximum editors inside it, are omitted when
                    // the edit site belongs to a control definition document.
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        context.Add(TableCommands.IsHeaderEditableCommand, CheckBoxFactory.ForConfigurationPane);

                        // The same toggle and numeric check used for the format group; the text
                        // boxes are created for the current ElementType.
                        if (ControlsDesignFeatureToggles.AreNumericTablesEnabled && TableModel.ElementType.IsNumeric())
                        {
                            TableCommands.AddTableElementCommand(context, MinimumPropertyCommand, new NumericTextBoxFactory(TableModel.ElementType));
                            TableCommands.AddTableElementCommand(context, MaximumPropertyCommand, new NumericTextBoxFactory(TableModel.ElementType));
                        }
                    }
                }
            }
        }
        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            // Only a Table runtime visual is handled; for anything else the method returns without
            // calling the base implementation.
            var table = runtimeVisual.AsFrameworkElement as Table;
            if (table == null)
            {
                return;
            }
            var tableModel = TableModel;
            // Headers and sort state are copied into new dictionaries, but column widths and row
            // heights are assigned as the same instances the runtime table holds.
            tableModel.ColumnHeaders = table.ColumnHeaders?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            tableModel.RowHeaders = table.RowHeaders?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            tableModel.ColumnWidths = table.ColumnWidths;
            tableModel.RowHeights = table.RowHeights;
            tableModel.SortedColumns = table.SortedColumns?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
            // The base implementation runs only after the table state has been copied into the
            // model.
            base.OnRunFinished(runtimeVisual);
        }

        #region ViewModel DispatcherManager
        /// <summary>
        /// Created on first use and then reused, so both view-to-model handlers share one manager
        /// that delivers every update to SetModelPropertyFromView.
        /// </summary>
        private ViewModelTransactionDispatcherManager DispatcherManager
        {
            get
            {
                if (_dispatcherManager == null)
                {
                    _dispatcherManager = new ViewModelTransactionDispatcherManager(this, SetModelPropertyFromView);
                }
                return _dispatcherManager;
            }
        }
        private ViewModelTransactionDispatcherManager _dispatcherManager;

        /// <summary>
        /// Called back by the dispatcher manager to apply a view change to the model. Nothing
        /// happens without a model or transaction manager, and each case compares before assigning
        /// so unchanged values produce no model write.
        /// </summary>
        private void SetModelPropertyFromView(string propertyName, object value)
        {
            TableModel tableModel = TableModel;
            if (tableModel?.TransactionManager != null)
            {
                switch (propertyName)
                {
                    case "ColumnHeaders":
                        // A value of another type becomes null here and is then treated as an
                        // empty dictionary by DictionaryEquals.
                        Dictionary<int, string> dictionary = value as Dictionary<int, string>;
                        if (!DictionaryEquals(tableModel.ColumnHeaders, dictionary))
                        {
                            tableModel.ColumnHeaders = dictionary?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        }
                        break;

                    case "RowHeaders":
                        dictionary = value as Dictionary<int, string>;
                        if (!DictionaryEquals(tableModel.RowHeaders, dictionary))
                        {
                            tableModel.RowHeaders = dictionary?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        }
                        break;

                    case "ColumnWidths":
                        Dictionary<int, DataGridLength> columnWidths = value as Dictionary<int, DataGridLength>;
                        // Argument order is swapped compared with the other cases, which has no
                        // effect because DictionaryEquals is symmetric.
                        if (!DictionaryEquals(columnWidths, tableModel.ColumnWidths))
                        {
                            tableModel.ColumnWidths = columnWidths?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        }
                        break;

                    case "RowHeights":
                        Dictionary<int, CellLength> rowHeights = value as Dictionary<int, CellLength>;
                        if (!DictionaryEquals(tableModel.RowHeights, rowHeights))
                        {
                            tableModel.RowHeights = rowHeights?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        }
                        break;

                    case "RowHeaderWidth":
                        // The value must be a boxed double; the direct cast throws for any other
                        // type, including null.
                        double newRowHeaderWidth = (double)value;
                        if (newRowHeaderWidth != tableModel.RowHeaderWidth)
                        {
                            tableModel.RowHeaderWidth = newRowHeaderWidth;
                        }
                        break;

                    case "SortedColumns":
                        Dictionary<int, ListSortDirection> sortedColumns = value as Dictionary<int, ListSortDirection>;
                        if (!DictionaryEquals(tableModel.SortedColumns, sortedColumns))
                        {
                            tableModel.SortedColumns = sortedColumns?.ToDictionary(kvp => kvp.Key, kvp => kvp.Value);
                        }
                        break;

                    case "Value":
                        // ConvertBack turns the grid's items source back into the Array form the
                        // model stores.
                        Array valueAsArray = (Array)new DataViewerItemsSourceConverter().ConvertBack(value, null, null, null);
                        // Null and zero-length arrays are treated alike on both sides.
                        bool ePropertyIsEmpty = tableModel.Value == null || ((Array)tableModel.Value).Length == 0;
                        bool dispatchIsEmpty = valueAsArray == null || valueAsArray.Length == 0;
                        // A write is skipped when the converted array is the same instance the
                        // model already holds, or when both sides are empty. Example: model null
                        // and view empty gives no write; model [1,2] and view empty writes the
                        // empty array.
                        if (!ReferenceEquals(valueAsArray, tableModel.Value) && (!ePropertyIsEmpty || !dispatchIsEmpty))
                        {
                            tableModel.Value = valueAsArray;
                        }
                        break;
                }
            }
        }
        #endregion
        #region QueryService / Model notifications
        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // The base services come first, and this method only appends to that result.
            var result = base.QueryService<T>();
            var tableModel = TableModel;

            // This object is offered as the gallery editor only when the base class supplies none.
            if ((typeof(T) == typeof(IDataTypeGalleryEditor)) && (!result.Any()))
            {
                result = result.AppendedWith(new QueryResult<T>(this as T));
            }

            // When the table element is numeric, it answers INumericModel queries, so numeric
            // commands operate on the element rather than on the table.
            if ((typeof(T) == typeof(INumericModel) && tableModel.TableElement is INumericModel))
            {
                result = result.AppendedWith(new QueryResult<T>(tableModel.TableElement as T));
            }

            return result;
        }

        ///<inheritdoc/>
        public override void ModelPropertyChanged(Element modelElement, string propertyName,
            TransactionItem transactionItem)
        {
            // The base class handles the notification first.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (modelElement == TableModel)
            {
                // The format, Minimum and Maximum pane content depends on whether ElementType is
                // numeric, so the command content is rebuilt.
                if (propertyName == "ElementType")
                {
                    EditSite.RefreshCommandContent();
                }
            }
            else if (modelElement == TableModel.TableElement)
            {
                (ProxiedElement as Table).CellTemplate = TableModel.GetCellTemplate();
            }
        }
        #endregion
        #region IClusterable Members
        /// <inheritdoc/>
        public bool IsClusterable { get { return false; } }
        #endregion

        #region IDataTypeGalleryEditor implementation
        /// <summary>
        /// Reads the adapt-to-diagram-type flag stored for the table's Value symbol; SetDataType
        /// writes it through SetAdaptToDiagramTypeOnRoot.
        /// </summary>
        private bool IsAdaptToDiagramType => TableModel.ToBindable().GetAdaptToDiagramType(TableModel.ValueSymbol);

        /// <summary>
        /// The gallery's current type is always the table's element type.
        /// </summary>
        ValriTor IDataTypeGalleryEditor.SelectedDataType => TableModel.ElementType;

        // The node is compatible if its directionality is not input. Input nodes that do not have a default binding are compatible because they
        // are going to be removed and replaced with constants.
        // If the node is not compatible, the data type gallery will only display the Constant option
        PropertyTypeCompatibility IDataTypeGalleryEditor.IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            // Only the auto option can be reported compatible, and any other option yields None.
            // The auto option is BuilderSpecific when directionality is Output or when no default
            // property binding exists.
            if (dataTypeOption is AutoDataTypeOption)
            {
                if (TableModel.Directionality == Directionality.Output || !TableModel.ToBindable().HasDefaultPropertyBinding())
                {
                    return PropertyTypeCompatibility.BuilderSpecific;
                }
            }
            return PropertyTypeCompatibility.None;
        }

        /// <summary>
        /// Assigned by the gallery; SelectedDataOption enumerates it without a null check, so it
        /// must be set before that getter is read.
        /// </summary>
        IEnumerable<DataTypeOption> IDataTypeGalleryEditor.RegisteredOptions { get; set; }

        DataTypeOption IDataTypeGalleryEditor.SelectedDataOption
        {
            get
            {
                var galleryEditor = (IDataTypeGalleryEditor)this;
                // Only the first auto option in the registered list is considered.
                var autoOption = galleryEditor.RegisteredOptions.OfType<AutoDataTypeOption>().FirstOrDefault();

                // The auto option is selected only while the table adapts to the diagram type and
                // that option is reported as compatible. Otherwise the first non-auto option
                // that matches the element type is used, or null if none does.
                if (IsAdaptToDiagramType)
                {
                    if (autoOption != null && galleryEditor.IsCompatibleOption(autoOption) != PropertyTypeCompatibility.None)
                    {
                        return autoOption;
                    }
                }
                // The auto option is excluded by reference. Example: for options [Auto, Double,
                // String], element type double and no adaptation, this returns Double.
                return galleryEditor.RegisteredOptions.FirstOrDefault(option => option != autoOption && option.IsCompatibleType(galleryEditor.SelectedDataType));
            }
        }

        void IDataTypeGalleryEditor.SetDataType(DataTypeOption dataTypeOption)
        {
            // The adapt flag and any element type change are made inside one user transaction
            // named "Set ElementType" and committed together.
            using (var transaction = TransactionManager.BeginTransaction("Set ElementType", TransactionPurpose.User))
            {
                var isAutoOption = dataTypeOption is AutoDataTypeOption;
                // Choosing any concrete type sets the flag to false, which turns adaptation off.
                TableModel.ToBindable().SetAdaptToDiagramTypeOnRoot(isAutoOption);

                // For Auto options, only store the AdaptToType flag to match the LabVIEW behavior
                if (!isAutoOption)
                {
                    // This ElementType change reaches ModelPropertyChanged, which rebuilds the
                    // configuration pane.
                    TableModel.ElementType = dataTypeOption.DataType;
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// No terminal is configured by this editor, and the gallery acts on this view model
        /// itself.
        /// </summary>
        Terminal IDataTypeGalleryEditor.TerminalToConfigure => null;
        IViewModel IDataTypeGalleryEditor.ViewModel => this;
        #endregion
    }
}
