using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Documents;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// This ViewModel is responsible for integrating the LVSelector controls into the LabVIEW environment.
    /// </summary>
    public abstract class LVSelectorViewModel : PanelControlViewModel, ISelectorEditItemsViewModel, IDataTypeGalleryEditor
    {
        /// <summary>
        /// Builds a typed converter delegate on demand, so GetSelectorInfo can coerce an item value
        /// whose runtime type differs from the selector's element type without knowing either type
        /// at compile time.
        /// </summary>
        private static readonly IGenericMaker<Func<object, object>> _convertMaker = GenericMemberUtility.CreateMethodMaker<object, object>(() => ConvertValue<object, object>(null));

        /// <summary>
        /// A combination of SelectorInteractionModes flags applied whenever the model asks for
        /// Default; the view is never given Default itself.
        /// </summary>
        private const SelectorInteractionModes DefaultInteractionModes = (SelectorInteractionModes)15;
    
        /// <summary>
        /// Item source shared with the runtime LVSelector; its order must match the model's
        /// SelectorInfos, which ComponentAdded and ComponentRemoved keep in step.
        /// </summary>
        private readonly RangeObservableCollection<SelectorInfo> _backingCollection = new RangeObservableCollection<SelectorInfo>();
        /// <summary>
        /// Maps each item model to the SelectorInfo placed in the backing collection, so removal
        /// can find the exact instance even when display values repeat.
        /// </summary>
        private Dictionary<ISelectorInfoModel, SelectorInfo> _selectorEntries = new Dictionary<ISelectorInfoModel, SelectorInfo>();
        /// <summary>
        /// Set when a value change arrives while transactions are blocked;
        /// HandleAtomicActionComplete then pushes the model value back to the view.
        /// </summary>
        private bool _needUpdateViewValue = false;
        protected abstract FrameworkElement CreateViewForType(Type selectorType);

        /// <summary>
        /// Initializes a new instance from the supplied <see cref="LVSelectorModel"/>
        /// </summary>
        /// <param name="model">The model to use when creating this instance</param>
        protected LVSelectorViewModel(LVSelectorModel model)
            : base(model)
        {
        }
        
        /// <summary>
        /// Gets the model as a <see cref="LVSelectorModel"/>
        /// </summary>
        protected LVSelectorModel SelectorModel => (LVSelectorModel)Model;

        /// <summary>
        /// Gets the backing collection that will be used by the runtime control
        /// </summary>
        public RangeObservableCollection<SelectorInfo> BackingCollection => _backingCollection;

        /// <summary>
        /// Gets the index of the entry whose value matches the model's value.
        /// </summary>
        public int SelectedIndex =>
            _backingCollection.IndexOf(t => t.Value.Equals(SelectorModel.Value));

        /// <summary>
        /// Size must always be updated when the font-size changes.
        /// </summary>
        protected override bool ShouldUpdateHeightWhenFontSizeChanges => true;

        /// <summary>
        /// Helper object for creation and interaction with the view.
        /// </summary>
        protected LVSelectorControlViewHelper Helper { get; set; }

        /// <summary>
        /// Strongly typed convenience property for accessing the selector element
        /// </summary>
        protected LVSelector SelectorElement => (LVSelector)ProxiedElement;

        /// <summary>
        /// Overrides the ResizeDirections property
        /// </summary>
        public override ResizeDirections ResizeDirections => ResizeDirections.Left | ResizeDirections.Right;

        /// <summary>
        /// Creates the runtime components
        /// </summary>
        /// <returns>The runtime control for this Model</returns>
        public override object CreateView()
        {
            // The view is created for the runtime type of the model's value type, and the helper
            // must be built with the same type so its ValueType check in SetProperty matches.
            Type valueType = SelectorModel.ValueType.ValriTorToRuntimeType();
            FrameworkElement view = this.CreateViewForType(valueType);
            
            Helper = this.CreateHelper(valueType, this, view);

            return view;
        }

        /// <summary>
        /// Connects a newly created view to the backing collection and the focus behavior.
        /// </summary>
        /// <param name="newView">The view to set up.</param>
        protected void SetupNewView(FrameworkElement newView)
        {
            // Both collections are rebuilt from the model on every new view; clearing the
            // dictionary first keeps AddSelectorInfoComponents from throwing on duplicate keys.
            _backingCollection.Clear();
            _selectorEntries.Clear();
            LVSelector selectorView = (LVSelector)newView;
            // Only reassign when different, so rebinding the same view does not reset its item
            // source.
            if (selectorView.SelectorInfoItemsSource != _backingCollection)
            {
                selectorView.SelectorInfoItemsSource = _backingCollection;
            }

            PlatformVisual panel = null; 
            // Without an edit control the focus behavior is attached with a null panel.
            if (EditControl != null)
            {
                panel = EditControl.EditPanel;
            }
            ControlFocusBehavior.SetIsAttachedControlFocusBehavior(newView, panel);
            this.AddSelectorInfoComponents();
        }


        /// <summary>
        /// Binds this ViewModel to the runtime control.
        /// </summary>
        /// <param name="view">The view to bind to.</param>
        public override void BindToView(PlatformVisual view)
        {
            base.BindToView(view);
            if (view != PlatformVisual.NullVisual)
            {
                SetupNewView(view.AsFrameworkElement);
            }
        }

        /// <summary>
        /// Removes the provided ProxiedObject.
        /// </summary>
        /// <param name="entry"> The ViewEntry to remove the ProxiedObject from</param>
        public override void DoRemoveProxiedObject(ViewEntry entry)
        {
            base.DoRemoveProxiedObject(entry);
            LVSelector selector = entry.ProxiedElement as LVSelector;
            if (selector != null)
            {
                selector.SelectorInfoItemsSource = null;
            }
        }

        /// <summary>
        /// Handles setting property values on the view
        /// </summary>
        /// <param name="identifier">The <see cref="PropertySymbol"/> that represents this property.</param>
        /// <param name="value">The value for this property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Until CreateView has built the helper, ValueType and Value cannot be applied to the
            // proxied element; other properties fall through normally.
            if (Helper == null && ProxiedElement != null)
            {
                switch (identifier.Name)
                {
                    case "ValueType":
                    case "Value":
                        // If we haven't created the helper then we won't know
                        // to create the correct view. Which means we'll just
                        // throw an InvalidCastException because the properties
                        // are already set. Checking for the presence of Helper
                        // only before has been insufficient in times past and
                        // this test seems specific enough to be effective. Other
                        // properties don't seem to have the same problem.
                        return;
                }
            }
            
            switch (identifier.Name)
            {
                case "ValueType":
                    Type valueType = ((ValriTor)value).ValriTorToRuntimeType();
                    // A change of runtime value type needs a new view of a different generic type,
                    // so the old helper is unhooked and the view replaced rather than updated.
                    if (Helper.ValueType != valueType)
                    {
                        Helper.UnhookEventHandler();
                        FrameworkElement selector = CreateViewForType(valueType);
                        Helper = this.CreateHelper(valueType, this, selector);
                        this.ReplaceView(selector);
                        // Returns without calling base, since the replaced view is set up anew
                        // through BindToView.
                        return;
                    }

                    break;

                case "Value":
                    this.UpdateViewValue(value);
                    break;

                case "AllowUndefinedValueEntry":
                    SelectorElement.AllowUndefinedValueEntry = (bool)value;
                    break;

                case "IsTypeAheadEnabled":
                    SelectorElement.IsTypeAheadEnabled = (bool)value;
                    break;

                case "VisualMode":
                    SelectorElement.VisualMode = (SelectorVisualMode)value;
                    break;

                case "InteractionMode":
                    var interactionMode = (SelectorInteractionModes)value;
                    // When Default is chosen, the render indicator is turned on; any explicit mode
                    // turns it off.
                    var default1 = interactionMode == SelectorInteractionModes.Default;
                    SelectorElement.InteractionMode = default1 ? DefaultInteractionModes : interactionMode;
                    // For a dropdown, we need the Render indicator.  So on default1, we just specifically set the render indicator.
                    ViewAppearance.SetRenderIndicator(SelectorElement, default1);
                    break;

                case "TextAlignment":
                    Block.SetTextAlignment(SelectorElement, SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value));
                    break;

                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Creates and adds a <see cref="SelectorInfo"/> for each <see cref="SelectorInfoModel"/>
        /// in the <see cref="LVSelectorModel"/>.
        /// </summary>
        private void AddSelectorInfoComponents()
        {
            var newItems = new List<SelectorInfo>();
            // Items are gathered first and added in one AddRange so the view gets a single
            // collection change.
            foreach (var selectorInfoModel in this.Element.Components.OfType<SelectorInfoModel>())
            {
                SelectorInfo newInfo = GetSelectorInfo(selectorInfoModel);
                newItems.Add(newInfo);
                _selectorEntries.Add(selectorInfoModel, newInfo);
            }
            _backingCollection.AddRange(newItems);
        }

        private SelectorInfo GetSelectorInfo(SelectorInfoModel selectorInfoModel)
        {
            // Returns null when no SelectorInfoViewModel exists; callers then add null to the
            // collections.
            var viewModel = EditControl.FindOrCreateViewModelForModel(this, selectorInfoModel) as SelectorInfoViewModel;
            if (viewModel != null)
            {
                viewModel.EnsureViewCreated();

                var selectorInfo = (SelectorInfo)viewModel.ProxiedElement;

                Type selectorInfoType = selectorInfo.Value.GetType();
                Type selectorType = SelectorModel.ValueType.GetElementTypeIfArray().ValriTorToRuntimeType();
                // Item values may have been stored with another type than the selector's element
                // type; they are converted in place so that equality with the selector value
                // works, e.g. in SelectedIndex.
                if (selectorInfoType != selectorType)
                {
                    // Make takes the new type first and the old type second, matching
                    // ConvertValue<TNewValue, TOldValue>.
                    var func = _convertMaker.Make(selectorType, selectorInfoType);
                    selectorInfo.Value = func(selectorInfo.Value);
                }

                return selectorInfo;
            }
            return null;
        }

        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            OwnerComponentTransactionItem transItem = transactionItem as OwnerComponentTransactionItem;
            // A move within the same owner only reorders the existing SelectorInfo; creating a new
            // one would duplicate the dictionary key.
            if (newComponent is SelectorInfoModel && transItem != null
                    && transItem.ChangeType == OwnerComponentChangeType.Moved
                    && transItem.NewOwner == transItem.OldOwner
                    && Entry != null
                    && !Entry.IsExternallyManaged)
            {
                // On undo the recorded indexes are swapped so the item goes back to its old place.
                if (transactionItem.State == TransactionState.RolledBack)
                    _backingCollection.Move(transItem.NewComponentIndex, transItem.OldComponentIndex);
                else
                    _backingCollection.Move(transItem.OldComponentIndex, transItem.NewComponentIndex);
            }
            else if (newComponent is SelectorInfoModel && Entry != null
                && !Entry.IsExternallyManaged)
            {
                var model = newComponent as SelectorInfoModel;
                var newInfo = GetSelectorInfo(model);
                // The insert position is the first model item with an equal display value, so
                // items with duplicate display values land at the first match.
                var index = FindIndexOfSelectorInfo(newInfo);
                _backingCollection.Insert(index, newInfo);
                _selectorEntries.Add(model, newInfo);
            }
        }

        /// <summary>
        /// Returns -1 when no model item has the same display value, which makes Insert throw.
        /// </summary>
        protected virtual int FindIndexOfSelectorInfo(SelectorInfo info)
        {
            return SelectorModel.SelectorInfos.IndexOf(selectorInfo => selectorInfo.DisplayValue.Equals(info.DisplayValue));
        }

        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            OwnerComponentTransactionItem transItem = transactionItem as OwnerComponentTransactionItem;
            // The removal half of a move is ignored; ComponentAdded performs the reorder.
            if (transItem != null && transItem.ChangeType == OwnerComponentChangeType.Moved)
            {
                return;
            }

            ISelectorInfoModel itemModel;
            SelectorInfo info;
            itemModel = oldComponent as ISelectorInfoModel;
            if (itemModel != null && _selectorEntries.TryGetValue(itemModel, out info))
            {
                _backingCollection.Remove(info);
                _selectorEntries.Remove(itemModel);
            }
        }
        
        public override void BindChildViewsToViewModels()
        {
            base.BindChildViewsToViewModels();

            var viewModels = from childViewModel in this.Element.Components.Select(FindOrCreateChildViewModel).OfType<SelectorInfoViewModel>()
                             select childViewModel;

            // Both empty means nothing to bind; otherwise the counts must agree, because view
            // models and view items are paired by position.
            if (SelectorElement.SelectorInfoItemsSource == null && !viewModels.Any())
                return;

            // A null item source with child view models throws here, from Count on null.
            if (viewModels.Count() != SelectorElement.SelectorInfoItemsSource.Count())
            {
                throw new InvalidOperationException("Mismatch between child view and view model lists.");
            }

            foreach (var pair in viewModels.Zip(SelectorElement.SelectorInfoItemsSource))
            {
                var viewModel = (IUIViewModel)pair.Key;
                // Externally managed entries are kept; all others get a fresh ViewEntry before
                // binding to the item.
                if (viewModel.Entry == null || !viewModel.Entry.IsExternallyManaged)
                {
                    ViewEntry entry = new ViewEntry(true);
                    viewModel.Entry = entry;
                }

                viewModel.Entry.BindToView(pair.Value, pair.Value);
            }
        }

        public override void Removed()
        {
            base.Removed();
            // Unregisters every item model's designer item, since the items are not view models of
            // their own in the designer.
            foreach (var childModel in Element.Components.OfType<SelectorInfoModel>())
            {
                this.EditControl.RegisterDesignerItem(null, childModel);
            }
        }

        #region Run

        /// <summary>
        /// Synchronizes state from the runtime view to the design time view model.
        /// </summary>
        /// <param name="runtimeVisual">The runtime visual holding the state to synchronize from.</param>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            base.OnRunFinished(runtimeVisual);

            var viewItemEnumerator = ((LVSelector)(FrameworkElement)runtimeVisual).SelectorInfoItemsSource.GetEnumerator();
            var viewModelItemEnumerator = SelectorModel.SelectorInfos.GetEnumerator();
            // Pairs items by position and stops at the shorter list; only the enabled state is
            // copied back after a run.
            while (viewItemEnumerator.MoveNext() && viewModelItemEnumerator.MoveNext())
            {
                // Set the model's enabled state to match the view's.
                ((viewModelItemEnumerator.Current) as SelectorInfoModel).IsEnabled = viewItemEnumerator.Current.IsEnabled;
            }
        }

        #endregion
        
        /// <summary>
        /// Updates the underlying model with the new value of the selector
        /// </summary>
        /// <param name="newValue">new value to use when updating the model.</param>
        protected void OnValueChanged(object newValue)
        {
            if (Model == null)
            {
                return;
            }
            // NotAllowed (an undo or redo replays) defers the update until the atomic action completes; Allowed opens its
            // own non-user transaction so the change stays out of user undo; PerformInTransactionContext joins the
            // running transaction.
            var state = Model.TransactionManager.ShouldBeginTransaction();
            switch (state)
            {
                case BeginTransactionState.NotAllowed:
                    _needUpdateViewValue = true;
                    break;
                case BeginTransactionState.Allowed:
                case BeginTransactionState.AllowedAndDestinationDirty:
                    using (var transaction = Model.TransactionManager.BeginTransaction("Update value", TransactionPurpose.NonUser))
                    {
                        SelectorModel.Value = newValue;
                        transaction.Commit();
                    }
                    break;
                case BeginTransactionState.PerformInTransactionContext:
                    SelectorModel.Value = newValue;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Handles an atomic action completion.
        /// Overrides <see cref="ViewModel.HandleAtomicActionComplete"/>.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="args">Event args.</param>
        protected override void HandleAtomicActionComplete(object sender, AtomicActionCompleteEventArgs args)
        {
            base.HandleAtomicActionComplete(sender, args);

            // Runs once per deferred change, and only while the proxied element is still a
            // selector.
            if (_needUpdateViewValue && ProxiedElement is LVSelector)
            {
                _needUpdateViewValue = false;
                this.UpdateViewValue(SelectorModel.Value);
            }
        }

        private void UpdateViewValue(object value)
        {
            ValriTor valueType = SelectorModel.ValueType;
            if (value != null)
            {
                // Before we actually use our value, we use the metadata to convert it
                // to the appropriate type (namely different numeric type).
                object convertedValue = DataServices.ConvertData(value, valueType);

                Helper.SetValue(convertedValue);
            }
            else
            {
                // A null value shows the default value of the model's type instead of clearing the
                // view.
                Helper.SetValue(valueType.CreateDefaultValue());
            }
        }

        /// <summary>
        /// Creates a helper object for converting between the model data / view.
        /// </summary>
        protected virtual LVSelectorControlViewHelper CreateHelper(Type numericType, LVSelectorViewModel viewModel, FrameworkElement view)
        {
            // Builds the generic helper closed over the runtime value type; the view must be an
            // LVSelector or the constructor cast fails.
            return
                (LVSelectorControlViewHelper)
                    Activator.CreateInstance(typeof(LVSelectorControlViewHelper<>).MakeGenericType(numericType), viewModel,
                        view);
        }

        private static object ConvertValue<TNewValue, TOldValue>(TOldValue oldValue)
        {
            TNewValue newValue;
            // The TryConvert result is ignored; on failure the out value, usually the type
            // default, is returned.
            DataTypeDescriptors.GetConverter<TOldValue, TNewValue>().TryConvert(oldValue, out newValue);
            return newValue;
        }

        /// <summary>
        /// Typed helper object that handles creation and interaction with the view.
        /// </summary>
        /// <typeparam name="TValue">Value type of the Value property of view.</typeparam>
        protected class LVSelectorControlViewHelper<TValue> : LVSelectorControlViewHelper
        {
            /// <summary>
            /// View this helper is responsible for.
            /// </summary>
            protected LVSelector View { get; private set; }

            /// <summary>
            /// View model holding reference to this helper.
            /// </summary>
            protected LVSelectorViewModel ViewModel { get; private set; }

            /// <summary>
            /// Initializes a new instance of class.
            /// </summary>
            public LVSelectorControlViewHelper(LVSelectorViewModel viewModel, LVSelector view)
            {
                View = view;
                ViewModel = viewModel;
                View.ValueChanged += OnSelectedValueChanged;
            }

            private void OnSelectedValueChanged(object sender, ValueChangedEventArgs<object> e)
            {
                // Skips changes that already equal the model value, so setting the view from the
                // model does not start another transaction.
                if (!View.Value.Equals(ViewModel.SelectorModel.Value))
                {
                    ViewModel.OnValueChanged(e.NewValue);
                }
            }

            /// <summary>
            /// Sets the value of the selector in the view.
            /// </summary>
            /// <param name="value">Value to set.</param>
            public override void SetValue(object value)
            {
                // A null view value is always replaced; otherwise equal values are not reassigned,
                // avoiding a needless ValueChanged.
                if (View.Value == null || !View.Value.Equals(value))
                    View.Value = value;
            }

            /// <summary>
            /// Gets the value type of the view.
            /// </summary>
            public override Type ValueType
            {
                get
                {
                    return typeof(TValue);
                }
            }

            /// <summary>
            /// Unhooks event handler which informs view model about changes.
            /// </summary>
            public override void UnhookEventHandler()
            {
                View.ValueChanged -= OnSelectedValueChanged;
            }
        }

        /// <summary>
        /// Helper object that handles creation and interaction with the view.
        /// </summary>
        protected abstract class LVSelectorControlViewHelper
        {
            /// <summary>
            /// Sets the value of the selector in the view.
            /// </summary>
            /// <param name="value">Value to set.</param>
            public abstract void SetValue(object value);

            /// <summary>
            /// Gets the value type of the view.
            /// </summary>
            public abstract Type ValueType { get; }
            
            /// <summary>
            /// Unhooks event handler which informs view model about changes.
            /// </summary>
            public abstract void UnhookEventHandler();
        }

        /// <summary>
        /// Converts the backing collection to the new type.
        /// </summary>
        /// <param name="type">Type to convert to.</param>
        public void ConvertBackingCollectionTypes(ValriTor type)
        {
            foreach (var option in _backingCollection)
            {
                // Converts each item value in place; the collection itself keeps its order and
                // count.
                option.Value = DataServices.ConvertData(option.Value, type);
            }
        }

        #region IDataTypeGalleryEditor Members

        /// <summary>
        /// Gets the selected data type.
        /// </summary>
        public ValriTor SelectedDataType => (Model as LVSelectorModel).ValueType;

        /// <summary>
        /// Gets or sets the registered options for editing a view model.
        /// </summary>
        public IEnumerable<DataTypeOption> RegisteredOptions { get; set; }

        /// <summary>
        /// Gets a data type option whose data type is the underlying data type.
        /// </summary>
        public DataTypeOption SelectedDataOption
        {
            get
            {
                var autoOption = RegisteredOptions.OfType<AutoDataTypeOption>().FirstOrDefault();
                // The auto option wins only when adapting to the diagram type is on, it is
                // registered and it is compatible; otherwise the first option compatible with the
                // current type, or null.
                if (Model.ToBindable().GetAdaptToDiagramType(LVSelectorModel.ValueSymbol) && autoOption != null &&
                    IsCompatibleOption(autoOption) == PropertyTypeCompatibility.Compatible)
                {
                    return autoOption;
                }
                return RegisteredOptions.FirstOrDefault(option => option.IsCompatibleType(SelectedDataType));
            }
        }

        /// <summary>
        /// Sets the data type for the node.
        /// </summary>
        public void SetDataType(DataTypeOption dataTypeOption)
        {
            using (var transaction = TransactionManager.BeginTransaction("Set property", TransactionPurpose.User))
            {
                // Choosing Auto only sets the adapt flag; any other option also sets the value
                // type and item data type, all in one user transaction so a single undo reverts
                // them.
                bool isAutoGrow = dataTypeOption is AutoDataTypeOption;
                Model.ToBindable().SetAdaptToDiagramTypeOnRoot(isAutoGrow);
                if (!isAutoGrow)
                {
                    var selectorModel = Model as LVSelectorModel;
                    selectorModel.ValueType = dataTypeOption.DataType;
                    selectorModel.UpdateDataItemType(dataTypeOption.DataType);
                }

                transaction.Commit();
            }
        }

        /// <summary>
        /// Gets the terminal the SelectedDataType should be configured
        /// </summary>
        public Terminal TerminalToConfigure => null;

        /// <summary>
        /// Gets the IViewModel the IDataTypeGalleryEditor implementation type should delegate 
        ///     Core.IQueryService implementation to.
        /// </summary>
        public IViewModel ViewModel => this;

        /// <summary>
        /// Gets whether the specified data type option is compatible
        /// with the Selector.
        /// </summary>
        /// <param name="dataTypeOption">The data type option to check.</param>
        /// <returns>The compatibility of the option.</returns>
        public PropertyTypeCompatibility IsCompatibleOption(DataTypeOption dataTypeOption)
        {
            return IsItCompatible(dataTypeOption);
        }

        protected virtual PropertyTypeCompatibility IsItCompatible(DataTypeOption dataTypeOption)
        {
            // Nothing is compatible unless a derived class says otherwise.
            return PropertyTypeCompatibility.Incompatible;
        }

        #endregion
    }

}
