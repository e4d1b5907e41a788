using System.ComponentModel;
using System.Linq;
using System.Collections.Specialized;
using System.Windows;
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataValues;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.PlatformFramework.Resources;
using System;
using NationalInstruments.Composition;
using System.Globalization;
using LocalizedStrings = NationalInstruments.Controls.LabVIEW.Design.Resources.LocalizedStrings;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Custom <see cref="PanelControlViewModel"/> for an <see cref="IONameControl"/>.
    /// </summary>
    public class IONameControlViewModel : PanelControlViewModel, INameInstanceDataAccessor
    {
        private InstanceDataDictionary _cachedDictionary;

        private const float MinumHeightWhenShowType = 48f;

        /// <summary>
        /// Initializes a new instance of the <see cref="IONameControlViewModel"/> class.
        /// </summary>
        /// <param name="model">The model element</param>
        public IONameControlViewModel(Element model)
            : base(model)
        {
            // Existing entries are observed from construction on, so their value changes reach
            // ModelPropertyChanged. Entries added later are observed in ComponentAdded.
            foreach (var component in model.Components.OfType<InstanceDataEntryModel>())
            {
                this.NotificationManager.AddObserver(component, this);
            }
        }
        
        /// <summary>
        /// Overrides CreateView.
        /// </summary>
        /// <returns>
        /// The Framework or XCP Control instance.
        /// </returns>
        public override object CreateView()
        {
            var ionameControl = new IONameControl();

            if (!((IONameControlModel)this.Model).IsEditable)
            {
                MakeViewNotEditable(ionameControl);
            }
            else
            {
                MakeViewEditable(ionameControl);
            }

            return ionameControl;
        }

        /// <summary>
        /// Notification called when a component is added to a model.
        /// </summary>
        /// <param name="owner">Owner of the added component.</param>
        /// <param name="newComponent">Model of the added component.</param>
        /// <param name="insertedAtIndex">Index at which the component was inserted into the parent's collection.</param>
        /// <param name="transactionItem">Transaction Information.</param>
        public override void ComponentAdded(Element owner,
                                            Element newComponent,
                                            int insertedAtIndex,
                                            TransactionItem transactionItem)
        {
            base.ComponentAdded(owner, newComponent, insertedAtIndex, transactionItem);
            var instanceDataEntry = newComponent as InstanceDataEntryModel;
            if (instanceDataEntry != null)
            {
                InstanceDataDictionary dictionary = InstanceData;
                // The write is skipped when the value is already present. Writing would raise
                // CollectionChanged and start a redundant transaction back into the model.
                if (!dictionary.ContainsKey(instanceDataEntry.Key) || dictionary[instanceDataEntry.Key] != instanceDataEntry.Value)
                {
                    dictionary[instanceDataEntry.Key] = instanceDataEntry.Value;
                }
                this.NotificationManager.AddObserver(instanceDataEntry, this);
            }
        }

        /// <summary>
        /// Notification called when a component is removed from a model.
        /// </summary>
        /// <param name="owner">Owner of the removed component.</param>
        /// <param name="oldComponent">Model of the removed component.</param>
        /// <param name="transactionItem">Transaction Information.</param>
        public override void ComponentRemoved(Element owner,
                                              Element oldComponent,
                                              TransactionItem transactionItem)
        {
            base.ComponentRemoved(owner, oldComponent, transactionItem);
            var instanceDataEntry = oldComponent as InstanceDataEntryModel;
            if (instanceDataEntry != null)
            {
                // Removing a key that is absent is harmless here. The observer is detached so the
                // removed entry stops sending notifications.
                InstanceData.Remove(instanceDataEntry.Key);
                this.NotificationManager.RemoveObserver(instanceDataEntry, this);
            }
        }

        /// <summary>
        /// Gets a <see cref="InstanceDataDictionary"/> that represents the
        /// instance data values associated with the InstanceDataEntryModels in the IONameControl's visual model.
        /// </summary>
        public InstanceDataDictionary InstanceData
        {
            get
            {
                // The dictionary is built lazily on first access and rebuilt whenever UdrClass or
                // UdrNamespace changes.
                if (this._cachedDictionary == null)
                {
                    InitializeNewInstanceDataDictionary();
                }

                return this._cachedDictionary;
            }
        }

        /// <summary>
        /// Gets the provider.
        /// </summary>
        public INameControlProvider Provider
        {
            get
            {
                var model = this.Model as IONameControlModel;
                return model.FindINameControlProvider();
            }
        }

        /// <summary>
        /// Add a key-value pair to the cached instance data dictionary.
        /// </summary>
        /// <param name="key">The string keyword associated with the instance data model to set.</param>
        /// <param name="value">The value to associate with the key.</param>
        public void AddInstanceDataEntryModel(string key, object value)
        {
            ((IONameControlModel)this.Model).AddInstanceDataEntryModel(key, value);
        }

        /// <summary>
        /// Remove a key from the cached instance data dictionary.
        /// </summary>
        /// <param name="key">The string keyword ID that is used to remove a property.</param>
        public void RemoveInstanceDataEntryModel(string key)
        {
            ((IONameControlModel)this.Model).RemoveInstanceDataEntryModel(key);
        }

        /// <summary>
        /// Listens for changes in properties of a model.
        /// </summary>
        /// <param name="modelElement">The model element that has a changed property.</param>
        /// <param name="propertyName">The name of the changed property.</param>
        /// <param name="transactionItem">Transaction associated with this change.</param>
        public override void ModelPropertyChanged(Element modelElement,
                                                  string propertyName,
                                                  TransactionItem transactionItem)
        {
            InstanceDataEntryModel instanceDataEntryModel = modelElement as InstanceDataEntryModel;
            IONameControl ionameControl = this.ProxiedElement as IONameControl;
            // The dictionary is updated only for Value changes on keyed entries while a view
            // exists. The resource list is then refreshed because it depends on the instance data.
            if (propertyName == "Value" && instanceDataEntryModel != null && instanceDataEntryModel.Key != null && ionameControl != null)
            {
                InstanceDataDictionary instanceDataDictionary = this.InstanceData;
                // Save the cached InstanceDataDictionary only if a new value is being assigned.
                if (instanceDataDictionary[instanceDataEntryModel.Key] != instanceDataEntryModel.Value)
                {
                    instanceDataDictionary[instanceDataEntryModel.Key] = instanceDataEntryModel.Value;
                }

                AsyncHelpers.IgnoreAwait(ionameControl.RefreshNameResourcesAsync());
            }

            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            // Heights are recalculated only for fresh edits. During undo or redo the height change
            // is already part of the recorded transaction, so recalculating would apply it a
            // second time.
            if (transactionItem.State == TransactionState.Redone || transactionItem.State == TransactionState.Undone)
            {
                return;
            }

            var ionameControlModel = this.Model as IONameControlModel;
            if (propertyName == "Font" && ionameControlModel != null && ionameControl != null)
            {
                // This calculation determines the ratio of text height to the overall height and preserves that ratio when the user changes fonts.
                // The results of this calculation is used to keep the always visible activity indicator visible after the font change.
                FrameworkElement contentElement = GetContentElement();
                double originalTextPercentage = GetBottomTextPercentage(ionameControl);
                if (contentElement != null)
                {
                    double oldHeight = contentElement.ActualHeight;
                    // Undo minheights and measure for text height.
                    ionameControl.MinHeight = 0;
                    ionameControl.Height = double.NaN;
                    var originalSelectedResource = ionameControl.SelectedResource;
                    // A fixed one-line sample string is swapped in so the measurement does not
                    // depend on what the user selected. It must be restored before the transaction
                    // runs.
                    ionameControl.SelectedResource = NationalInstruments.PlatformFramework.Resources.LocalizedStrings.OneLineTextForControlResizing;
                    ionameControl.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
                    // This is the growth in the content element's height caused by the font change
                    // alone, not its absolute height.
                    double newHeight = contentElement.DesiredSize.Height - oldHeight;
                    if (ionameControlModel.ShowType)
                    {
                        // When ShowType is on, the measured text height is divided by the
                        // bottom-of-text percentage here, once. If the guideline is missing, that
                        // percentage is 0 and the division gives infinity or NaN.
                        newHeight = newHeight / originalTextPercentage;
                    }

                    // Keep in mind that newHeight was adjusted to give us a ratio of text height : control height
                    // separately we also need to account for the minimum height of the name control.
                    var adjustedHeight = ionameControlModel.ShowType ? Math.Max((newHeight + this.Model.Height), IONameControlViewModel.MinumHeightWhenShowType)
                        : Math.Max(newHeight + this.Model.Height, IONameControlViewModel.MinumHeightWhenShowType * originalTextPercentage);
                    
                    // Restore the original selected resource properties.
                    ionameControl.SelectedResource = originalSelectedResource;
                    this.TransactionManager.TransactViewControlsSizeBehavior("Change control height and minimum height", () =>
                    {
                        this.Model.Height = (float)adjustedHeight;
                        // MinHeight is pinned to the new height, so the control cannot be shrunk
                        // below the size that keeps the text visible.
                        this.Model.MinHeight = this.Model.Height;
                    });
                }
            }

            if (propertyName == "ShowType" && ionameControl != null)
            {
                double originalTextPercentage = GetBottomTextPercentage(ionameControl);
                // Showing the type scales the height up by the text percentage and hiding it
                // scales back down. With a percentage of 0.5 and a height of 30, showing gives
                // max(60, 48) = 60 and hiding gives max(15, 24) = 24. A missing guideline makes
                // the percentage 0, which gives infinity when showing and 0 when hiding.
                var adjustedHeight = ionameControlModel.ShowType ? Math.Max(this.Model.Height / originalTextPercentage, IONameControlViewModel.MinumHeightWhenShowType)
                        : Math.Max(this.Model.Height * originalTextPercentage, IONameControlViewModel.MinumHeightWhenShowType * originalTextPercentage);
                
                this.TransactionManager.TransactViewControlsSizeBehavior("Change control height and minimum height", () =>
                {
                    this.Model.Height = (float)adjustedHeight;
                    this.Model.MinHeight = this.Model.Height;
                });
            }
        }

        private double GetBottomTextPercentage(FrameworkElement control)
        {
            Guideline bottomOfTextGuideline = GuidelineCollection.GetVerticalGuidelines(control).FirstOrDefault(x => x.Id == "BottomOfText");
            if (bottomOfTextGuideline != null)
            {
                return bottomOfTextGuideline.Percentage;
            }

            // Callers divide by this result, so a control without the guideline produces infinite
            // or NaN heights.
            return 0;
        }

        private void InitializeNewInstanceDataDictionary()
        {
            if (this._cachedDictionary != null)
            {
                // The handler is detached from the old dictionary before it is replaced, so edits
                // to a stale dictionary no longer transact into the model.
                this._cachedDictionary.CollectionChanged -= new NotifyCollectionChangedEventHandler(this.OnInstanceDataChanged);
            }

            this._cachedDictionary = new InstanceDataDictionary();
            var instanceDataModel = this.Model as IONameControlModel;
            this._cachedDictionary.UdrClass = instanceDataModel.UdrClass;
            this._cachedDictionary.UdrNamespace = instanceDataModel.UdrNamespace;
            InstanceDataDictionary dictionary = this._cachedDictionary;
            // Entries are copied before CollectionChanged is hooked, so filling the dictionary
            // does not write back into the model. A duplicate key would make Add throw.
            foreach (var component in Enumerable.OfType<InstanceDataEntryModel>(this.Model.Components))
            {
                dictionary.Add(component.Key, component.Value);
            }
            this._cachedDictionary.CollectionChanged += new NotifyCollectionChangedEventHandler(this.OnInstanceDataChanged);
            // Before the view exists, the control receives the dictionary on a later rebuild
            // rather than here.
            if (this.ProxiedElement != null)
            {
                ((IONameControl)this.ProxiedElement).InstanceData = this._cachedDictionary;
            }
        }

        private void OnInstanceDataChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Dictionary edits made through the control are pushed back into the model's entry
            // components.
            NationalInstruments.MocCommon.Design.InstanceDataDictionaryHelper.TransactInstanceDataDictionaryChangesIfNecessary(this.Model, this, e);
        }

        private void OnSelectedResourceChanged(string newValue)
        {
            // The state is checked both now and again inside the deferred transaction, because the
            // element may be deactivated before the transaction runs.
            if (this.Model != null && this.Model.State == ElementState.Active)
            {
                // Transaction might be modifying read only property Model.Inputs, transact this change.
                this.Model.TransactionManager.TransactWhenPossible("Update value",
                    TransactionPurpose.User,
                    () =>
                    {
                        if (this.Model != null && this.Model.State == ElementState.Active)
                        {
                            var model = this.Model as IONameControlModel;
                            // When IsTag is true the raw string is stored. Otherwise it is wrapped
                            // in a TagRefnum.
                            if (model.IsTag)
                            {
                                model.SelectedResource = newValue;
                            }
                            else
                            {
                                model.SelectedResource = new TagRefnum(newValue);
                            }
                        }
                    }
                );
            }
        }

        private FrameworkElement GetContentElement()
        {
            IONameControl ionameControl = (IONameControl)this.ProxiedElement;
            var template = InteractiveTemplateBehavior.GetInteractiveTemplateManager(ionameControl);
            // Outside interactive mode the text is drawn by a rendered element, so that element is
            // measured instead of the input text box.
            if (template != null && template.IsInInteractiveMode == false)
            {
                return this.View.FindVisualChild<RenderedTextElement>(textElement => textElement.Name.Equals(LocalizationHelpers.NotLocalized("PART_RenderedTextElement")));
            }
            else
            {
                return ionameControl.InputTextBox;
            }
        }

        /// <summary>
        /// Gets the general foreground resource uri associated with this element.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                if (this.ViewElement is IONameControlModel)
                {
                    return new ResourceUri(typeof(IONameControlViewModel), string.Format(CultureInfo.InvariantCulture, "Resources/FrontPanel/IONameControl"));
                }
                else
                {
                    // The foreground resource exists only for IONameControlModel. Any other view
                    // element is rejected.
                    throw new InvalidOperationException("The ViewElement should be an IONameControlModel");
                }
            }
        }

        /// <summary>
        /// Gets the editable direction for this control.
        /// </summary>
        /// <value>
        /// The resizable directions.
        /// </value>
        public override ResizeDirections ResizeDirections
        {
            get { return ResizeDirections.Horizontal | ResizeDirections.Vertical; }
        }

        private IONameControl Control
        {
            get
            {
                return (IONameControl)this.ProxiedElement;
            }
        }

        /// <summary>
        /// When overridden in a derived class, sets the value of the specified property.
        /// </summary>
        /// <param name="identifier">The property identifier.</param>
        /// <param name="value">The value.</param>
        protected override void SetProperty(NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
        {
            var model = (IONameControlModel)this.Model;
            switch (identifier.Name)
            {
                case "AllowUndefinedValues":
                    Control.AllowUndefinedValues = (bool)value;
                    return;
                case "ShowType":
                    Control.ShowType = (bool) value;
                    return;
                case "ShowUserRefresh":
                    Control.ShowUserRefresh = (bool)value;
                    return;
                case "ShowUserBrowse":
                    Control.ShowUserBrowse = (bool)value;
                    return;
                case "ShowUserCreateResource":
                    Control.ShowUserCreateResource = (bool)value;
                    return;
                case "SelectedResource":
                    // In non-editable mode the control displays UdrClass, so model selection
                    // changes are ignored.
                    if (model.IsEditable)
                    {
                        if (value is TagRefnum)
                        {
                            Control.SelectedResource = ((TagRefnum)value).Value;
                        }
                        else
                        {
                            Control.SelectedResource = (string)value;
                        }
                    }
                    return;
                case "UdrClass":
                case "UdrNamespace":
                    // The provider is keyed on the namespace and class, so the instance data and
                    // the provider are both rebuilt for the new pair.
                    InitializeNewInstanceDataDictionary();
                    Control.Provider = model.Provider;

                    if (!model.IsEditable)
                    {
                        Control.SelectedResource = model.UdrClass;
                    }
                    return;
                case "DataType":
                    this.NotifyPropertyChanged("SelectedDataType");
                    this.NotifyPropertyChanged("SelectedDataOption");
                    return;
                case "IsReadOnly":
                    // Editable controls stay interactive. IsReadOnly affects only the indicator
                    // rendering, while non-editable mode forces read-only itself.
                    if (model.IsEditable)
                    {
                        Control.IsReadOnly = false;
                        ViewAppearance.SetRenderIndicator(Control, (bool)value);
                    }

                    return;
                case "IsCaseSensitive":
                    Control.IsCaseSensitive = (bool)value;
                    return;
                case "MultipleSelectionMode":
                    Control.MultipleSelectionMode = (MultipleSelectionModes)value;
                    return;
                case "IsEditable":
                    if ((bool)value)
                    {
                        MakeViewEditable(Control);
                    }
                    else
                    {
                        MakeViewNotEditable(Control);
                    }
                    return;
            }

            base.SetProperty(identifier, value);
        }

        private void MakeViewEditable(IONameControl control)
        {
            var model = (IONameControlModel)this.Model;
            // The model's selection is copied only when this is the live proxied control. A
            // freshly created view gets its value later through SetProperty.
            if (this.Control == control)
            {
                if (model.SelectedResource is TagRefnum)
                {
                    control.SelectedResource = ((TagRefnum)model.SelectedResource).Value;
                }
                else
                {
                    control.SelectedResource = (string)model.SelectedResource;
                }
            }
            control.IsReadOnly = false;
            ViewAppearance.SetRenderIndicator(control, model.IsReadOnly);
            // The handler is detached before it is attached, because IsEditable may be set to true
            // repeatedly and each call would otherwise subscribe again.
            control.SelectedResourceChanged -= SelectedResourceChanged;
            control.SelectedResourceChanged += SelectedResourceChanged;
        }

        private void MakeViewNotEditable(IONameControl control)
        {
            // Once the view is read-only, changes to its selection must no longer write back to
            // the model.
            control.SelectedResourceChanged -= SelectedResourceChanged;
            control.AllowUndefinedValues = true;
            control.IsReadOnly = true;
            ViewAppearance.SetRenderIndicator(control, true);
            control.SelectedResource = ((IONameControlModel)this.Model).UdrClass;
        }

        private void SelectedResourceChanged(object sender, ValueChangedEventArgs<string> args)
        {
            // Only user edits are transacted. Changes pushed from the model would otherwise loop
            // back into it.
            if (args.Source == PropertyChangeSource.User)
            {
                OnSelectedResourceChanged(args.NewValue);
            }
        }

        /// <summary>
        /// Gets the command for invoking the configuration pane.
        /// </summary>
        /// <param name="context">Execution context that happens when the command is called.</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
            {
                context.Add(ShowTypeCommand, CheckBoxFactory.ForConfigurationPane);
            }
        }

        /// <summary>
        /// Gets the toggle ShowType command.
        /// </summary>
        /// <value>
        /// The command.
        /// </value>
        public static readonly ICommandEx ShowTypeCommand = new NationalInstruments.Controls.Shell.ShellSelectionRelayCommand(ShowType, CanShowTypeCommand)
        {
            LabelTitle = LocalizedStrings.IOName_ShowTypeCommand,
            UIType = "checkBox",
            Weight = 0.9,
            UniqueId = "NI.IONameControl:ShowTypeCommand"
        };
        
        private static bool CanShowTypeCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            // With a mixed selection the value is null, which shows the checkbox as indeterminate.
            bool? selectedValue = ViewModelSelectionExtensions.GetSelectedValue<IONameControlModel, bool?>(selection, model => model.ShowType);
            ((NationalInstruments.Core.ICheckableCommandParameter)parameter).IsChecked = selectedValue;
            return true;
        }

        private static void ShowType(ICommandParameter parameter, IEnumerable<IViewModel> selection, ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            var selectedModels = ViewModelSelectionExtensions.GetSelectedModels<IONameControlModel>(selection);
            if (parameter is ICheckableCommandParameter)
            {
                bool? selectedValue = ViewModelSelectionExtensions.GetSelectedValue<IONameControlModel, bool?>(selection, model => model.ShowType);
                // If every selected model shows the type, the click clears it on all of them.
                // Otherwise, including a mixed selection, it sets it on all.
                bool setChecked = selectedValue == true;
                selectedModels.TransactOnElements("Toggle Undefined Values", model => { model.ShowType = !setChecked; });
            }
        }
    }
} // namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
