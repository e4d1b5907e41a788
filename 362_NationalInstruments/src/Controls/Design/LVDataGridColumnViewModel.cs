/*
 * Connects a grid column's source model to the LVDataGridColumn it shows on screen. Model property
 * changes come in through SetProperty and are applied to the view, while view-side changes to
 * width and sort direction are caught by listeners created in CreateView and written back to the
 * model inside transactions. A width drag runs as an interactive transaction owned by this object:
 * the first explicit change opens it, each later change reverts the previous nested commit and
 * records the current width, and CompleteTransaction closes it. The cell template is rebuilt from
 * the model when the column element, value type, read-only state or content font changes, and
 * CreateCommandContent builds the configuration pane according to the kind of column element.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives.Tables;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted.Controls.Design;
using NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer;
using NationalInstruments.Restricted.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using DataGridColumn = NationalInstruments.Controls.Primitives.Tables.DataGridColumn;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// The view model class for LabVIEW DataGridColumn.
    /// </summary>
    public class LVDataGridColumnViewModel : UIComponentViewModel, IInteractiveTransactionOwner, IColumnElementTemplateSchedulerTarget
    {
        /// <summary>
        /// Bound to the view column in CreateView; raises OnColumnWidthChanged on every change of
        /// the view's Width, including changes that SetProperty pushes from the model.
        /// </summary>
        private Controls.Internal.DependencyPropertyListener _widthListener;
        /// <summary>
        /// Bound to the view column in CreateView; raises OnSortDirectionChanged on every change of
        /// the view's SortDirection, whether it comes from the user or from SetProperty.
        /// </summary>
        private Controls.Internal.DependencyPropertyListener _sortDirectionListener;
        /// <summary>
        /// Most recently committed nested transaction of the current width drag; it is reverted
        /// before the next one so the drag ends up as a single width change, and
        /// CompleteTransaction clears it.
        /// </summary>
        private ICompletedTransaction _resizeTransaction;
        /// <summary>
        /// True from the start of an explicit-width drag until CompleteTransaction; while set,
        /// SetProperty ignores Width arriving from the model so the view keeps the width being
        /// dragged.
        /// </summary>
        private bool _resizing;
        /// <summary>
        /// Width the column had just before the current drag began, recorded when the interactive
        /// transaction is opened.
        /// </summary>
        private DataGridLength _initialColumnLength;

        /// <summary>
        /// Scheduler that receives this view model as its target and reads the explicit
        /// IColumnElementTemplateSchedulerTarget members below.
        /// </summary>
        private LVDataGridColumnElementTemplateScheduler ElementTemplateService { get; set; }

        /// <summary>
        /// Creates a view model for the given column model.
        /// </summary>
        public LVDataGridColumnViewModel(Element model) : base(model)
        {
            // The scheduler is created before anything else so it exists for the whole life of the
            // view model.
            ElementTemplateService = new LVDataGridColumnElementTemplateScheduler(this);

            UIModel columnElement = null;
            // Only this column source model type carries a column element; for any other model,
            // columnElement stays null and no observer is registered.
            if (model is NationalInstruments.Controls.SourceModel.LVDataGridColumnModel dataGridColumn)
            {
                columnElement = dataGridColumn.ColumnElement;
            }
            
            if (columnElement != null)
            {
                // Registers this view model for notifications from the element shown in the
                // column's cells; a column with no element registers nothing.
                NotificationManager.AddObserver(columnElement, this);
            }
        }

        /// <inheritdoc />
        protected override void SetProperty(NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
        {
            // Everything below, including the call to the base, runs only once CreateView's column
            // is the proxied element; before that every property change is dropped.
            if (ProxiedElement is LVDataGridColumn column)
            {
                switch (identifier.Name)
                {
                    case "ColumnElement":
                        // When the new element has a default bindable property, that property's
                        // type becomes the column's default value type; the template is rebuilt
                        // whether or not a type was found, and also when the value is not a
                        // UIModel.
                        if (value is UIModel columnElement)
                        {
                            var defaultBindableProperty = columnElement.ToBindable().DefaultBindableProperty;
                            if (defaultBindableProperty is object)
                            {
                                var valueType = ((Element) columnElement).GetPropertyType(defaultBindableProperty);
                                column.SetDefaultValueType(valueType);
                            }
                        }
                        RegenerateDataTemplate();
                        break;
                    case "Width":
                        // During a drag the view already shows the dragged width, so the model's
                        // echo of it is not applied again.
                        if (!_resizing)
                        {
                            column.Width = (DataGridLength) value;
                        }
                        break;
                    case "Header":
                        // The view stores the header as text, so any header value is turned into
                        // its string form.
                        column.Header = value.ToString();
                        break;
                    case "Index":
                        // Unboxing cast, so the value must be a boxed int.
                        column.ItemValueIndex = (int) value;
                        break;
                    // Neither value is stored on the view directly; both change how cells are
                    // built, so the whole template is rebuilt from the model.
                    case "ValueType":
                    case "IsReadOnly":
                        RegenerateDataTemplate();
                        break;
                    case "SortDirection":
                        // Null means the column is not sorted; when the model already holds this
                        // value, the sort listener's handler finds view and model equal and opens
                        // no transaction.
                        column.SortDirection = (ListSortDirection?) value;
                        break;
                    default:
                        // Properties not handled above are left to the base view model.
                        base.SetProperty(identifier, value);
                        break;
                }
            }
        }

        /// <summary>
        /// Regenerates the content of the DataGridTemplateColumn based on the model.
        /// </summary>
        public void RegenerateDataTemplate()
        {
            if (ProxiedElement is LVDataGridColumn column)
            {
                // The model builds the template and the view only receives the result; a proxied
                // element of another type is left unchanged.
                column.CellTemplate = ColumnModel.RegenerateDataTemplate();
            }
        }

        #region IColumnElementTemplateSchedulerTarget Implementation

        /// <summary>
        /// Gets or sets the column element model, which will be enclosed by LVDataGridColumnModel in the final design.
        /// </summary>
        public VisualModel ColumnElementModel
        {
            // Both accessors forward to the column model, so this property has no storage of its
            // own, and only this class can set it.
            get => ColumnModel.ColumnElement;
            private set => ColumnModel.ColumnElement = value;
        }
        /// <summary>
        /// Explicit implementation that hands the scheduler the same element as a plain Element.
        /// </summary>
        Element IColumnElementTemplateSchedulerTarget.ColumnElementModel => ColumnElementModel;

        /// <summary>
        /// <see cref="IColumnElementTemplateSchedulerTarget"/>
        /// </summary>
        Element IColumnElementTemplateSchedulerTarget.Model => Element;

        /// <summary>
        /// Empty when the column has no element; otherwise the name of the element's default
        /// bindable property, which the scheduler uses as the element's value property.
        /// </summary>
        string IColumnElementTemplateSchedulerTarget.ColumnElementValuePropertyName => ColumnElementModel is null ? string.Empty : ((UIModel)ColumnElementModel).ToBindable().DefaultBindableProperty.Name;

        #endregion

        /// <summary>
        /// Gets the column model of the view associated with the view model.
        /// </summary>
        private NationalInstruments.Controls.SourceModel.LVDataGridColumnModel ColumnModel => Model as NationalInstruments.Controls.SourceModel.LVDataGridColumnModel;

        /// <summary>
        /// <see cref="NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer.UIComponentViewModel.CreateView"/>
        /// </summary>
        public override object CreateView()
        {
            // Each call builds a fresh view column and rebinds both listener fields to it, so only
            // the latest view reports changes back here.
            var dataGridColumn = new LVDataGridColumn();
            _widthListener = new Controls.Internal.DependencyPropertyListener(dataGridColumn, DataGridColumn.WidthProperty);
            _widthListener.Changed += OnColumnWidthChanged;
            _sortDirectionListener = new Controls.Internal.DependencyPropertyListener(dataGridColumn, DataGridColumn.SortDirectionProperty);
            _sortDirectionListener.Changed += OnSortDirectionChanged;
            return dataGridColumn;
        }

        /// <summary>
        /// Handles sort direction being changed
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// <param name="e">Dependency Property Changed Event Args</param>
        private void OnSortDirectionChanged(object sender, Controls.Internal.DependencyPropertyListenerChangedEventArgs e)
        {
            var dataGridColumn = ProxiedElement as LVDataGridColumn;
            var columnModel = Model as NationalInstruments.Controls.SourceModel.LVDataGridColumnModel;
            var transactionManager = TransactionManager;
            // Nothing happens unless both the view column and the column source model are present.
            if (dataGridColumn is not null && columnModel is not null)
            {
                // Acts only when view and model disagree, so a direction that just came from the
                // model is not written back again.
                if (dataGridColumn.SortDirection != columnModel.SortDirection)
                {
                    //if another column has a sort direction, make it None
                    //if this column has a none sort direction it directs a new transaction to the other column to none
                    var transactionState = transactionManager.ShouldBeginTransaction();
                    // The transaction manager decides the form: a new top-level transaction, a
                    // nested one committed at once, or reliance on a transaction the caller
                    // already has open.
                    switch (transactionState)
                    {
                        case BeginTransactionState.BeginTopLevel:
                            transactionManager.TransactTopLevel("Update the SortDirection of columns", TransactionPurpose.Modification, () => { ChangeColumnSortDirection(); });
                            break;
                        case BeginTransactionState.RelyOnCaller:
                            ChangeColumnSortDirection();
                            break;
                        case BeginTransactionState.BeginNested:
                            // Unlike the top-level case, the nested transaction is opened with the
                            // Undo purpose.
                            using (var transaction = transactionManager.BeginTransaction("Update the SortDirection of columns", TransactionPurpose.Undo))
                            {
                                ChangeColumnSortDirection();
                                transaction.Commit();
                            }
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Change the columns sortDirection
        /// </summary>
        private void ChangeColumnSortDirection()
        {
            // Called only from OnSortDirectionChanged after it has checked that both the view
            // column and the column model exist.
            var dataGridColumn = ProxiedElement as LVDataGridColumn;
            var columnModel = Model as NationalInstruments.Controls.SourceModel.LVDataGridColumnModel;
            var dataGridModel = columnModel.DataGridOwner;
            if (dataGridModel is not null)
            {
                // At most one column stays sorted: a non-null direction clears every other sorted
                // column. For example, with A ascending, sorting B descending sets A's direction
                // to null and then B's model to Descending, while clearing B leaves A as it is.
                if (dataGridColumn.SortDirection is not null)
                {
                    // Columns are compared by reference to this column's model, so this column is
                    // never cleared.
                    foreach (var column in dataGridModel.Columns.Where(c => c.SortDirection is not null && c != columnModel))
                    {
                        column.SortDirection = null;
                    }
                }
            }
            // Runs even when the column has no owning grid, so the model always ends up with the
            // view's direction.
            columnModel.SortDirection = dataGridColumn.SortDirection;
        }

        /// <summary>
        /// Method gets called if the width changed of a DataGridColumn.
        /// </summary>
        /// <param name="sender">the sender object</param>
        /// /// <param name="args">contains information about the old and the new Width property.
        /// </param>
        private void OnColumnWidthChanged(object sender, Controls.Internal.DependencyPropertyListenerChangedEventArgs args)
        {
            LVDataGridColumn dataGridColumn = ProxiedElement as LVDataGridColumn;
            var oldWidth = (DataGridLength)args.OldValue;
            var newWidth = (DataGridLength)args.NewValue;

            // A missing view column or an unchanged width ends the handler at once.
            if (dataGridColumn is null || oldWidth.Equals(newWidth))
            {
                // don't verify width here
                return;
            }

            // The owner of this column's model is taken as the grid, and its view model is looked
            // up to reach the on-screen grid.
            var gridViewModel = EditControl.TryGetViewModelForModel(((Element)Model).Owner) as VisualViewModel;
            var dataGrid = gridViewModel?.ProxiedElement as LVDataGrid;

            // Comparing with true covers both a missing grid and one not yet loaded, so widths set
            // while the grid is still being built are never recorded.
            if (dataGrid?.IsLoaded != true)
            {
                return;
            }

            //in case we are dragging new controls from palette
            var transactionManager = TransactionManager;
            // A change counts as the start of a user action only when no transaction is open and
            // no atomic action or notification is under way; otherwise it comes from other code
            // and goes straight to the owner checks below.
            if ((!transactionManager.IsTransacting) && (!transactionManager.InAtomicActionOrNotification))
            {
                if (newWidth.IsAuto)
                {
                    // A pure change to Width = Auto does not appear to be an undo-able change, but
                    // Width = Auto -> some explicit value _is_ undoable. Testing in the Visual Studio WPF designer showed 
                    // similar behavior.
                    var transactionPurpose = oldWidth.IsAuto ? TransactionPurpose.Modification : TransactionPurpose.Undo;
                    // The Auto width is committed at once and the handler returns, so an Auto
                    // width never opens an interactive drag.
                    using (var transaction = TransactionManager.BeginTransaction("Change column width to auto", transactionPurpose))
                    {
                        ColumnModel.Width = newWidth;
                        transaction.Commit();
                    }
                    return;
                }
                else
                {
                    // Any explicit width change outside a transaction opens an interactive
                    // transaction owned by this view model, which CompleteTransaction later ends
                    // and NewTransactionStarting keeps from being handed over.
                    TransactionManager.BeginInteractiveTransaction("Column Width Change", this);
                    // Set before falling through, so this first change of the drag is already
                    // recorded by the block below.
                    _resizing = true;
                    _initialColumnLength = oldWidth;
                }
            }

            // True for every change of a drag this column started, including the first one.
            if (transactionManager.InteractiveTransactionOwner == this)
            {
                // The revert and the new commit run in one atomic action, so they are treated as
                // one step.
                using (transactionManager.BeginAtomicAction())
                {
                    // For a drag from 100 to 110 to 120, the first event commits 110 and the
                    // second reverts that commit and commits 120, so the interactive transaction
                    // holds one width change; a commit that cannot be reverted is left in place.
                    if (_resizeTransaction is object && _resizeTransaction.CanRevertCommittedNestedTransaction)
                    {
                        _resizeTransaction.RevertCommittedNestedTransaction();
                    }
                    using (var transaction = transactionManager.BeginTransaction("dragging column divider", TransactionPurpose.Modification))
                    {
                        ColumnModel.Width = dataGridColumn.Width;
                        // The committed transaction is kept so the next change in the drag can
                        // revert it.
                        _resizeTransaction = transaction.Commit();
                    }
                }
            }
            else if (transactionManager.InteractiveTransactionOwner is LVDataGridColumnViewModel)
            {
                // While another column's drag is open, a width change in this column is written to
                // the model once the manager allows it; the lambda reads the view's width when it
                // runs, not when it is queued, and changes that match neither owner check are not
                // written back.
                transactionManager.TransactWhenPossible("Update width of affected column", TransactionPurpose.Modification,
                    () => { ColumnModel.Width = dataGridColumn.Width; });
            }
        }

        /// <summary>
        /// <see cref="Restricted.Controls.LabVIEW.Design.Designer.UIComponentViewModel.CreateCommandContent(ICommandPresentationContext)"/>
        /// </summary>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            // The base view model adds its content before the column-specific header and pane
            // content.
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneHeaderContent())
            {
                // Header group laid out as a 2 by 2 grid whose first column is sized to its
                // content and whose second takes the remaining width.
                using (var disposable = context.AddGroup(DataGridCommands.ColumnHeaderGroupCommand, new GridLayoutFactory()
                {
                    NumberOfColumns = 2,
                    NumberOfRows = 2,
                    HorizontalAlignment = HorizontalAlignment.Left,
                    ColumnDefinitions = new List<ColumnDefinition>()
                        {
                            new ColumnDefinition(){
                                Width = new GridLength(1, GridUnitType.Auto)
                            }, 
                            new ColumnDefinition(){
                                Width =  new GridLength(1, GridUnitType.Star)
                             }
                        }
                }))
                {
                    // Each of the two header commands is added as a pair: first an entry with the
                    // command's label title as fixed text, then an entry with no fixed text.
                    context.Add(DataGridCommands.ColumnNameCommand, new StaticTextFactory()
                    {
                        CreateLabel = false,
                        Margin = new SMThickness(15, 0, 0, 0),
                        Text = DataGridCommands.ColumnNameCommand.LabelTitle
                    });
                    // The second name entry trims with an ellipsis, so a long column name is cut
                    // off instead of widening the header.
                    context.Add(DataGridCommands.ColumnNameCommand, new StaticTextFactory()
                    {
                        CreateLabel = false,
                        Margin = new SMThickness(15, 0, 0, 0),
                        TextTrimming = TextTrimming.CharacterEllipsis
                    });
                    // The type pair uses a top margin of 5 where the name pair uses 0, which
                    // spaces the second row from the first.
                    context.Add(DataGridCommands.ColumnTypeCommand, new StaticTextFactory()
                    {
                        CreateLabel = false,
                        Margin = new SMThickness(15, 5, 0, 0),
                        Text = DataGridCommands.ColumnTypeCommand.LabelTitle
                    });
                    context.Add(DataGridCommands.ColumnTypeCommand, new StaticTextFactory()
                    {
                        CreateLabel = false,
                        Margin = new SMThickness(15, 5, 0, 0),
                    });
                }
            }

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    // The read-only check box is added for every column, before any content that
                    // depends on the element type.
                    DataGridCommandHelpers.AddColumnCommand(context, DataGridCommands.ColumnIsReadOnlyCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
                }

                // The rest of the pane depends on the element's model type; the checks run in
                // order and the first match wins, and an element of none of these types gets only
                // the read-only group.
                var numericModel = ColumnModel.ColumnElement as NationalInstruments.Controls.SourceModel.NumericControlModel;
                var numbericTextBoxModel = ColumnModel.ColumnElement as NationalInstruments.Controls.SourceModel.NumericTextBoxModel;
                if (numericModel is object)
                {
                    // Representation and format groups appear only when the numeric element is
                    // also a numeric text box; other numeric elements get only the behavior group
                    // and the font commands.
                    if (numbericTextBoxModel is object)
                    {
                        using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                        {
                            TypePickerHelpers.AddTypePicker(context, DataGridCommands.NumericTextBoxDataTypeCommand);
                        }
                        using (context.AddGroup(ConfigurationPaneCommands.FormatGroupCommand))
                        {
                            DataGridCommands.AddDisplayFormatContent(context);
                            DataGridCommands.AddDisplayDigitsContent(context);
                            DataGridCommands.AddUnitAnnotationContent(context);
                        }
                    }
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        // The column's value type is given to each numeric text box factory, so
                        // minimum, maximum and interval are edited in that type.
                        var valueType = ColumnModel.ValueType;
                        if (!valueType.IsComplex()) // these hidden properties are not validated to well for complex types
                        {
                            DataGridCommandHelpers.AddColumnElementCommand(context, new TypedNumericPropertySymbolCommand(NationalInstruments.Controls.SourceModel.NumericControlModel.MinimumSymbol, MinMaxPropertySymbolDataModel.GetCreator())
                            {
                                LabelTitle = NumericHeaders.NumericMinimumLabel,
                                UniqueId = "NI.NumericCommands:SetNumericMinimumCommand"
                            },  new NumericTextBoxFactory(valueType));
                            DataGridCommandHelpers.AddColumnElementCommand(context, new TypedNumericPropertySymbolCommand(NationalInstruments.Controls.SourceModel.NumericControlModel.MaximumSymbol, MinMaxPropertySymbolDataModel.GetCreator())
                            {
                                LabelTitle = NumericHeaders.NumericMaximumLabel,
                                UniqueId = "NI.NumericCommands:SetNumericMaximumCommand"
                            }, new NumericTextBoxFactory(valueType));
                            DataGridCommandHelpers.AddColumnElementCommand(context, new TypedNumericPropertySymbolCommand(NationalInstruments.Controls.SourceModel.NumericControlModel.IntervalSymbol, IntervalPropertySymbolDataModel.GetCreator())
                            {
                                LabelTitle = NumericHeaders.NumericIntervalLabel,
                                UniqueId = "NI.NumericCommands:SetNumericIntervalCommand"
                            }, new NumericTextBoxFactory(valueType));
                        }
                    }
                    // Numeric columns pass Italic and Bold to the font commands, as do the
                    // selector and status indicator columns, while string columns pass no flags.
                    DataGridCommands.AddFontCommands(context, SMFontStyles.Italic | SMFontStyles.Bold);
                }
                else if (ColumnModel.ColumnElement is NationalInstruments.Controls.SourceModel.LVProgressBarModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        // Progress bar bounds are edited as doubles limited to the range from 0 to
                        // double.MaxValue, so negative bounds cannot be entered.
                        DataGridCommandHelpers.AddColumnElementCommand(context, NumericDesignerCommands.BindProgressBarMinimumCommand, new NumericTextBoxFactory(PFTypes.Double, Range.Create(0d, double.MaxValue)));
                        DataGridCommandHelpers.AddColumnElementCommand(context, NumericDesignerCommands.BindProgressBarMaximumCommand, new NumericTextBoxFactory(PFTypes.Double, Range.Create(0d, double.MaxValue)));
                    }
                }
                else if (ColumnModel.ColumnElement is NationalInstruments.Controls.SourceModel.StringControlModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                    {
                        // String columns get the Enter key behavior as a radio choice group.
                        DataGridCommandHelpers.AddColumnElementCommand(context, StringCommands.EnterKeyBehaviorCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                    }
                    DataGridCommands.AddFontCommands(context, default(SMFontStyles));
                }
                else if (ColumnModel.ColumnElement is NationalInstruments.Controls.SourceModel.EnumSelectorModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                    {
                        // Enum and ring selectors get the same layout and differ only in the data
                        // type command given to the type picker.
                        TypePickerHelpers.AddTypePicker(context, DataGridCommands.EnumSelectorDataTypeCommand);
                    }
                    using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                    {
                        context.Add(EditItemsCommands.EditSelectorItemsCommand, DataGridSelectorItemsEditorVisualFactory.ForConfigurationPane);
                    }
                    DataGridCommands.AddFontCommands(context, SMFontStyles.Italic | SMFontStyles.Bold);
                }
                else if (ColumnModel.ColumnElement is NationalInstruments.Controls.SourceModel.RingSelectorModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.RepresentationGroupCommand))
                    {
                        TypePickerHelpers.AddTypePicker(context, DataGridCommands.RingSelectorDataTypeCommand);
                    }
                    using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                    {
                        context.Add(EditItemsCommands.EditSelectorItemsCommand, DataGridSelectorItemsEditorVisualFactory.ForConfigurationPane);
                    }
                    DataGridCommands.AddFontCommands(context, SMFontStyles.Italic | SMFontStyles.Bold);
                }
                else if (ColumnModel.ColumnElement is NationalInstruments.Controls.SourceModel.ComboBoxSelectorModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                    {
                        // The combo box items editor sets ValueIsString, where the enum and ring
                        // selectors use the shared configuration pane factory.
                        context.Add(EditItemsCommands.EditSelectorItemsCommand, new DataGridSelectorItemsEditorVisualFactory() { ValueIsString = true });
                        DataGridCommandHelpers.AddColumnElementCommand(context, LVSelectorCommands.AllowUndefinedValuesCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
                    }

                    DataGridCommands.AddFontCommands(context, SMFontStyles.Italic | SMFontStyles.Bold);
                }
                else if (ColumnModel.ColumnElement is NationalInstruments.Controls.SourceModel.StatusIndicatorModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.ItemsGroupCommand))
                    {
                        context.Add(DataGridCommands.StatusIndicatorValuesCommand, StatusIndicatorValuesVisualFactory.ForConfigurationPane);
                        // The status indicator text toggle is added with AddColumnCommand, like
                        // the read-only box, not with AddColumnElementCommand.
                        DataGridCommandHelpers.AddColumnCommand(context, DataGridCommands.DisplayStatusIndicatorTextCommand, NationalInstruments.Design.CheckBoxFactory.ForConfigurationPane);
                    }
                    DataGridCommands.AddFontCommands(context, SMFontStyles.Italic | SMFontStyles.Bold);
                }
                else if (ColumnModel.ColumnElement is NationalInstruments.Controls.SourceModel.BooleanLEDModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        // LED and check box columns get color pickers only and no font commands.
                        DataGridCommandHelpers.AddColumnElementCommand(context, BooleanControlCommands.TrueBackgroundCommand, ColorBoxFactory.ForConfigurationPane);
                        DataGridCommandHelpers.AddColumnElementCommand(context, BooleanControlCommands.LEDFalseBackgroundCommand, ColorBoxFactory.ForConfigurationPane);
                    }
                }
                else if (ColumnModel.ColumnElement is NationalInstruments.Controls.SourceModel.LVCheckBoxModel)
                {
                    using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                    {
                        DataGridCommandHelpers.AddColumnElementCommand(context, BooleanControlCommands.CheckBoxCheckMarkBrushCommand, ColorBoxFactory.ForConfigurationPane);
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the numeric display formats offered for a numeric column; QueryService returns
        /// it when asked for IFormatsSupported.
        /// </summary>
        private class SupportFormatsOfNumericInDatagrid : IFormatsSupported
        {
            /// <summary>
            /// One shared instance is enough because the class holds no state.
            /// </summary>
            public static readonly SupportFormatsOfNumericInDatagrid Instance = new SupportFormatsOfNumericInDatagrid();
            public IEnumerable<NumericDisplayFormat> GetFormatsSupported(ValriTor type)
            {
                // Complex types are offered only Binary and Decimal; every other type gets six
                // formats. A new collection is built on every call, so callers never share one.
                if (type.IsComplex())
                {
                    return new Collection<NumericDisplayFormat>() { NumericDisplayFormat.Binary, NumericDisplayFormat.Decimal};
                }
                else
                {
                    return new Collection<NumericDisplayFormat>() { NumericDisplayFormat.Engineering, NumericDisplayFormat.Scientific, NumericDisplayFormat.SystemInternational,
                    NumericDisplayFormat.Hexadecimal, NumericDisplayFormat.Decimal, NumericDisplayFormat.Binary};
                }
            }
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            // The type must equal IFormatsSupported exactly and the column element must be
            // numeric; any other request goes to the base.
            if (typeof(IFormatsSupported) == typeof(T) && ColumnElementModel is INumericModel)
            {
                return new QueryResult<T>(SupportFormatsOfNumericInDatagrid.Instance as T);
            }
            else
            {
                return base.QueryService<T>();
            }
        }

        /// <inheritdoc />
        public override void SetLabelFontToView()
        {
            // A column shows no label of its own: its header is drawn by the grid's header template.
        }

        /// <inheritdoc />
        public override void SetContentFontToView()
        {
            // Content font takes effect through the cell template, so a font change rebuilds the
            // whole template.
            RegenerateDataTemplate();
        }

        /// <summary>
        /// Complete the interactive transaction.
        /// </summary>
        public void CompleteTransaction(bool cancel)
        {
            // Does nothing unless this view model still owns the interactive transaction, so a
            // second call has no effect.
            ITransactionManager manager = TransactionManager;
            if(manager is not null && manager.InteractiveTransactionOwner == this)
            {
                // The transaction is ended before the drag state is reset, and the view's current
                // width is then committed in a separate transaction whether or not cancel is set.
                manager.EndInteractiveTransaction(this, cancel);
                // Clearing the stored commit means the next drag starts with nothing to revert.
                _resizeTransaction = null;
                // Clearing the flag lets Width set from the model reach the view again.
                _resizing = false;
                using (var transaction = manager.BeginTransaction("Update column width", TransactionPurpose.Modification))
                {
                    var value = ((LVDataGridColumn)ProxiedElement).Width;
                    ColumnModel.Width = value;
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// <see cref="IInteractiveTransactionOwner.NewTransactionStarting(IInteractiveTransactionOwner)"/>
        /// </summary>
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Returns Never for every new owner, so this column's interactive transaction is not
            // handed to another owner.
            return TransactionTransferPolicy.Never;
        }

        /// <summary>
        /// The scheduler uses the same notification manager as this view model.
        /// </summary>
        IModelNotificationManager IColumnElementTemplateSchedulerTarget.NotificationManager => NotificationManager;
    }
}
