/*
 * Edits the list of items of a selector control (radio button group, ring, combo box, drop-down,
 * list box or enum) for a configuration pane. It keeps an observable list of SelectorInfoDataModel
 * copies that the pane binds to, and writes each edit back to the selector model inside a
 * transaction. After each write it syncs the model's checkbox flags and regenerates the enum data
 * type. The model is observed in turn: when item components are added or removed, the cached list
 * is discarded and rebuilt on the next read. An attached property links order-index text boxes to
 * this data model, and drag reordering runs StartDrag, DragOver and EndDrag in that order inside
 * one interactive transaction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.FuseControls;
using NationalInstruments.Restricted;
using UniqueNameHelpers = NationalInstruments.Core.UniqueNameHelpers;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// View model for the SelectorItemsEditControl
    /// </summary>
    public sealed class SelectorItemsEditControlDataModel : ConfigurationPaneEditorDataModel
    {
        /// <summary>
        /// Attached property used to store the SelectorItemsEditControlDataModel associated with a text box's
        /// order index.
        /// </summary>
        public static readonly DependencyProperty SelectorInfoIndexerProperty = DependencyProperty.RegisterAttached(
            "SelectorInfoIndexer",
            typeof(SelectorItemsEditControlDataModel),
            typeof(SelectorItemsEditControlDataModel),
            new PropertyMetadata(OnSelectorInfoIndexerChanged));

        /// <summary>
        /// Created on first read by its property getter and then reused, like the other command
        /// fields below.
        /// </summary>
        private ICommand _deleteItemCommand;

        private ICommand _addItemCommand;

        private ICommand _enforceSequentialValuesChangedCommand;

        private ICommand _enforceValuesMatchItemsChangedCommand;

        private ICommand _updateModelElementsCommand;

        /// <summary>
        /// Lazily built copy of the model's selector infos, kept in the same order as the model's
        /// SelectorInfos. Several commit methods depend on that order, because they use an index in
        /// this list to address the model item. It is set to null whenever model components are
        /// added or removed.
        /// </summary>
        private ObservableCollection<SelectorInfoDataModel> _editableSelectorInfoItems;

        /// <summary>
        /// Numeric operations for the selector's value type. They convert, compare, increment and
        /// give Zero and Range for item values.
        /// </summary>
        private readonly ISelectorNumericOperations _ops;
        private readonly ISelectorEditItemsViewModel _selectorViewModel;
        /// <summary>
        /// True only for a ring whose model reports fixed values and names. It hides the Add button
        /// and blocks deletes and reordering.
        /// </summary>
        private readonly bool _selectorEditReadOnly;
        private readonly ISelectorModel _selectorModel;
        private readonly SelectorModelKind _selectorModelKind;
        /// <summary>
        /// Every text box currently attached through the SelectorInfoIndexer property.
        /// ResetOrderIndexes refreshes their text after the list changes.
        /// </summary>
        private readonly List<TextBox> _indexTextBoxes = new List<TextBox>();
        private bool _enforceSequentialValues;
        private bool _enforceValuesMatchItems;
        private bool _allowValueEdits;
        /// <summary>
        /// -1 means no current item. The collection-changed handler moves it to 0 once items exist.
        /// </summary>
        private int _currentIndex = -1;
        private string _error;

        /// <summary>
        /// Non-null only between StartDrag and EndDrag. While it is set, model transactions use
        /// ModelWithUndo instead of Model.
        /// </summary>
        private InteractiveTransactionHelper _transactionHelper;
        private SelectorInfoDataModel _draggingItem;
        /// <summary>
        /// Position of the dragged item when the drag began, and the last position DragOver moved
        /// it to. Both are -1 when no drag has happened.
        /// </summary>
        private int _dragStartIndex = -1;
        private int _dragEndIndex = -1;

        /// <summary>
        /// Creates a new instance of <see cref="SelectorItemsEditControlDataModel"/>
        /// </summary>
        /// <param name="viewModel">View model for SelectorEdit ConfigurationPane</param>
        public SelectorItemsEditControlDataModel(ISelectorEditItemsViewModel viewModel)
        {
            // The model is either the view model's model itself or the first ISelectorModel
            // service it provides.
            _selectorViewModel = viewModel;
            _selectorModel = viewModel.Model as ISelectorModel ?? viewModel.Model.QueryService<ISelectorModel>().First();
            _selectorModelKind = GetSelectorModelKind(_selectorModel);
            _ops = _selectorModel.ValueType.GetSelectorControlOperations();

            // The flags come from the model's kind. A radio group and a combo box derive "values
            // match items" from AllowDifferentText, and allow value edits only when values don't
            // have to match. A ring derives "sequential" from AllowNonSequentialValues and allows
            // value edits only when values aren't sequential and the ring isn't read-only.
            switch (_selectorModelKind)
            {
                case SelectorModelKind.RadioButton:
                    var selectorModel = (IRadioButtonSelectorModel)_selectorModel;
                    _enforceValuesMatchItems = !selectorModel.AllowDifferentText;
                    // Reads the property, which returns the field set just above.
                    _allowValueEdits = !EnforceValuesMatchItems;
                    // Radio groups always number their values sequentially.
                    // EnforceSequentialValuesChanged ignores this kind.
                    _enforceSequentialValues = true;
                    _selectorEditReadOnly = false;
                    break;

                case SelectorModelKind.Ring:
                    var ringSelectorModel = (IRingSelectorModel)_selectorModel;
                    _enforceSequentialValues = !ringSelectorModel.AllowNonSequentialValues;
                    _selectorEditReadOnly = ringSelectorModel.HasFixedValuesAndNames;
                    _allowValueEdits = !EnforceSequentialValues && !_selectorEditReadOnly;
                    break;

                case SelectorModelKind.ComboBox:
                    var comboBoxSelectorModel = (IComboBoxSelectorModel)_selectorModel;
                    _enforceValuesMatchItems = !comboBoxSelectorModel.AllowDifferentText;
                    _allowValueEdits = !EnforceValuesMatchItems;
                    _selectorEditReadOnly = false;
                    break;

                // Drop-down models reach this default branch too. Their values are sequential and
                // can't be edited.
                case SelectorModelKind.Enum:
                case SelectorModelKind.ListBox:
                default:
                    _enforceSequentialValues = true;
                    _allowValueEdits = false;
                    _selectorEditReadOnly = false;
                    break;
            }

            ((Element)_selectorModel).AddObserver(this);
        }

        /// <summary>
        /// Detaches this data model from the items and the model it observes.
        /// </summary>
        public void RemoveDependencies()
        {
            // Unhooks the item handlers only when the list was built. It then stops observing each
            // model info and the model itself.
            if (_editableSelectorInfoItems != null)
            {
                foreach (var info in _editableSelectorInfoItems)
                {
                    info.PropertyChanged -= OnSelectorInfoPropertyChanged;
                }
            }

            foreach (ISelectorInfoModel selectorInfoModel in _selectorModel.SelectorInfos)
            {
                ((Element)selectorInfoModel).RemoveObserver(this);
            }

            ((Element)_selectorModel).RemoveObserver(this);
        }

        /// <summary>
        /// Attaches the OrderIndex controls to a data model so that they can be assigned a specific index if they loose focus or their data context is
        /// changed.
        /// </summary>
        public static SelectorItemsEditControlDataModel GetSelectorInfoIndexer(TextBox element)
        {
            return (SelectorItemsEditControlDataModel)element.GetValue(SelectorInfoIndexerProperty);
        }

        /// <summary>
        /// Attaches the OrderIndex controls to a data model so that they can be assigned a specific index if they loose focus or their data context is
        /// changed.
        /// </summary>
        public static void SetSelectorInfoIndexer(TextBox element, SelectorItemsEditControlDataModel value)
        {
            element.SetValue(SelectorInfoIndexerProperty, value);
        }

        /// <summary>
        /// The three handlers are detached before anything else, so assigning the property again
        /// never subscribes twice. The box then moves from the old data model's tracking list to
        /// the new one, and its text is set to the item's current position.
        /// </summary>
        private static void OnSelectorInfoIndexerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var textBox = (TextBox)d;
            var dataModel = (SelectorItemsEditControlDataModel)e.NewValue;
            textBox.LostFocus -= OnIndexTextBoxLostFocus;
            textBox.PreviewKeyDown -= OnIndexTextBoxPreviewKeyDown;
            textBox.DataContextChanged -= OnIndexDataContextChanged;
            if (e.OldValue != null)
            {
                (e.OldValue as SelectorItemsEditControlDataModel)._indexTextBoxes.Remove(textBox);
            }

            if (dataModel != null)
            {
                textBox.PreviewKeyDown += OnIndexTextBoxPreviewKeyDown;
                textBox.LostFocus += OnIndexTextBoxLostFocus;
                textBox.DataContextChanged += OnIndexDataContextChanged;

                UpdateIndexTextBoxValue(textBox, dataModel);
                dataModel._indexTextBoxes.Add(textBox);
            }
        }

        /// <summary>
        /// A text box that is reused for another item shows that item's position.
        /// </summary>
        private static void OnIndexDataContextChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            var textBox = (TextBox)sender;
            UpdateIndexTextBoxValue(textBox, GetSelectorInfoIndexer(textBox));
        }

        private void ResetOrderIndexes()
        {
            foreach (var textBox in _indexTextBoxes)
            {
                var dataModel = GetSelectorInfoIndexer(textBox);
                UpdateIndexTextBoxValue(textBox, dataModel);
            }
        }

        private static void OnIndexTextBoxPreviewKeyDown(object sender, KeyEventArgs e)
        {
            var textBox = (TextBox)sender;
            // Enter commits the typed index and Escape discards it by restoring the real position.
            // Both mark the key as handled so it goes no further.
            if (e.Key == Key.Enter)
            {
                CommitIndexTextBoxValue(textBox);
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                var dataModel = GetSelectorInfoIndexer(textBox);
                if (dataModel != null)
                {
                    UpdateIndexTextBoxValue(textBox, dataModel);
                }

                e.Handled = true;
            }
        }

        private static void OnIndexTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            var textBox = (TextBox)sender;
            CommitIndexTextBoxValue(textBox);
        }

        /// <summary>
        /// The text is the item's zero-based position in the editable list. Nothing is written when
        /// the data model, the list or the item is missing.
        /// </summary>
        private static void UpdateIndexTextBoxValue(TextBox textBox, SelectorItemsEditControlDataModel dataModel)
        {
            var info = textBox.DataContext as SelectorInfoDataModel;
            if (dataModel != null
                && dataModel.EditableSelectorInfoItems != null
                && info != null)
            {
                var index = dataModel.EditableSelectorInfoItems.IndexOf(info);
                var orderIndexSuffix = string.Empty;
                textBox.Text = index.ToString(CultureInfo.CurrentCulture) + orderIndexSuffix;
            }
        }

        /// <summary>
        /// Moves the bound item to the typed position and makes that the current element. It then
        /// rebuilds all model items through UpdateModelElementsCommand. Text that does not parse,
        /// or that names the same position, just restores the displayed index.
        /// </summary>
        private static void CommitIndexTextBoxValue(TextBox textBox)
        {
            var dataModel = GetSelectorInfoIndexer(textBox);
            var info = textBox.DataContext as SelectorInfoDataModel;
            if (info == null)
            {
                return;
            }

            var currentIndex = dataModel.EditableSelectorInfoItems.IndexOf(info);
            int newIndex;
            if (TryParseIndex(textBox.Text, dataModel.EditableSelectorInfoItems.Count, out newIndex)
                && newIndex != currentIndex)
            {
                dataModel.EditableSelectorInfoItems.Move(currentIndex, newIndex);
                dataModel.CurrentElementIndex = newIndex;
                dataModel.UpdateModelElementsCommand.Execute(null);
            }
            else
            {
                UpdateIndexTextBoxValue(textBox, dataModel);
            }
        }

        /// <summary>
        /// Out-of-range numbers are clamped instead of rejected. With 4 items, "7" becomes 3 and
        /// "-2" becomes 0. Only text that int.TryParse cannot read returns false.
        /// </summary>
        private static bool TryParseIndex(string text, int count, out int index)
        {
            if (!int.TryParse(text, out index))
            {
                return false;
            }

            if (index < 0)
            {
                index = 0;
            }
            else if (index >= count)
            {
                index = count - 1;
            }

            return true;
        }

        /// <summary>
        /// Gets the model that owns the items in the list box.
        /// </summary>
        public ISelectorModel Owner
        {
            get
            {
                return _selectorModel;
            }
        }

        /// <summary>
        /// Gets the observable collection of SelectorInfoDataModels
        /// </summary>
        public ObservableCollection<SelectorInfoDataModel> EditableSelectorInfoItems
        {
            // Built on the first read, and again after ResetEditableSelectorInfoItems sets it to
            // null, but only once the model has an owner. Until then the getter returns null.
            // Building subscribes to each item, starts observing each model info, hooks collection
            // changes and runs validation.
            get
            {
                if (_editableSelectorInfoItems == null && _selectorModel != null && ((Element)_selectorModel).Owner != null)
                {
                    _editableSelectorInfoItems = new ObservableCollection<SelectorInfoDataModel>();
                    foreach (ISelectorInfoModel selectorInfoModel in _selectorModel.SelectorInfos)
                    {
                        // Infos that are not ISelectorInfoControlModel count as enabled.
                        var isEnabled = (selectorInfoModel as ISelectorInfoControlModel)?.IsEnabled ?? true;
                        var selectorInfoDataModel = new SelectorInfoDataModel(
                            selectorInfoModel.DisplayValue,
                            selectorInfoModel.DisplayValueOverride,
                            selectorInfoModel.Value,
                            isEnabled);
                        selectorInfoDataModel.PropertyChanged += OnSelectorInfoPropertyChanged;
                        _editableSelectorInfoItems.Add(selectorInfoDataModel);
                        ((Element)selectorInfoModel).AddObserver(this);
                    }

                    _editableSelectorInfoItems.CollectionChanged += OnEditableSelectorInfoItemsCollectionChanged;
                    ValidateData();
                }

                return _editableSelectorInfoItems;
            }
        }

        /// <summary>
        /// Gets the ITransactionManager for this data model.
        /// </summary>
        public ITransactionManager TransactionManager
        {
            get { return ((Element)_selectorModel).TransactionManager; }
        }

        /// <summary>
        /// Gets the current validation error, or null if there is none.
        /// </summary>
        public string Error
        {
            get
            {
                return _error;
            }

            // PropertyChanged is raised only when the text actually changes.
            private set
            {
                if (_error != value)
                {
                    _error = value;
                    NotifyPropertyChanged("Error");
                }
            }
        }

        /// <summary>
        /// Gets or sets the index of the current element
        /// </summary>
        public int CurrentElementIndex
        {
            get { return _currentIndex; }
            set
            {
                if (_currentIndex != value)
                {
                    _currentIndex = value;
                    NotifyPropertyChanged("CurrentElementIndex");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether or not the values must be sequential
        /// </summary>
        public bool EnforceSequentialValues
        {
            get
            {
                return _enforceSequentialValues;
            }

            set
            {
                if (_enforceSequentialValues != value)
                {
                    _enforceSequentialValues = value;
                    NotifyPropertyChanged("EnforceSequentialValues");
                }
            }
        }

        /// <summary>
        /// Gets or sets whether or not values match items
        /// </summary>
        public bool EnforceValuesMatchItems
        {
            get
            {
                return _enforceValuesMatchItems;
            }

            set
            {
                if (_enforceValuesMatchItems != value)
                {
                    _enforceValuesMatchItems = value;
                    NotifyPropertyChanged("EnforceValuesMatchItems");
                }
            }
        }

        /// <summary>
        /// Indicates whether or not selectors are Editable.  This property has no setter because they can only be edited or inspected.
        /// </summary>
        public bool AllowEdits
        {
            get
            {
                return !_selectorEditReadOnly;
            }
        }

        /// <summary>
        /// Gets or sets whether or not the user can specify the actual values for the items
        /// </summary>
        public bool AllowValueEdits
        {
            get
            {
                return _allowValueEdits;
            }

            // Also raises a change for AllowValueReordering, so bindings to both properties are
            // refreshed.
            set
            {
                if (_allowValueEdits != value)
                {
                    _allowValueEdits = value;
                    NotifyPropertyChanged("AllowValueEdits");
                    NotifyPropertyChanged("AllowValueReordering");
                }
            }
        }

        /// <summary>
        /// Gets whether or not the user can reorder the value and display text item.
        /// </summary>
        public bool AllowValueReordering
        {
            get
            {
                // A null list gives a null comparison result, which counts as false. So reordering
                // needs at least two items and an editable selector.
                return (EditableSelectorInfoItems?.Count > 1) && !_selectorEditReadOnly;
            }
        }

        /// <summary>
        /// Gets whether or not the Sequential values checkbox is visible
        /// </summary>
        public bool IsSequentialValuesCheckBoxVisible
        {
            get
            {
                return (_selectorModelKind == SelectorModelKind.Ring) && !_selectorEditReadOnly;
            }
        }

        /// <summary>
        /// Gets whether or not the Match Values checkbox is visible
        /// </summary>
        public bool IsValuesMatchingItemsCheckBoxVisible
        {
            get
            {
                return IsComboBox || IsRadioButtonGroup;
            }
        }

        /// <summary>
        /// Gets whether or not the Add button should be visible
        /// </summary>
        public bool IsAddButtonVisible
        {
            get
            {
                return !_selectorEditReadOnly;
            }
        }

        /// <summary>
        /// Kind of selector, worked out once in the constructor and used to choose behavior without
        /// repeated type tests.
        /// </summary>
        private enum SelectorModelKind
        {
            Enum,
            RadioButton,
            Ring,
            ComboBox,
            DropDown,
            ListBox
        }

        /// <summary>
        /// Validates the data in the collection.
        /// </summary>
        /// <returns>Status of validation</returns>
        public bool ValidateData()
        {
            // The validator's error kind is mapped to a localized message in Error. For a radio
            // group that doesn't enforce matching, a duplicate override text raises no error. The
            // return value is true only when the validator gives back its NoError result.
            DataModelErrorInfo info = SelectorInfoValidator.ValidateDataCore(_selectorModel, _ops, _editableSelectorInfoItems);
            switch (info.Error)
            {
                case SelectorInfoError.DuplicateDisplayValueOverride:
                case SelectorInfoError.DuplicateDisplayValueAndDisplayValueOverride:
                    Error = IsRadioButtonGroup && !EnforceValuesMatchItems
                        ? null
                        : LocalizedStrings.SelectorItemsEditControlDataModel_DuplicateItemsNotAllowedError;
                    break;
                case SelectorInfoError.DuplicateDisplayValue:
                    // In a radio group the display value is the item's value, so a duplicate there
                    // is reported as a duplicate value.
                    Error = IsRadioButtonGroup
                        ? LocalizedStrings.SelectorItemsEditControlDataModel_DuplicateValuesNotAllowedError
                        : LocalizedStrings.SelectorItemsEditControlDataModel_DuplicateItemsNotAllowedError;
                    break;
                case SelectorInfoError.DuplicateValue:
                    Error = LocalizedStrings.SelectorItemsEditControlDataModel_DuplicateValuesNotAllowedError;
                    break;
                case SelectorInfoError.CannotParseValue:
                    Error = LocalizedStrings.SelectorItemsEditControlDataModel_OneOrMoreInvalidValuesError;
                    break;
                default:
                    Error = null;
                    break;
            }

            return info == SelectorInfoValidator.NoError;
        }

        /// <summary>
        /// Gets the command used to delete the selected selector item.
        /// </summary>
        public ICommand DeleteItemCommand
        {
            get
            {
                if (_deleteItemCommand == null)
                {
                    _deleteItemCommand = new RelayCommand(DeleteItem, CanDeleteItem);
                }

                return _deleteItemCommand;
            }
        }

        /// <summary>
        /// Gets the command used to add a new selector item.
        /// </summary>
        public ICommand AddItemCommand
        {
            get
            {
                if (_addItemCommand == null)
                {
                    _addItemCommand = new RelayCommand((_) => AddItem());
                }

                return _addItemCommand;
            }
        }

        /// <summary>
        /// Gets the command used to enforce sequential values
        /// </summary>
        public ICommand EnforceSequentialValuesChangedCommand
        {
            get
            {
                if (_enforceSequentialValuesChangedCommand == null)
                {
                    _enforceSequentialValuesChangedCommand = new RelayCommand((_) => EnforceSequentialValuesChanged());
                }

                return _enforceSequentialValuesChangedCommand;
            }
        }

        /// <summary>
        /// Gets the command used to enforce values match items
        /// </summary>
        public ICommand EnforceValuesMatchItemsChangedCommand
        {
            get
            {
                if (_enforceValuesMatchItemsChangedCommand == null)
                {
                    _enforceValuesMatchItemsChangedCommand = new RelayCommand((_) => EnforceValuesMatchItemsChanged());
                }

                return _enforceValuesMatchItemsChangedCommand;
            }
        }

        /// <summary>
        /// Gets the command used to update the model elements for when the items in the editor is changed.
        /// </summary>
        public ICommand UpdateModelElementsCommand
        {
            get
            {
                if (_updateModelElementsCommand == null)
                {
                    _updateModelElementsCommand = new RelayCommand((_) => UpdateModelElements());
                }

                return _updateModelElementsCommand;
            }
        }

        /// <summary>
        /// At least one item must always remain, and read-only selectors can't delete.
        /// </summary>
        private bool CanDeleteItem(object selection)
        {
            return (EditableSelectorInfoItems.Count > 1) && !_selectorEditReadOnly;
        }

        /// <summary>
        /// Deletes the selectorInfoModel specified
        /// </summary>
        public void DeleteItem(object selection)
        {
            // The current element becomes the item after the deleted one, which then sits at the
            // same index. If the last item is deleted, it becomes the previous item. With 3 items,
            // deleting index 2 makes the current index 1.
            var infoModel = (SelectorInfoDataModel)selection;
            var index = EditableSelectorInfoItems.IndexOf(infoModel);
            if (EditableSelectorInfoItems.Count - 1 == index)
            {
                CurrentElementIndex = EditableSelectorInfoItems.Count - 1 - 1;
            }
            else
            {
                CurrentElementIndex = index;
                // Renumbers the editable copies as 0, 1, 2 and so on. The model's values are
                // renumbered separately in UpdateModelElementsForDeleteOperation.
                if (EnforceSequentialValues)
                {
                    ChangeAllValuesToBeSequential();
                }
            }

            UpdateModelElementsForDeleteOperation(index);
        }

        private void AddItem()
        {
            // A combo box builds its candidate values with SolvaNia.Int32 rather than the model's
            // value type.
            var valueType = IsComboBox ? SolvaNia.Int32 : _selectorModel.ValueType;
            var newInfo = GetNextInfo(valueType);
            // The new item will be appended, so its index equals the current count.
            CurrentElementIndex = EditableSelectorInfoItems.Count;
            UpdateModelElementsForAddOperation(newInfo);
        }

        private void EnforceSequentialValuesChanged()
        {
            // Radio groups are always sequential, so toggling does nothing for them.
            if (!(_selectorModel is IRadioButtonSelectorModel))
            {
                AllowValueEdits = !EnforceSequentialValues;

                var transactionPurpose = TransactionPurpose.Model;
                if (_transactionHelper != null)
                {
                    transactionPurpose = TransactionPurpose.ModelWithUndo;
                }

                using (var transaction = ((Element)_selectorModel).TransactionManager.BeginTransaction("Enforce sequential values", transactionPurpose))
                {
                    // The checkbox flag is written to the model before values are renumbered, and
                    // both steps share one transaction.
                    UpdateModelCheckboxValues();
                    if (EnforceSequentialValues)
                    {
                        UpdateModelElementsForEnforceSequentialValuesChanged();
                    }

                    transaction.Commit();
                }
            }
        }

        private void EnforceValuesMatchItemsChanged()
        {
            AllowValueEdits = !EnforceValuesMatchItems;
            UpdateModelElementsForEnforceValuesMatchItemsChanged();
        }

        /// <summary>
        /// Rebuilds the model's item list from the editable list. It clears every model info and
        /// adds a fresh one for each editable item, in order, so the model matches the list after a
        /// move.
        /// </summary>
        private void UpdateModelElements()
        {
            var transactionPurpose = TransactionPurpose.Model;
            if (_transactionHelper != null)
            {
                transactionPurpose = TransactionPurpose.ModelWithUndo;
            }

            using (var transaction = ((Element)_selectorModel).TransactionManager.BeginTransaction("Update Selector Items", transactionPurpose))
            {
                // The list is copied before clearing, so the loop does not read the cached
                // collection, which the ComponentRemoved handler may discard.
                var editableItems = EditableSelectorInfoItems.ToList();
                _selectorModel.ClearSelectorInfos();
                foreach (var model in editableItems)
                {
                    var selectorInfoModel = BuildSelectorInfoModel(model);
                    if (selectorInfoModel is ISelectorInfoControlModel selectorInfoControlModel)
                    {
                        selectorInfoControlModel.IsEnabled = model.IsEnabled;
                    }

                    _selectorModel.AddSelectorInfo(selectorInfoModel);
                }

                UpdateModelCheckboxValues();
                UpdateEnumModelDataType();
                transaction.Commit();
            }
        }

        private bool IsComboBox
        {
            get { return _selectorModelKind == SelectorModelKind.ComboBox; }
        }

        private bool IsRadioButtonGroup
        {
            get { return _selectorModelKind == SelectorModelKind.RadioButton; }
        }

        /// <summary>
        /// The integer index is first converted by the numeric operations and then converted to the
        /// element type of valueType.
        /// </summary>
        private object ConvertIndexValue(ValriTor valueType, int index)
        {
            object indexData;
            _ops.TryConvert(index, out indexData);
            valueType = GetElementType(valueType);
            return DataServices.ConvertData(indexData, valueType);
        }

        /// <summary>
        /// A string value is returned as it is when the target type is a string. Otherwise it is
        /// parsed by the numeric operations before the final conversion. Non-string values are
        /// converted directly.
        /// </summary>
        private object ConvertInfoValue(ValriTor valueType, SelectorInfoDataModel info)
        {
            var infoValue = info.Value;
            var stringValue = infoValue as string;

            if (stringValue != null)
            {
                if (valueType.IsString())
                {
                    return stringValue;
                }

                _ops.TryConvert(stringValue, out infoValue);
            }

            return DataServices.ConvertData(infoValue, valueType);
        }

        /// <summary>
        /// Builds a candidate item with an empty display text. A combo box gets an empty value. A
        /// sequential selector gets the converted current count, whatever the index is. Only the
        /// non-sequential path uses the converted index.
        /// </summary>
        private SelectorInfoDataModel CreateSelectorInfo(ValriTor valueType, int index)
        {
            var newValue = ConvertIndexValue(valueType, index);
            var emptyDisplay = string.Empty;
            object value;
            if (IsComboBox)
            {
                value = emptyDisplay;
            }
            else
            {
                if (EnforceSequentialValues)
                {
                    value = ConvertIndexValue(valueType, EditableSelectorInfoItems.Count);
                }
                else
                {
                    value = newValue;
                }
            }

            return new SelectorInfoDataModel(emptyDisplay, value);
        }

        /// <summary>
        /// An item is a duplicate if a non-empty display text matches an existing one. Outside
        /// combo boxes, an equal value found by the numeric compare also makes it a duplicate.
        /// Empty display texts never collide, and new items always have one. So a combo box
        /// candidate is always unique.
        /// </summary>
        private bool IsSelectorInfoUnique(SelectorInfoDataModel newInfo)
        {
            var newDisplayValue = (string)newInfo.DisplayValue;
            var found = false;

            for (var i = 0; !found && i < EditableSelectorInfoItems.Count; ++i)
            {
                var existingInfo = EditableSelectorInfoItems[i];

                if (newDisplayValue == existingInfo.DisplayValue.ToString())
                {
                    found = !string.IsNullOrEmpty(newDisplayValue);
                }
                else if (!IsComboBox && _ops.Compare(existingInfo.Value, newInfo.Value) == 0)
                {
                    found = true;
                }
            }

            return !found;
        }

        private SelectorInfoDataModel GetNextInfo(ValriTor valueType)
        {
            // With 3 items this tries indexes 3 to 9, which is 1 + 2 × 3 = 7 candidates. It
            // returns the first unique one.
            if (EnforceSequentialValues || _selectorModel is IComboBoxSelectorModel)
            {
                var startIndex = EditableSelectorInfoItems.Count;
                return Enumerable
                    .Range(startIndex, 1 + (2 * startIndex)) // Try "enough" to try to find a uniqueness. Assume only one duplicate.
                    .Select(index => CreateSelectorInfo(valueType, index))
                    .First(IsSelectorInfoUnique); // Return the first value found
            }

            _ = EditableSelectorInfoItems.Count;
            SelectorInfoDataModel foundInfo = null;
            // Gets the value type's bounds by converting Int32.MinValue and Int32.MaxValue through
            // ConvertIndexValue. The maximum is capped at Int32.MaxValue so it can serve as an
            // Enumerable.Range count.
            var unsignedMinValue = Convert.ToInt32(ConvertIndexValue(_selectorModel.ValueType, Int32.MinValue), CultureInfo.CurrentCulture);
            var unsignedMaxValue = (int)Math.Min(Convert.ToUInt32(ConvertIndexValue(_selectorModel.ValueType, Int32.MaxValue), CultureInfo.CurrentCulture), Int32.MaxValue);
            // Searches upward from 0 first. Negative values are tried only when nothing
            // non-negative is free and the type's minimum is below zero. The result is null when
            // no value is free.
            foundInfo = Enumerable
                .Range(default(int), unsignedMaxValue)
                .Select(index => CreateSelectorInfo(valueType, index))
                .FirstOrDefault(IsSelectorInfoUnique); // Return the first value found
            if (unsignedMinValue < default(int) && foundInfo == null)
            {
                foundInfo = NegativeRange(-1, unsignedMinValue)
                    .Select(index => CreateSelectorInfo(valueType, index))
                    .FirstOrDefault(IsSelectorInfoUnique); // Return the first value found
            }

            return foundInfo;
        }

        /// <summary>
        /// Yields from start down to stop, with stop itself left out. NegativeRange(-1, -4) yields
        /// -1, -2 and -3.
        /// </summary>
        private static IEnumerable<int> NegativeRange(int start, int stop)
        {
            for (var i = start; i > stop; i--)
            {
                yield return i;
            }
        }

        /// <summary>
        /// Returns whether or not more items can be added and updates the error if needed
        /// </summary>
        /// <param name="lastIndex">Last used index to try to add one more index</param>
        /// <returns>Whether or not more items can be added</returns>
        public bool CanAddMoreItems(int lastIndex)
        {
            // Combo boxes and list boxes never limit how many items can be added.
            if (_selectorModel is IComboBoxSelectorModel || _selectorModel is IListBoxSelectorModel)
            {
                return true;
            }

            var canAdd = true;

            // Sequential values need the next index to survive conversion to the value type. If
            // converting lastIndex + 1 comes back as a different number, the type can't hold
            // another sequential value. Non-sequential values only need the item count to stay
            // below the type's range.
            if (EnforceSequentialValues)
            {
                ++lastIndex;
                var nextValue = Convert.ToInt32(ConvertIndexValue(_selectorModel.ValueType, lastIndex), CultureInfo.CurrentCulture);
                canAdd = (lastIndex == nextValue);
            }
            else
            {
                canAdd = EditableSelectorInfoItems.Count < _ops.Range;
            }

            if (!canAdd)
            {
                Error = LocalizedStrings.SelectorItemsEditControlDataModel_UnableToAddMoreValuesError;
            }

            return canAdd;
        }

        /// <summary>
        /// The first item becomes current as soon as the list is no longer empty. The item
        /// subscriptions follow the items added and removed, and the order-index boxes are
        /// renumbered because positions may have shifted.
        /// </summary>
        private void OnEditableSelectorInfoItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_currentIndex == -1 && EditableSelectorInfoItems.Count > 0)
            {
                _currentIndex = 0;
            }

            if (e.OldItems != null)
            {
                foreach (var oldInfo in e.OldItems)
                {
                    ((SelectorInfoDataModel)oldInfo).PropertyChanged -= OnSelectorInfoPropertyChanged;
                }
            }

            if (e.NewItems != null)
            {
                foreach (var newInfo in e.NewItems)
                {
                    ((SelectorInfoDataModel)newInfo).PropertyChanged += OnSelectorInfoPropertyChanged;
                }
            }

            NotifyPropertyChanged("AllowValueReordering");
            ResetOrderIndexes();
        }

        /// <summary>
        /// Reacts to a user edit of one item's Value, DisplayValue or DisplayValueOverride. A
        /// duplicate or invalid entry is repaired, either by restoring the old entry or by
        /// generating a new unique one. The result is then written to the matching model item.
        /// Changes raised while a transaction is running are not handled here.
        /// </summary>
        private void OnSelectorInfoPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var element = (Element)_selectorModel;
            var info = (SelectorInfoDataModel)sender;

            // During a rollback, the remembered old display texts are cleared so a later edit does
            // not revert to text from the undone state.
            if (element.TransactionManager.IsTransacting)
            {
                if (element.TransactionManager.IsInRollback && e.PropertyName == "DisplayValue")
                {
                    info.OldDisplayValue = null;
                }

                if (element.TransactionManager.IsInRollback && e.PropertyName == "DisplayValueOverride")
                {
                    info.OldDisplayValueOverride = null;
                }

                return;
            }

            // Validation runs on the whole list. Only an error found on this same item is repaired
            // below.
            var dataValidationResult = SelectorInfoValidator.ValidateDataCore(_selectorModel,
                                                                              _ops,
                                                                              _editableSelectorInfoItems);

            // Clear any error if necessary
            if (dataValidationResult.Error == SelectorInfoError.None)
            {
                Error = null;
            }

            if (e.PropertyName == "Value")
            {
                if (dataValidationResult.Error == SelectorInfoError.CannotParseValue)
                {
                    // For numeric types, text that can't be parsed is clamped into the type's
                    // range. Non-numeric types with a parse error stop here without writing to the
                    // model.
                    if (Owner.ValueType.IsIntegerOrFixedPoint() || Owner.ValueType.IsFloatingPoint())
                    {
                        if (info != null && dataValidationResult.SelectorInfo == info)
                        {
                            var newValueString = info.Value != null ? info.Value.ToString() : string.Empty;
                            // A new object serves as a marker that can't equal any real value, so
                            // the reference check below can tell when the text could not be
                            // clamped.
                            var nullValue = new object();
                            var clampedValue = NumericRangeHelpers.ClampToRange(newValueString, Owner.ValueType, nullValue);

                            if (ReferenceEquals(clampedValue, nullValue))
                            {
                                // The previous value is restored when one exists. Otherwise the
                                // item gets the next free value after first being set to -1, so
                                // the final assignment is a real change.
                                if (info.OldValue != null)
                                {
                                    // Reset the value back to prior because the new one could not be clamped in the range
                                    info.Value = info.OldValue;
                                }
                                else
                                {
                                    // This sets the Value to something invalid which forces it to update
                                    info.Value = -1;
                                    // Reset the value back to the next value
                                    info.Value = GetNextInfo(Owner.ValueType).Value;
                                }
                            }
                            else
                            {
                                info.Value = clampedValue.ToString();
                            }
                        }

                        return;
                    }
                }
                else if (dataValidationResult.Error == SelectorInfoError.DuplicateValue)
                {
                    // Repairs only when the flagged item has this item's value. Without a usable
                    // previous value, or when that value is now held by another item, the next
                    // unique value is generated. If generating fails to find a different value, an
                    // error is shown instead.
                    if (dataValidationResult.SelectorInfo.Value.Equals(info.Value))
                    {
                        if (info.OldValue == null ||
                            info.OldValue.ToString().IsEmpty() ||
                                ListHelper.Find(_editableSelectorInfoItems, infoItem => infoItem.Value.Equals(info.OldValue)) != null)
                        {
                            var newValue = SelectorHelpers.GetNextUniqueValue(_selectorModel, info.Value, _ops);
                            if (newValue.Equals(info.Value))
                            {
                                Error = LocalizedStrings.SelectorItemsEditControlDataModel_DuplicateValuesNotAllowedError;
                            }
                            else
                            {
                                info.Value = newValue;
                            }
                        }
                        else
                        {
                            info.Value = info.OldValue;
                        }
                    }
                }

                // If items are not the same then we need to update the index value as it can freely change
                if (IsComboBox)
                {
                    // If we are not enforcing match values, then it means index can change
                    if (!EnforceValuesMatchItems)
                    {
                        // A combo box writes to the model here only when values may differ from
                        // the item text. Other selectors write only when the value already has the
                        // model's value type.
                        CommitIndexTextBoxValue(info, info.Value);
                    }
                }
                else if (info.Value.GetValriTor() == _selectorModel.ValueType)
                {
                    CommitIndexTextBoxValue(info, info.Value);
                }
            }
            else
            {
                if (e.PropertyName == "DisplayValue")
                {
                    // A duplicate display text is replaced by the previous text when there was
                    // one. Otherwise a new unique text is made from it.
                    if (dataValidationResult.Error == SelectorInfoError.DuplicateDisplayValue)
                    {
                        if (dataValidationResult.SelectorInfo.DisplayValue.Equals(info.DisplayValue))
                        {
                            if (info.OldDisplayValue == null ||
                                info.OldDisplayValue.ToString().IsEmpty())
                            {
                                info.DisplayValue = SelectorHelpers.GetNextUniqueDisplayValue(_selectorModel.SelectorInfos, info.DisplayValue.ToString(), false);
                            }
                            else
                            {
                                info.DisplayValue = info.OldDisplayValue;
                            }
                        }
                    }

                    CommitDisplayTextBoxValue(info, info.DisplayValue);
                }
                else if (e.PropertyName == "DisplayValueOverride")
                {
                    if (dataValidationResult.Error == SelectorInfoError.DuplicateDisplayValueOverride)
                    {
                        if (info.OldDisplayValueOverride == null ||
                            info.OldDisplayValueOverride.ToString().IsEmpty())
                        {
                            info.DisplayValueOverride = SelectorHelpers.GetNextUniqueDisplayValue(_selectorModel.SelectorInfos, info.DisplayValueOverride.ToString(), true);
                        }
                        else
                        {
                            info.DisplayValueOverride = info.OldDisplayValueOverride;
                        }
                    }

                    // In a radio group that enforces matching, the display text always follows the
                    // override text.
                    if (EnforceValuesMatchItems && IsRadioButtonGroup)
                    {
                        if (info.DisplayValue != info.DisplayValueOverride)
                        {
                            info.DisplayValue = info.DisplayValueOverride;
                        }
                    }

                    CommitDisplayValueOverrideTextBoxValue(info);
                }
            }
        }

        /// <summary>
        /// Writes every field of the edited item to the model item at the same position. This
        /// relies on the editable list and the model's SelectorInfos having the same order.
        /// </summary>
        private void CommitIndexTextBoxValue(SelectorInfoDataModel info, object value)
        {
            var modelElement = (Element)_selectorModel;
            int currentIndex = EditableSelectorInfoItems.IndexOf(info);
            ISelectorInfoModel model = _selectorModel.SelectorInfos.ElementAt(currentIndex);

            using (var transaction = modelElement.TransactionManager.BeginTransaction("Update Selector Items", TransactionPurpose.Model))
            {
                model.Value = value;
                model.DisplayValueOverride = info.DisplayValueOverride;
                model.DisplayValue = info.DisplayValue;
                if (model is ISelectorInfoControlModel control)
                {
                    control.IsEnabled = info.IsEnabled;
                }

                UpdateModelCheckboxValues();
                UpdateEnumModelDataType();

                transaction.Commit();
            }
        }

        /// <summary>
        /// The model item is found by the first editable item whose display text equals this one.
        /// That only picks the right item while display texts are unique. When values must match
        /// the text, the value is set from the display text, except in a radio group.
        /// </summary>
        private void CommitDisplayTextBoxValue(SelectorInfoDataModel info, object value)
        {
            using (TransactionManager.BeginAtomicAction())
            {
                var modelElement = (Element)_selectorModel;

                var currentIndex = EditableSelectorInfoItems.IndexOf((infoItem) => infoItem.DisplayValue.Equals(info.DisplayValue));
                var model = _selectorModel.SelectorInfos.ElementAt(currentIndex);
                using (var transaction = modelElement.TransactionManager.BeginTransaction("Update Selector Items", TransactionPurpose.Model))
                {
                    model.Value = EnforceValuesMatchItems && !IsRadioButtonGroup ? info.DisplayValue : info.Value;
                    model.DisplayValueOverride = info.DisplayValueOverride;
                    model.DisplayValue = value;
                    if (model is ISelectorInfoControlModel control)
                    {
                        control.IsEnabled = info.IsEnabled;
                    }
                    UpdateModelCheckboxValues();
                    UpdateEnumModelDataType();
                    transaction.Commit();
                }
            }
        }

        /// <summary>
        /// Same write-back as above, but the item is found by its override text and the checkbox
        /// flags are not touched. Raising EditableSelectorInfoItems afterwards makes bindings read
        /// the list again.
        /// </summary>
        private void CommitDisplayValueOverrideTextBoxValue(SelectorInfoDataModel info)
        {
            var modelElement = (Element)_selectorModel;
            int currentIndex = EditableSelectorInfoItems.IndexOf((infoItem) => infoItem.DisplayValueOverride.Equals(info.DisplayValueOverride));
            ISelectorInfoModel model = _selectorModel.SelectorInfos.ElementAt(currentIndex);

            using (var transaction = modelElement.TransactionManager.BeginTransaction("Update Selector Items", TransactionPurpose.Model))
            {
                model.Value = info.Value;
                model.DisplayValueOverride = info.DisplayValueOverride;
                model.DisplayValue = info.DisplayValue;
                if (model is ISelectorInfoControlModel control)
                {
                    control.IsEnabled = info.IsEnabled;
                }

                UpdateEnumModelDataType();

                transaction.Commit();
            }

            NotifyPropertyChanged("EditableSelectorInfoItems");
        }

        /// <summary>
        /// Adds one model info built from the new item. It does not touch the editable list, which
        /// is rebuilt when the model reports the added component.
        /// </summary>
        private void UpdateModelElementsForAddOperation(SelectorInfoDataModel info)
        {
            var element = (Element)_selectorModel;
            var transactionPurpose = TransactionPurpose.Model;

            if (_transactionHelper != null)
            {
                transactionPurpose = TransactionPurpose.ModelWithUndo;
            }

            using (var transaction = element.TransactionManager.BeginTransaction("Add a new Selector Item", transactionPurpose))
            {
                var newInfo = BuildSelectorInfoModel(info);
                if (newInfo is ISelectorInfoControlModel infoControl)
                {
                    infoControl.IsEnabled = info.IsEnabled;
                }

                _selectorModel.AddSelectorInfo(newInfo);
                UpdateModelCheckboxValues();
                UpdateEnumModelDataType();
                transaction.Commit();
            }
        }

        private void UpdateModelElementsForDeleteOperation(int deleteIndex)
        {
            var modelElement = (Element)_selectorModel;
            var transactionPurpose = TransactionPurpose.Model;

            if (_transactionHelper != null)
            {
                transactionPurpose = TransactionPurpose.ModelWithUndo;
            }

            using (var transaction = modelElement.TransactionManager.BeginTransaction("Delete one selector item and update remaining items", transactionPurpose))
            {
                var models = _selectorModel.SelectorInfos.ToList();
                // Before the removal, every model item after the deleted one gets the value one
                // lower in sequence. With values 0, 1, 2, 3 and index 1 deleted, items 2 and 3
                // become 1 and 2, and then item 1 is removed.
                if (EnforceSequentialValues
                    && !IsComboBox)
                {
                    object value;
                    _ops.TryConvert(deleteIndex, out value);

                    for (var i = deleteIndex + 1; i < models.Count; ++i)
                    {
                        models[i].Value = value;
                        value = _ops.Increment(value);
                    }
                }

                var infoModel = models[deleteIndex];
                _selectorModel.RemoveSelectorInfo(infoModel);

                UpdateModelCheckboxValues();
                UpdateEnumModelDataType();
                transaction.Commit();
            }
        }

        /// <summary>
        /// Applies a finished drag to the model. Only an end position inside the component
        /// collection is accepted, so a drag that never reached DragOver (end index -1) changes
        /// nothing.
        /// </summary>
        private void UpdateModelElementsForChangeOrderOperation(int dragStartIndex, int dragEndIndex)
        {
            var selectorItems = ((Element)_selectorModel).Components as OwnerComponentCollection;
            if (selectorItems != null
                && dragEndIndex >= default(int)
                && dragEndIndex < selectorItems.Count)
            {
                ((Element)_selectorModel).TransactionManager.TransactWhenPossible("update selector model list and value", TransactionPurpose.ModelWithUndo, () =>
                {
                    // Sequential rings and enums renumber the items between the start and end
                    // positions. The dragged item takes the end index, and the others shift one
                    // step toward the start. From 1 to 3: item 1 gets 3, item 2 gets 1 and item 3
                    // gets 2.
                    if (((_selectorModel is IRingSelectorModel) && EnforceSequentialValues)
                        || (_selectorModel is IEnumSelectorModel))
                    {
                        _selectorModel.SelectorInfos.ForEach((selectorInfo, index) =>
                        {
                            if (index <= dragEndIndex || index <= dragStartIndex)
                            {
                                if (index >= dragEndIndex || index >= dragStartIndex)
                                {
                                    if (index == dragStartIndex)
                                    {
                                        selectorInfo.Value = DataServices.ConvertData(dragEndIndex, selectorInfo.ValueType);
                                    }
                                    else
                                    {
                                        var delta = dragEndIndex > dragStartIndex ? -1 : 1;
                                        selectorInfo.Value = DataServices.ConvertData(index + delta, selectorInfo.ValueType);
                                    }
                                }
                            }
                        });
                    }

                    // Components that are not selector infos must stay at the end of the
                    // collection. If any of them is not among the last ones, all of them are taken
                    // out, the move is made, and they are added back at the end.
                    var nonSelectorInfoModels = selectorItems.FindAll(element => element as SelectorInfoModel == null);
                    if (nonSelectorInfoModels.Except(selectorItems.GetRange(selectorItems.Count - nonSelectorInfoModels.Count, nonSelectorInfoModels.Count)).Any())
                    {
                        //Moving selectors whilst preserving non-selector components
                        selectorItems.RemoveAll(element => nonSelectorInfoModels.Contains(element));
                        selectorItems.Move(dragEndIndex, selectorItems.ElementAt(dragStartIndex));
                        selectorItems.AddRange(nonSelectorInfoModels);
                    }
                    else
                    {
                        selectorItems.Move(dragEndIndex, selectorItems.ElementAt(dragStartIndex));
                    }

                    UpdateModelCheckboxValues();
                    UpdateEnumModelDataType();
                });
            }
        }

        /// <summary>
        /// Numbers the model items 0, 1, 2 and so on in model order. The model's Value becomes the
        /// new value of the item at the view model's selected index, so the selection stays on the
        /// same item. The enum data type is regenerated in every case.
        /// </summary>
        private void UpdateModelElementsForEnforceSequentialValuesChanged()
        {
            // if it only has one item, the fact that becoming
            // sequential is checked is enough
            if (EnforceSequentialValues && !IsComboBox)
            {
                object value = _ops.Zero;
                var count = 0;
                var selectedIndex = _selectorViewModel.SelectedIndex;
                foreach (var info in _selectorModel.SelectorInfos)
                {
                    info.Value = value;

                    value = _ops.Increment(value);

                    if (selectedIndex == count)
                    {
                        _selectorModel.Value = info.Value;
                    }

                    ++count;
                }
            }

            UpdateEnumModelDataType();
        }

        private void UpdateModelElementsForEnforceValuesMatchItemsChanged()
        {
            var element = (Element)_selectorModel;
            var transactionPurpose = TransactionPurpose.Model;

            if (_transactionHelper != null)
            {
                transactionPurpose = TransactionPurpose.ModelWithUndo;
            }

            using (var transaction = element.TransactionManager.BeginTransaction("Enforce values match items", transactionPurpose))
            {
                // if the user just checked Match Values, we need to make sure that all the items
                // values are the same as their displays
                if (EnforceValuesMatchItems)
                {
                    // For a combo box each value becomes its display text, and the selected item's
                    // new value becomes the model's Value.
                    if (IsComboBox)
                    {
                        var count = 0;
                        var selectedIndex = _selectorViewModel.SelectedIndex;
                        foreach (var info in _selectorModel.SelectorInfos)
                        {
                            info.Value = info.DisplayValue;
                            if (selectedIndex == count)
                            {
                                _selectorModel.Value = info.Value;
                            }

                            ++count;
                        }
                    }
                    else
                    {
                        if (IsRadioButtonGroup)
                        {
                            // For a radio group, repeated override texts are first renamed to
                            // unique names, and then each display text is set from its override.
                            // Two overrides both "A" keep "A" for the first, and the second gets a
                            // name from UniqueNameHelpers.
                            var displayValues = new HashSet<String>();
                            foreach (var info in _selectorModel.SelectorInfos)
                            {
                                if (!displayValues.Add(info.DisplayValueOverride.ToString()))
                                {
                                    var uniqueName = UniqueNameHelpers.CreateUniqueName(displayValues, info.DisplayValueOverride.ToString());
                                    displayValues.Add(uniqueName);
                                    info.DisplayValueOverride = uniqueName;
                                }

                                info.DisplayValue = info.DisplayValueOverride;
                            }
                        }
                    }
                }

                // only need to update checkboxes
                // The values do not need to be updated because they are not
                // saved in the model when they are false.
                UpdateModelCheckboxValues();
                UpdateEnumModelDataType();
                transaction.Commit();
            }
        }

        /// <summary>
        /// The element type comes from GetElementType, and the item value is converted to that
        /// type.
        /// </summary>
        private ISelectorInfoModel BuildSelectorInfoModel(SelectorInfoDataModel info)
        {
            var infoModel = _selectorModel.CreateInfoModel();
            infoModel.DisplayValueOverride = info.DisplayValueOverride;
            infoModel.DisplayValue = info.DisplayValue;
            infoModel.ValueType = GetElementType(_selectorModel.ValueType);

            infoModel.Value = ConvertInfoValue(infoModel.ValueType, info);

            return infoModel;
        }

        /// <summary>
        /// Enumerations are reduced to their data type, and arrays to their element type. Any other
        /// type is returned as given.
        /// </summary>
        private ValriTor GetElementType(ValriTor valueType)
        {
            if (valueType.IsEnumeration())
            {
                valueType = valueType.GetDataType();
            }
            else
            {
                valueType = valueType.GetElementTypeIfArray();
            }

            return valueType;
        }

        /// <summary>
        /// Updates the Model structure to reflect the EnforceSequentialValues setting.
        /// </summary>
        private void UpdateModelCheckboxValues()
        {
            // Writes the inverse of the view flags to the model: AllowNonSequentialValues for a
            // ring and AllowDifferentText for a combo box or radio group. Other kinds are left
            // alone.
            IComboBoxSelectorModel comboBoxSelectorModel = _selectorModel as IComboBoxSelectorModel;
            IRingSelectorModel ringSelectorModel = _selectorModel as IRingSelectorModel;
            IRadioButtonSelectorModel radioButtonSelectorModel = _selectorModel as IRadioButtonSelectorModel;

            if (ringSelectorModel != null)
            {
                ringSelectorModel.AllowNonSequentialValues = !EnforceSequentialValues;
            }

            if (comboBoxSelectorModel != null)
            {
                comboBoxSelectorModel.AllowDifferentText = !EnforceValuesMatchItems;
            }

            if (radioButtonSelectorModel != null)
            {
                radioButtonSelectorModel.AllowDifferentText = !EnforceValuesMatchItems;
            }
        }

        /// <summary>
        /// For enum selectors only, it rebuilds the enum type from the current items and applies
        /// it. It then turns off adapting to the diagram type on the visual model.
        /// </summary>
        private void UpdateEnumModelDataType()
        {
            var enumModel = _selectorModel as IEnumSelectorModel;
            if (enumModel != null)
            {
                var newType = SelectorHelpers.RegenerateEnumType(enumModel);
                enumModel.UpdateDataType(enumModel, newType);
                DisableAdaptToTypeIfIndicator();
            }
        }

        private void DisableAdaptToTypeIfIndicator()
        {
            var visualModel = _selectorModel as VisualModel;
            if (visualModel != null)
            {
                visualModel.ToBindable().SetAdaptToDiagramTypeOnRoot(false);
            }
        }

        /// <summary>
        /// Sets all the values to be sequential.  This is for when an item is deleted.
        /// </summary>
        private void ChangeAllValuesToBeSequential()
        {
            // Changes only the editable copies, starting at the numeric Zero and incrementing once
            // per item. Combo boxes are skipped.
            if (!IsComboBox)
            {
                var value = _ops.Zero;
                foreach (var info in EditableSelectorInfoItems)
                {
                    info.Value = value;
                    value = _ops.Increment(value);
                }
            }
        }

        /// <summary>
        /// Unhooks the list and its items, then sets the cache to null. Raising
        /// EditableSelectorInfoItems makes bindings read it again, which rebuilds it from the
        /// model.
        /// </summary>
        private void ResetEditableSelectorInfoItems()
        {
            if (_editableSelectorInfoItems != null)
            {
                _editableSelectorInfoItems.CollectionChanged -= OnEditableSelectorInfoItemsCollectionChanged;
                foreach (var info in _editableSelectorInfoItems)
                {
                    info.PropertyChanged -= OnSelectorInfoPropertyChanged;
                }
            }

            _editableSelectorInfoItems = null;
            NotifyPropertyChanged("EditableSelectorInfoItems");
        }

        /// <summary>
        /// The checks run in a fixed order, and a model that implements several of these interfaces
        /// gets the first kind that matches. A model that matches none raises an ArgumentException.
        /// </summary>
        private static SelectorModelKind GetSelectorModelKind(ISelectorModel selectorModel)
        {
            if (selectorModel is IRadioButtonSelectorModel)
            {
                return SelectorModelKind.RadioButton;
            }

            if (selectorModel is IEnumSelectorModel)
            {
                return SelectorModelKind.Enum;
            }

            if (selectorModel is IRingSelectorModel)
            {
                return SelectorModelKind.Ring;
            }

            if (selectorModel is IComboBoxSelectorModel)
            {
                return SelectorModelKind.ComboBox;
            }

            if (selectorModel is IDropDownSelectorModel)
            {
                return SelectorModelKind.DropDown;
            }

            if (selectorModel is IListBoxSelectorModel)
            {
                return SelectorModelKind.ListBox;
            }

            throw new ArgumentException("Unknown selector model: " + selectorModel);
        }

        /// <summary>
        /// Keeps track of the last transaction that was made for purposes of reordering labels
        /// </summary>
        private ICompletedTransaction LastTransaction { get; set; }

        /// <summary>
        /// End the dragging 
        /// </summary>
        public void EndDrag()
        {
            // Does nothing unless a drag was started. It writes the drag's start-to-end move into
            // the model and ends the interactive transaction. Clearing the helper afterwards
            // returns later transactions to the Model purpose.
            if (_transactionHelper != null)
            {
                LastTransaction = null;
                UpdateModelElementsForChangeOrderOperation(_dragStartIndex, _dragEndIndex);
                TransactionManager.EndInteractiveTransaction(_transactionHelper, false);
                _transactionHelper = null;
            }
        }

        /// <summary>
        /// Start the dragging operation
        /// </summary>
        public void StartDrag(SelectorInfoDataModel item)
        {
            // The dragged item is found by its display text. Starting the interactive transaction
            // sets the helper, so edits during the drag use undoable transactions.
            _draggingItem = item;
            _dragEndIndex = -1;
            _dragStartIndex = EditableSelectorInfoItems.IndexOf(infoItem => infoItem.DisplayValue.Equals(_draggingItem.DisplayValue));
            Log.Assert(582749891, _transactionHelper == null, "Should be null");
            _transactionHelper = new InteractiveTransactionHelper();
            TransactionManager.BeginInteractiveTransaction("Reorder", _transactionHelper);
        }

        /// <summary>
        /// Triggered when the mouse is dragged over an index for the ListBox
        /// </summary>
        public void DragOver(int overIndex)
        {
            // Nothing changes when the pointer is over the item's current position.
            var currentIndex = EditableSelectorInfoItems.IndexOf(infoItem => infoItem.DisplayValue.Equals(_draggingItem.DisplayValue));
            if (overIndex == currentIndex)
            {
                return;
            }

            using (var atomicAction = TransactionManager.BeginAtomicAction())
            {
                // The previous preview move is reverted before the new one is made, so only one
                // move from the original order is ever pending. The item is looked up again
                // because its position may have changed.
                if (LastTransaction != null)
                {
                    LastTransaction.RevertCommittedNestedTransaction();
                    LastTransaction = null;
                    currentIndex = EditableSelectorInfoItems.IndexOf(infoItem => infoItem.DisplayValue.Equals(_draggingItem.DisplayValue));
                }

                using (var transaction = TransactionManager.BeginTransaction("Reorder Selector Items", TransactionPurpose.ModelWithUndo))
                {
                    transaction.AddTag(new SelectorInfoReorderTag());
                    EditableSelectorInfoItems.Move(currentIndex, overIndex);
                    // The committed transaction is kept so that the next DragOver can revert it.
                    LastTransaction = transaction.Commit();
                }

                _dragEndIndex = overIndex;
            }
        }

        /// <summary>
        /// Called whenever a property is changed
        /// </summary>
        /// <param name="modelElement">Element being modified</param>
        /// <param name="propertyName">Name of changed property</param>
        /// <param name="transactionItem">The transaction item</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // When a model item's Value changes, the editable item with the same display text
            // takes the new value. Other properties are ignored.
            var infoModel = modelElement as ISelectorInfoModel;
            if (infoModel != null && propertyName == "Value")
            {
                var dataModel = EditableSelectorInfoItems.FirstOrDefault(infoDataModel => infoDataModel.DisplayValue == infoModel.DisplayValue);
                if (dataModel != null)
                {
                    dataModel.Value = infoModel.Value;
                }
            }
        }

        /// <summary>
        /// Called when a child component is added
        /// </summary>
        /// <param name="owner">Owner of added child</param>
        /// <param name="newComponent">What was added.</param>
        /// <param name="insertedAtIndex">Where added in the collection</param>
        /// <param name="transactionItem">Transaction item for this change</param>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            // New model infos are observed too. The editable list is discarded so it is rebuilt
            // with the new item.
            if (newComponent is ISelectorInfoModel)
            {
                newComponent.AddObserver(this);
                ResetEditableSelectorInfoItems();
            }
        }

        /// <summary>
        /// Called when a child component is removed
        /// </summary>
        /// <param name="owner">Owner of removed child</param>
        /// <param name="oldComponent">What was removed.</param>
        /// <param name="transactionItem">Transaction item for this change</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            // Stops observing the removed info and discards the editable list so it is rebuilt
            // without that item.
            if (oldComponent is ISelectorInfoModel)
            {
                oldComponent.RemoveObserver(this);
                ResetEditableSelectorInfoItems();
            }
        }
    }
}
