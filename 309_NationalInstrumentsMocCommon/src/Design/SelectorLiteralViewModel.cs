using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using Point = System.Windows.Point;
using Rect = System.Windows.Rect;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// Base class for selector literals
    /// </summary>
    public abstract class SelectorLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper, IDataTypeGalleryEditor, ISelectorEditItemsViewModel, INumericLiteralFormatHelper
    {
        /// <summary>
        /// Initializes a new instance of the SelectorLiteralViewModel class.
        /// </summary>
        /// <param name="literal">Literal model</param>
        protected SelectorLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
            //Initialize backing values
            _backingCollection = new RangeObservableCollection<SelectorInfo>();
            // Display formatter shared by every value this literal shows, unless a subclass
            // overrides GetFormatter.
            _generalFormatter = new LVValueFormatter { Format = NationalInstruments.Controls.Converters.ValueFormatterConverter.DefaultLVFormatterSuffix };
            // The two dictionaries map model entries and their visuals both ways and must always
            // be updated together; the removal path looks up the visual by model, and XAML
            // generation emits only visuals that have a model entry.
            _selectorEntries = new Dictionary<ISelectorInfoModel, SelectorInfo>();
            _selectorInfoToEntryDictionary = new Dictionary<SelectorInfo, ISelectorInfoModel>();

            // The observer is added to the selector behavior before any view exists, so component
            // added and removed notifications start flowing even while the control was never
            // shown.
            ISelectorModel selectorModelBehavior = GetSelectorModelBehavior();
            NotificationManager.AddObserver(selectorModelBehavior as Element, this);
            // Starts false so that the first UpdateDropDownEnabled call with entries present
            // pushes the attached property onto the control.
            _dropdownEnabled = false;
        }

        /// <summary>
        /// Gets the property defining allowed undefined values.
        /// </summary>
        public virtual bool AllowUndefinedValueEntry => false;

        /// <summary>
        /// Gets a value indicating whether this literal is resizable inside arrays
        /// </summary>
        public override bool ResizableInsideArray => true;

        /// <summary>
        /// Gets the margin to use around the combo box content.
        /// This takes space for the nub a hole into account.
        /// </summary>
        public virtual Thickness ContentMargin
        {
            get
            {
                if (ShowNub)
                {
                    // The right margin is 8 wider than the no-nub case (19 versus 11) to leave
                    // room for the nub drawn on the right edge.
                    return new Thickness(15, 0, 19, 0);
                }
                else
                {
                    return new Thickness(15, 0, 11, 0);
                }
            }
        }

        /// <summary>
        /// Gets the resize directions.
        /// </summary>
        public override ResizeDirections ResizeDirections => !Resizable ? ResizeDirections.None : ResizeDirections.Left | ResizeDirections.Right;

        /// <summary>
        /// Gets the display value.
        /// </summary>
        public string ComboBoxValue => Convert.ToString(Literal.Data, System.Globalization.CultureInfo.InvariantCulture);

        /// <summary>
        /// Gets the underlying selector constant UI control
        /// </summary>
        protected SelectorConstantControl ConstantControl { get; set; }

        #region Internal overrides

        /// <summary>
        /// Set up the bindings for the selector control
        /// </summary>
        /// <param name="control">The control to hold the data.</param>
        protected virtual void SetupView(SelectorConstantControl control)
        {
            // Binds by property name, so AllowUndefinedValueEntryPropertyName must match the
            // AllowUndefinedValueEntry property exactly or the binding silently finds nothing.
            control.SetBinding(SelectorConstantControl.AllowUndefinedValueEntryProperty, new Binding(AllowUndefinedValueEntryPropertyName));

            // Attach the selectors that were added while the designer was closed.
            AddSelectorInfoComponents();

            // Must run after the entries are loaded, otherwise the count is still zero and the
            // drop-down stays disabled.
            UpdateDropDownEnabled();
        }

        private void UpdateDropDownEnabled()
        {
            bool canOpenDropDown = _backingCollection.Count > 0;
            // Does nothing until the control exists; the cached flag stops the attached property
            // from being set again when the enabled state has not changed.
            if (ConstantControl != null && _dropdownEnabled != canOpenDropDown)
            {
                _dropdownEnabled = canOpenDropDown;

                SelectorConstantAttachedProperties.SetDropDownEnabled(ConstantControl, canOpenDropDown);
            }
        }

        private ISelectorModel GetSelectorModelBehavior()
        {
            // A direct cast: Model must be the MocCommon Literal or this throws, while a behavior
            // that is not a selector gives null.
            NationalInstruments.MocCommon.SourceModel.Literal literal = (NationalInstruments.MocCommon.SourceModel.Literal)Model;
            return literal.ModelBehavior as ISelectorModel;
        }

        /// <summary>
        /// If the EditControl has not been initialized when edit view mode is changed, it will call SetupView.
        /// </summary>
        public override object Content
        {
            get
            {
                if (ConstantControl == null)
                {
                    ConstantControl = new SelectorConstantControl();
                    // Resources are added before SetupView so the combo box template can resolve
                    // both brushes as soon as it is bound.
                    ConstantControl.Resources.Add(ComboBoxHighlightColorBrushResourceName, DataTypeColorBrush);
                    ConstantControl.Resources.Add(ComboBoxItemSelectedBackgroundResourceName, OpaqueDataTypeBrush);

                    SetupView(ConstantControl);

                    if (ParentViewModel != null)
                    {
                        // Inside a literal parent such as an array the nub is hidden; a standalone
                        // literal, including one with no parent yet, shows it.
                        ShowNub = !(ParentViewModel is LiteralParentViewModel);
                    }
                    else
                    {
                        ShowNub = true;
                    }
                }

                return ConstantControl;
            }
        }

        private Brush DataTypeColorBrush
        {
            get
            {
                return Host.GetSharedExportedValue<StockDiagramUIResources>().TypeToBrush(this, DataType).Brush;
            }
        }

        private Brush OpaqueDataTypeBrush
        {
            get
            {
                // Cloned before the opacity change because the shared stock brush may be frozen
                // and shared with other elements; freezing the copy lets WPF share it freely. For
                // example opacity 0.25 gives a quarter-strength tint of the type colour.
                var brush = DataTypeColorBrush.Clone();
                brush.Opacity = 0.25;
                brush.Freeze();
                return brush;
            }
        }

        #endregion

        #region Base overrides

        /// <summary>
        /// Gets or sets the value of the model data
        /// </summary>
        public override object Data
        {
            get
            {
                return base.Data;
            }

            set
            {
                // A null value is ignored, so the data can never be cleared through this setter.
                if (value != null)
                {
                    // Converts to the literal's runtime type using the current culture, so text
                    // such as "1,5" parses differently by locale; a value that cannot be converted
                    // throws here.
                    var convertedData = System.Convert.ChangeType(value, PFTypes.ValriTorToRuntimeType(DataType), System.Globalization.CultureInfo.CurrentCulture);
                    base.Data = convertedData;
                }
            }
        }

        /// <summary>
        /// Gets the converter used for the displayed text.
        /// </summary>
        public IValueConverter TextConverter => new NumericLiteralHelpers.NumericTextConverter(this);

        #endregion

        #region Private members

        private readonly RangeObservableCollection<SelectorInfo> _backingCollection;
        private readonly Dictionary<ISelectorInfoModel, SelectorInfo> _selectorEntries;
        private readonly Dictionary<SelectorInfo, ISelectorInfoModel> _selectorInfoToEntryDictionary;
        protected static readonly string AllowUndefinedValueEntryPropertyName = "AllowUndefinedValueEntry";
        private static readonly string SelectedValuePropertyName = "SelectedValue";
        private static readonly string DataTypePropertyName = "DataType";
        private static readonly string ComboBoxHighlightColorBrushResourceName = "ComboBoxHighlightColorBrush";
        private static readonly string ComboBoxItemSelectedBackgroundResourceName = "ComboBoxItemSelectedBackground";
        private static readonly string SelectorLiteralValueTypeName = "SelectorLiteralValueType";
        private readonly LVValueFormatter _generalFormatter;
        private bool _selectorAdded;
        private bool _selectorRemoved;
        private bool _dropdownEnabled;

        /// <summary>
        /// Edit selector values command.
        /// </summary>
        public static readonly ICommandEx EditSelectorValuesCommand = new ShellRelayCommand { UniqueId = "NISelectorLiteralCommands.EditSelectorValuesCommand", Weight = 0.1 };
        private static readonly string SelectorInfoName = "ItemsSource";

        private int GetIndexForValue(object referenceItem)
        {
            int index = -1;
            if (referenceItem != null && _backingCollection.Any())
            {
                // Only defined entries are matched; the user defined entry is never returned, so
                // -1 means the value is not among the defined entries.
                index = _backingCollection.IndexOf(item => !item.IsUserDefined && referenceItem.Equals(item.Value));
            }

            return index;
        }

        #endregion

        #region Generate Xaml

        /// <summary>
        /// Returns the render data.
        /// </summary>
        public override IEnumerable<RenderData> RenderData => NineGridRenderData;

        /// <summary>
        /// Returns the resource uri for the icon
        /// </summary>
        protected override ResourceUri IconResourceUri
        {
            get
            {
                string literalResourceName = Literal.LiteralModel.GetLiteralResourceBaseName();
                // The second placeholder adds "Orange" for floating point types and nothing
                // otherwise, so both icon variants must exist as resources.
                string resourceUri = "Resources/Diagram/Nodes/{0}Constant{1}";
                return new ResourceUri(
                    typeof(MocCommonResource),
                    string.Format(
                        System.Globalization.CultureInfo.InvariantCulture,
                        resourceUri,
                        literalResourceName,
                        DataType.IsFloatingPoint() ? "Orange" : string.Empty));
            }
        }

        /// <summary>
        /// Gets the nine grid background of the selector, using the no-nub image inside literal parents.
        /// </summary>
        /// <param name="selectorType">Selector type</param>
        /// <returns>The nine grid backed image.</returns>
        protected NineGridData GetSelectorBackground(string selectorType)
        {
            var slicing = LiteralLayoutData.SelectorLiteralForegroundSlicing;
            // Inside literal parents both the image name (with a "_NoNub" suffix) and the slicing
            // switch together, so the two assets must share that naming.
            if (ParentViewModel is LiteralParentViewModel)
            {
                selectorType += "_NoNub";
                slicing = LiteralLayoutData.SelectorLiteralNoNubForegroundSlicing;
            }

            var nineGridData = new ViewModelImageData(this)
            {
                ImageUri =
                    new ResourceUri(
                        assemblyType: typeof(MocCommonResource), path: "Resources/Diagram/Constants/" + selectorType)
            };
            nineGridData.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            nineGridData.Slicing = slicing;

            return nineGridData;
        }

        /// <summary>
        /// Don't use the standard nub-hole drawing, but explicitly define a nineGrid of the
        /// selector.  What used to be called the noNub version.
        /// </summary>
        /// <param name="selectorType">Selector type</param>
        /// <returns>Pass through rendering in nine grid backed image..</returns>
        protected NineGridData GetSelectorBackgroundNineGridData(string selectorType)
        {
            // Always uses the no-nub slicing whatever the parent, unlike GetSelectorBackground.
            var slicing = LiteralLayoutData.SelectorLiteralNoNubForegroundSlicing;

            string resourcePath = "Resources/Diagram/Constants/" + selectorType;

            var nineGridData = new ViewModelImageData(this)
            {
                ImageUri = new ResourceUri(typeof(MocCommonResource), resourcePath)
            };
            nineGridData.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            nineGridData.Slicing = slicing;

            return nineGridData;
        }
        #endregion

        #region User Modification
        /// <summary>
        /// Handles the model changed message
        /// </summary>
        /// <param name="modelElement">The model element that changed.</param>
        /// <param name="propertyName">Named related to the change.</param>
        /// <param name="transactionItem">The transaction item responsible for the change.</param>
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName == AllowUndefinedValueEntryPropertyName)
            {
                NotifyPropertyChanged(AllowUndefinedValueEntryPropertyName);
            }

            if (propertyName == DataTypePropertyName && ConstantControl != null)
            {
                // Brushes are recomputed on a data type change so the highlight colour follows the
                // new type.
                ConstantControl.Resources[ComboBoxHighlightColorBrushResourceName] = DataTypeColorBrush;
                ConstantControl.Resources[ComboBoxItemSelectedBackgroundResourceName] = OpaqueDataTypeBrush;
            }
            else if (propertyName == SelectorLiteralValueTypeName)
            {
                // Deselecting and reselecting makes the selection tool rebuild its view of an
                // element whose value type changed; only done when the element is actually
                // selected.
                var tool = SelectionToolViewModel.GetSelectionTool(this);
                if (tool != null && tool.SelectedElements.Contains(Element))
                {
                    tool.DeselectItem(this);
                    tool.SelectItem(this, false);
                }
            }

            // The base handler runs last, after the local brushes and selection have been
            // refreshed.
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Does the actual work of updating the model in response to the uncommited values changes in the UI
        /// </summary>
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            if (ConstantControl != null)
            {
                if (_selectorAdded || _selectorRemoved)
                {
                    // only entries were removed: fall back to the first entry.
                    bool select = !_selectorAdded && _selectorRemoved;
                    // Marks the selection changes below as coming from this reconciliation instead
                    // of from the user.
                    IsInUserModificationComplete = true;
                    // The index is looked up before any selection changes, from the model data
                    // left over after the edits.
                    var selectedIndex = GetIndexForValue(((ILiteralModel)Model).Data);

                    if (_backingCollection.Any())
                    {
                        // A first entry with a null value is treated as a placeholder; when the
                        // data matches nothing, the second entry is chosen instead, which needs at
                        // least two entries.
                        if (selectedIndex == -1 && _backingCollection[0].Value == null && _backingCollection.Count > 1)
                        {
                            // the value is not in the list and the first entry has no value, select the second entry.
                            ConstantControl.SelectedItem = _backingCollection[1];
                        }
                        else if (selectedIndex >= 0 && _backingCollection[selectedIndex].IsUserDefined && !AllowUndefinedValueEntry)
                        {
                            // we shouldn't allow user defined value and we had a user defined value in our data coming in, just select the first item.
                            ConstantControl.SelectedItem = _backingCollection[0];
                        }
                        else if (selectedIndex != -1)
                        {
                            // The model value is still present, so it is reselected at its new
                            // position after the inserts or removals.
                            ConstantControl.SelectedItem = _backingCollection[selectedIndex];
                        }
                        else if (select)
                        {
                            // Reached only when entries were removed and none added and the value
                            // no longer matches; if nothing matches after an add, the selection is
                            // left as it is.
                            ConstantControl.SelectedItem = _backingCollection[0];
                        }
                    }

                    // The flags are cleared even when there is no control, so pending add or
                    // remove state never carries into the next edit.
                    IsInUserModificationComplete = false;
                }
            }

            _selectorAdded = false;
            _selectorRemoved = false;
        }

        /// <summary>
        /// Adds the view model for the new component
        /// </summary>
        /// <param name="owner">Owner component</param>
        /// <param name="newComponent">New component</param>
        /// <param name="insertedAtIndex">Index at which it was inserted</param>
        /// <param name="transactionItem">Transaction item</param>
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);

            if (newComponent is ISelectorInfoModel)
            {
                _selectorAdded = true;
                // Reconciliation is deferred to UserModificationComplete so that several adds and
                // removes in one transaction are handled once.
                NeedUserModificationComplete();

                AddSelectorInfo(newComponent as ISelectorInfoModel);

                // Notifies only when the new entry's value equals the literal's data, because only
                // then does the shown selection change; a null entry value would throw here.
                if (((newComponent as ISelectorInfoModel).Value).Equals(Literal.Data))
                {
                    NotifyPropertyChanged(SelectedValuePropertyName);
                }
            }
        }

        /// <summary>
        /// Adds the selector info as a child of this view model
        /// </summary>
        /// <param name="selectorInfoEntry">Information about the selector.</param>
        private void AddSelectorInfo(ISelectorInfoModel selectorInfoEntry)
        {
            // Entries that are already known are skipped, so an entry loaded by
            // AddSelectorInfoComponents and then reported as added is not inserted twice.
            if (!_selectorEntries.ContainsKey(selectorInfoEntry))
            {
                var infoVisual = GetSelectorInfo(selectorInfoEntry);
                Log.Assert(2571690174u, infoVisual != null, "invalid info visual");

                // Position comes from the model's ordering, matched by display value, so two
                // entries with the same display text resolve to the first.
                int indexWithoutCustomValue = GetSelectorModelBehavior().SelectorInfos.IndexOf(
                    selectorInfo => selectorInfo.DisplayValue.Equals(infoVisual.DisplayValue));

                // Find the user defined entry in the backing collection.
                int indexOfUserDefdSelector = _backingCollection.FindIndex(v => v.IsUserDefined);

                // Account for that the user written value may be written after the inserted value.
                if (indexOfUserDefdSelector != -1 && indexOfUserDefdSelector <= indexWithoutCustomValue)
                {
                    // The model has no user defined entry, so any such visual before or at the
                    // insert point moves the target one place later. For example, a user entry at
                    // 0 and model index 2 gives insert index 3.
                    indexWithoutCustomValue++;
                }

                _backingCollection.Insert(indexWithoutCustomValue, infoVisual);
                _selectorEntries.Add(selectorInfoEntry, infoVisual);
                _selectorInfoToEntryDictionary.Add(infoVisual, selectorInfoEntry);
                // The first entry added can turn the drop-down on.
                UpdateDropDownEnabled();
            }
        }

        /// <summary>
        /// Go through all the SelectorInfoModels in the selector controller and process them
        /// </summary>
        private void AddSelectorInfoComponents()
        {
            var newSelectorInfoVMs = new List<SelectorInfo>();
            // Runs once when the view is first created; entries already tracked, such as one
            // reported as added before, are skipped.
            foreach (var selectorInfoEntry in ((Element)GetSelectorModelBehavior()).Components.OfType<ISelectorInfoModel>())
            {
                if (_selectorEntries.ContainsKey(selectorInfoEntry))
                {
                    continue;
                }

                SelectorInfo infoVisual = GetSelectorInfo(selectorInfoEntry);
                Log.Assert(1134541082u, infoVisual != null, "invalid info visual");
                newSelectorInfoVMs.Add(infoVisual);
                _selectorEntries.Add(selectorInfoEntry, infoVisual);
                _selectorInfoToEntryDictionary.Add(infoVisual, selectorInfoEntry);
            }

            // Added in one range operation so bound views get a single collection change.
            _backingCollection.AddRange(newSelectorInfoVMs);
        }

        /// <summary>
        /// Gets the visual representation of the selector info
        /// </summary>
        /// <param name="selectorInfoEntry">The selector info data</param>
        /// <returns>The selector info visual element</returns>
        private SelectorInfo GetSelectorInfo(ISelectorInfoModel selectorInfoEntry)
        {
            // Reuses the info view model if one is already registered for the entry, so the same
            // SelectorInfo instance serves as the dictionary key.
            SelectorLiteralInfoViewModel modelForModel = EditControl.FindOrCreateViewModelForModel(this, (Element)selectorInfoEntry) as SelectorLiteralInfoViewModel;
            if (modelForModel != null)
            {
                return modelForModel.Content;
            }

            return null;
        }

        /// <summary>
        /// Called when a component is about to be removed
        /// </summary>
        /// <param name="owner">Owner element</param>
        /// <param name="oldComponent">The childComponent that was removed</param>
        /// <param name="transactionItem">Transaction item</param>
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);

            ISelectorInfoModel selectorEntry = oldComponent as ISelectorInfoModel;
            if (selectorEntry != null)
            {
                _selectorRemoved = true;
                NeedUserModificationComplete();

                // An entry that was never tracked has no visual to remove.
                SelectorInfo selectorInfoVisual;
                _selectorEntries.TryGetValue(selectorEntry, out selectorInfoVisual);

                IModelNotificationManager manager = ((Element)selectorEntry).GetModelNotificationManager();

                // Stop observing the removed entry.
                manager?.RemoveObserver((Element)selectorEntry, this);

                if (selectorInfoVisual != null)
                {
                    _backingCollection.Remove(selectorInfoVisual);
                    _selectorEntries.Remove(selectorEntry);
                    _selectorInfoToEntryDictionary.Remove(selectorInfoVisual);
                    UpdateDropDownEnabled();
                }

                // Compares the removed entry's value with the current data; the selection is
                // reconciled later in UserModificationComplete.
                if (((selectorEntry.Value)).Equals(Literal.Data))
                {
                    NotifyPropertyChanged(SelectedValuePropertyName);
                }
            }
        }

        /// <summary>
        /// Unregisters the designer items of the selector entries.
        /// </summary>
        public override void Removed()
        {
            base.Removed();

            ISelectorModel selectorModelBehavior = GetSelectorModelBehavior();
            if (selectorModelBehavior != null)
            {
                foreach (ISelectorInfoModel item in ((Element)selectorModelBehavior).Components.OfType<ISelectorInfoModel>())
                {
                    // Clearing each entry's registration keeps the edit control from holding info
                    // view models for a literal that is gone.
                    EditControl.RegisterDesignerItem(null, item as Element);
                }
            }
        }

        #endregion

        /// <summary>
        /// Collection of all selector info
        /// </summary>
        public RangeObservableCollection<SelectorInfo> BackingCollection => _backingCollection;

        /// <summary>
        /// The index of the currently selected item
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                // Reading Content creates the control on first use.
                SelectorConstantControl literal = (SelectorConstantControl)Content;
                var newCustomValueModel = literal.ItemsSource.OfType<SelectorInfo>().FirstOrDefault(item => item.IsUserDefined);
                int index = literal.ItemsSource.IndexOf(literal.SelectedItem);
                // The user defined entry is excluded from the count, so the result is the position
                // among defined entries. For example, the custom entry at 0 with item 3 selected
                // gives 2.
                if (newCustomValueModel != null && index != -1 && literal.ItemsSource.IndexOf(newCustomValueModel) < index)
                {
                    // to account for the custom value added at top
                    index--;
                }
                return index;
            }
        }

        #region RTN

        private void GenerateXamlForSelectorInfos(TypelessXamlElement selectorControl)
        {
            TypelessXamlElement selectorInfoArray = new TypelessXamlElement(new NameWithNamespace("Array", "http://schemas.microsoft.com/winfx/2006/xaml"));
            NameWithNamespace typePropertyName = new NameWithNamespace("Type", string.Empty);
            var selectorInfoNamespace = ReflectionHelpers.GetXmlnsFromType(typeof(SelectorInfo));
            NamespaceQualifiedValue type = NamespaceQualifiedValue.Create(
                dict => dict[ReflectionHelpers.GetXmlnsFromType(typeof(SelectorInfo))] + ":" + nameof(SelectorInfo),
                selectorInfoNamespace);
            selectorInfoArray.AttributePropertyValues.Add(typePropertyName, type);

            foreach (SelectorInfo selectorInfo in _backingCollection)
            {
                // Only entries backed by a model are written out; a user defined visual has no
                // model entry and is replaced by the fixed custom item below.
                if (_selectorInfoToEntryDictionary.ContainsKey(selectorInfo))
                {
                    TypelessXamlElement selectorInfoElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(SelectorInfo));
                    selectorInfoElement.AttributePropertyValues.Add((NameWithNamespace)"DisplayValue", selectorInfo.DisplayValue);
                    selectorInfoElement.AttributePropertyValues.Add((NameWithNamespace)"IsEnabled", selectorInfo.IsEnabled);
                    TypelessXamlElement selectorInfoValueElement = TypelessXamlHelper.CreateAppropriateTypelessXamlElementForType(_selectorInfoToEntryDictionary[selectorInfo].ValueType);
                    selectorInfoValueElement.ContentObjects.Add(selectorInfo.Value);
                    NameWithNamespace valuePropertyName = new NameWithNamespace("Value", selectorInfoElement.ParsedType.Namespace);
                    selectorInfoElement.ElementPropertyValues.Add(valuePropertyName, selectorInfoValueElement);
                    selectorInfoArray.ContentObjects.Add(selectorInfoElement);
                }
            }

            // Generate the undefined / custom value selector info.
            TypelessXamlElement selectorInfoElementForCustom = XamlGenerationHelper.CreateTypelessElementForType(typeof(SelectorInfo));
            // The generated custom item is disabled, marked user defined, and holds a null Int32
            // value whatever the literal's type.
            selectorInfoElementForCustom.AttributePropertyValues.Add((NameWithNamespace)"DisplayValue", SelectorConstantControl.DisplayValueForNull);
            selectorInfoElementForCustom.AttributePropertyValues.Add((NameWithNamespace)"IsEnabled", false);
            selectorInfoElementForCustom.AttributePropertyValues.Add((NameWithNamespace)"IsUserDefined", true);
            TypelessXamlElement selectorInfoValueElementForCustom = TypelessXamlHelper.CreateAppropriateTypelessXamlElementForType(SolvaNia.Int32);
            selectorInfoValueElementForCustom.ContentObjects.Add(null);
            NameWithNamespace valuePropertyNameForCustom = new NameWithNamespace("Value", selectorInfoElementForCustom.ParsedType.Namespace);
            selectorInfoElementForCustom.ElementPropertyValues.Add(valuePropertyNameForCustom, selectorInfoValueElementForCustom);
            selectorInfoArray.ContentObjects.Add(selectorInfoElementForCustom);

            NameWithNamespace propertyName = new NameWithNamespace(SelectorInfoName, selectorControl.ParsedType.Namespace);

            // An ItemsSource that already exists is kept as it is and not replaced.
            if (!selectorControl.ElementPropertyValues.ContainsKey(propertyName))
            {
                NameWithNamespace key = propertyName;
                selectorControl.ElementPropertyValues.Add(key, selectorInfoArray);
            }
        }

        /// <summary>
        /// Generates Xaml for this ViewModel
        /// </summary>
        /// <param name="valueBinding">The binding for the selected value.</param>
        /// <returns>The xaml that represents the view model.</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            TypelessXamlElement view = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));
            TypelessXamlElement selectorControl = XamlGenerationHelper.CreateTypelessElementForType(typeof(SelectorConstantControl));

            ArrayLiteralXamlGenerationHelper.GenerateViewModelBinding(selectorControl, new NameWithNamespace("BindableViewModel", string.Empty), string.Empty);

            // populate component names and their values.
            GenerateXamlForSelectorInfos(selectorControl);

            // The drop-down is enabled in the markup only when there are entries, matching
            // UpdateDropDownEnabled.
            selectorControl.AttributePropertyValues.Add(new NameWithNamespace("SelectorConstantAttachedProperties.DropDownEnabled", ReflectionHelpers.GetXmlnsFromType(typeof(SelectorConstantAttachedProperties))), this.BackingCollection.Any());

            NameWithNamespace valueResourcesName = new NameWithNamespace("Resources", selectorControl.ParsedType.Namespace);
            TypelessXamlElement valueResourceDictionary = new TypelessXamlElement(new NameWithNamespace("ResourceDictionary", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"));
            TypelessXamlElement valueResourcesBrush = XamlGenerationHelper.CreateTypelessElementForType(typeof(SolidColorBrush));
            valueResourcesBrush.AttributePropertyValues.Add(new NameWithNamespace("Key", "http://schemas.microsoft.com/winfx/2006/xaml"), ComboBoxHighlightColorBrushResourceName);
            valueResourcesBrush.AttributePropertyValues.Add((NameWithNamespace)"Color", DataTypeColorBrush);
            valueResourceDictionary.ContentObjects.Add(valueResourcesBrush);

            valueResourcesBrush = XamlGenerationHelper.CreateTypelessElementForType(typeof(SolidColorBrush));
            valueResourcesBrush.AttributePropertyValues.Add(new NameWithNamespace("Key", "http://schemas.microsoft.com/winfx/2006/xaml"), ComboBoxItemSelectedBackgroundResourceName);
            valueResourcesBrush.AttributePropertyValues.Add((NameWithNamespace)"Color", DataTypeColorBrush);
            // Mirrors OpaqueDataTypeBrush: the same type colour at opacity 0.25.
            valueResourcesBrush.AttributePropertyValues.Add((NameWithNamespace)"Opacity", 0.25);
            valueResourceDictionary.ContentObjects.Add(valueResourcesBrush);

            selectorControl.ElementPropertyValues.Add(valueResourcesName, valueResourceDictionary);

            if (valueBinding != null)
            {
                selectorControl.AttributePropertyValues.Add(new NameWithNamespace(SelectedValuePropertyName, string.Empty), valueBinding);
            }

            // Subclasses append to the control before it is placed into the nine-grid view.
            GenerateAdditionalData(selectorControl);

            view.ContentObjects.Add(selectorControl);
            return view;
        }

        /// <summary>
        /// Generates additional Xaml for this ViewModel
        /// </summary>
        /// <param name="selectorXaml">The Xaml for this view model to add to.</param>
        protected virtual void GenerateAdditionalData(TypelessXamlElement selectorXaml)
        {
        }

        #endregion RTN

        #region ISetDataTypeOptionOptions implementation

        /// <summary>
        /// Sets the data type of the element.
        /// </summary>
        /// <param name="dataTypeOption">Option data</param>
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            using (var transaction = TransactionManager.BeginTransaction("Set property", TransactionPurpose.User))
            {
                ISelectorModel selectorEntry = GetSelectorModelBehavior();
                // The data is converted to the new type before the literal's type changes, all
                // inside one transaction so that a single undo reverts data, entry types and
                // literal type together.
                var convertedData = DataServices.ConvertData(Literal.Data, dataTypeOption.DataType);
                Literal.Data = convertedData;
                ((Element)selectorEntry).TransactionRecruiter.EnlistPropertyChanged(selectorEntry as Element, SelectorLiteralValueTypeName);

                // Entry values are retyped before the literal's own data type is set.
                SelectorHelpers.UpdateSelectorInfosDataType(selectorEntry, dataTypeOption.DataType);
                (Model as NationalInstruments.MocCommon.SourceModel.Literal).DataType = GetDataType(dataTypeOption);

                transaction.Commit();
            }

            // Reselects only after commit so that selection tools see the committed type.
            Reselect();
        }

        /// <summary>
        /// Gets the new datatype of the literal.
        /// </summary>
        /// <param name="dataTypeOption">Option data</param>
        /// <returns>The new datatype.</returns>
        protected virtual ValriTor GetDataType(DataTypeOption dataTypeOption)
        {
            return dataTypeOption.DataType;
        }

        #endregion

        #region Implement IDataTypeGalleryEditor

        /// <summary>
        /// Gets the data type for this option.
        /// </summary>
        public virtual ValriTor SelectedDataType => ((NationalInstruments.MocCommon.SourceModel.Literal)Model).DataType;

        /// <summary>
        /// Gets all the available options.
        /// </summary>
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <summary>
        /// Gets the current selected option. Based on SetDataType.
        /// </summary>
        public DataTypeOption SelectedDataOption => RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(SelectedDataType));

        /// <summary>
        /// Gets the element being selected.
        /// </summary>
        public NationalInstruments.SourceModel.Terminal TerminalToConfigure => null;

        /// <summary>
        /// Gets the literal view model
        /// </summary>
        public IViewModel ViewModel => this;

        /// <summary>
        /// Gets whether the selector is read-only.
        /// </summary>
        public bool SelectorEditReadOnly => false;

        /// <summary>
        /// Checks whether the specified data type option is compatible
        /// </summary>
        /// <param name="dataTypeOption">Option data</param>
        /// <returns>True iff the specified option is compatible according to graph rules</returns>
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption) => PropertyTypeCompatibility.Compatible;

        #endregion

        #region Implement INumericLiteralFormatHelper

        /// <summary>
        /// Gets the number formatter.
        /// </summary>
        public virtual ValueFormatter GetFormatter() => _generalFormatter;

        /// <summary>
        /// Gets the formatted text for the given string/number
        /// </summary>
        /// <param name="formatter">formatter to be used for the data</param>
        /// <param name="data">the data</param>
        /// <returns>the formatted text</returns>
        string INumericLiteralFormatHelper.GetFormattedText(ValueFormatter formatter, object data)
        {
            return NumericLiteralHelpers.GetFormattedText(formatter, data, Literal.DataType, ConstantControl);
        }

        /// <summary>
        /// Conversion to be done to the provided value depending on the type of constant
        /// </summary>
        /// <returns>The datatype represented by our viewmodel.</returns>
        ValriTor INumericLiteralFormatHelper.GetDataType()
        {
            return DataType;
        }

        /// <summary>
        /// Framework element on which formatting needs to be done.
        /// </summary>
        /// <returns>The selector constant control to be used for formatting.</returns>
        FrameworkElement INumericLiteralFormatHelper.GetElement()
        {
            return ConstantControl;
        }

        #endregion
    }
}
