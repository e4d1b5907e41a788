using System;
using System.Collections.Generic;
using System.Dynamic;
using NationalInstruments.Internal.SystemApi;
using NationalInstruments.Internal.MAX.ObjectModel;
using System.ComponentModel;
using NationalInstruments.Config.Hardware.Model.UiXml;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Base view model for a single hardware property
    /// </summary>
    public abstract class PropertyViewModelBase : INotifyPropertyChanged, IDisposable
    {
        #region Fields

        // The property bag
        private PropertyBag _bag;

        // Information about the underlying property
        private PropertyDefinition _propertyDefinition;

        // Property manager to manage system api properties
        private SysApiPropertyGroupManager _propertyManager;

        // Whether delayed properties are still loading
        private bool _isLoadingDelayedProperties;

        // The get/set for the caption property
        private string _caption;

        #endregion //Fields

        /// <summary>
        /// Event raised whenever HasContent changes. Needs to be implemented by all derived classes. 
        /// </summary>
        public event EventHandler HasContentChanged;

        /// <summary>
        /// Initializes a new instance of the PropertyViewModelBase class.
        /// </summary>
        /// <param name="bag">The property bag holding this content.</param>
        /// <param name="definition">The definition of the content.</param>
        /// <param name="manager">The protyper manager.</param>
        public PropertyViewModelBase(PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager)
        {
            _bag = bag;
            _propertyDefinition = definition;
            _propertyManager = manager;
            // Only delayed definitions start in the loading state. A non-delayed model starts at
            // false, so OnDoneLoadingDelayedProperties never runs for it.
            _isLoadingDelayedProperties = definition.IsDelayed;
            // This reads through the PropertyDefinition property, so it must come after
            // _propertyDefinition is assigned above.
            _caption = PropertyDefinition.Caption;
        }

        #region ViewModel Properties
        /// <summary>
        /// Gets true if this item has content for the system, if false the item will not be displayed.
        /// This backs a binding on hiding context menu items if there is nothing to display.
        /// </summary>
        public abstract bool HasContent { get; }

        /// <summary>
        /// Gets System API tags which are relavent for determining when to update the view model
        /// </summary>
        public abstract IEnumerable<AttributeTag> ApplicableTags { get; }

        /// <summary>
        /// Cleanup eventhandlers and other resources held by this view model.
        /// </summary>
        protected abstract void Cleanup();

        /// <summary>
        /// Handle behavior needed once a delayed property has finished initializing.
        /// </summary>
        protected abstract void OnDoneLoadingDelayedProperties();

        /// <summary>
        /// Gets the underlying PropertyDefinition for this PropertyViewModelBase.
        /// </summary>
        public PropertyDefinition PropertyDefinition
        {
            get
            {
                return _propertyDefinition;
            }
        }

        /// <summary>
        /// Gets or sets the caption for this property (the UI display portion).
        /// </summary>
        public string Caption
        {
            get { return _caption; }
            set
            {
                if (_caption != value)
                {
                    _caption = value;
                    this.OnPropertyChanged("Caption");
                }
            }
        }
        #endregion //ViewModel Properties

        /// <summary>
        /// Cleanup any resources held by this view model.
        /// </summary>
        public void Dispose()
        {
            this.Cleanup();
        }

        #region INotifyPropertyChanged
        /// <summary>
        /// Raise the HasContentChanged event.  This must be called by all derived classes when the HasContent property changes.
        /// </summary>
        protected virtual void OnHasContentChanged()
        {
            // Explicit subscribers get the event first. Bindings then get a PropertyChanged for
            // HasContent.
            if (this.HasContentChanged != null)
                HasContentChanged(this, new EventArgs());
            OnPropertyChanged("HasContent");
        }

        /// <summary>
        /// Raised when a property value changes.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Raise the PropertyChanged event for the given property.
        /// </summary>
        /// <param name="propertyName">The name of the property that changed.</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (this.PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        #endregion

        #region Model builders
        /// <summary>
        /// Returns a model for the given SystemApiDefinition
        /// </summary>
        /// <param name="valueTag">Tag of the property to create a model for</param>
        /// <param name="customModelFactory">A lambda to create models based on custom property types</param>
        /// <returns>Model for the given definition</returns>
        protected SimplePropertyModel CreateModel(AttributeTag valueTag, CustomPropertyModelFactory customModelFactory = null)
        {
            //Recreate formatting and pick appropriate model type. 
            SimplePropertyModel result = null;
            // If a custom model factory was supplied, give it a chance to create the model
            if (customModelFactory != null)
            {
                // A custom factory gets the first chance. Returning null falls through to the
                // range information and then to the plain models.
                result = customModelFactory(_propertyDefinition, _propertyManager);
            }

            if (result == null && _propertyDefinition.RangeInfo != null)
            {
                RangeInfo rangeInfo = _propertyDefinition.RangeInfo;
                // Each kind of range maps to its own editor. An empty or null separator string
                // gives an empty separator array instead of failing on ToCharArray.
                RangeInfoVisitor<SimplePropertyModel> visitor = new RangeInfoVisitor<SimplePropertyModel>()
                { 
                    AttributeListRangeInfoCase = info => new ChoicePropertyModel(_bag, valueTag, info.SysAttr, info.Count) { InvalidOptionString = StringLibrary.InvalidSelection },
                    BitsetRangeInfoCase = info => new ChoicePropertyModel(_bag, valueTag, info.SysAttr + info.Index) { InvalidOptionString = StringLibrary.InvalidSelection },
                    ConstOptionsRangeInfoCase = info => new ChoicePropertyModel(_bag, valueTag, info.Options) { ExpectedChoiceType = _propertyDefinition.ExpectedType, InvalidOptionString = StringLibrary.InvalidSelection },
                    DelimitedListRangeInfoCase = info => new ChoicePropertyModel(_bag, valueTag, info.SysAttr + info.Index, string.IsNullOrEmpty(info.Separators) ? new char[] { } : info.Separators.ToCharArray()) { ExpectedChoiceType = _propertyDefinition.ExpectedType, InvalidOptionString = StringLibrary.InvalidSelection },
                    MinMaxRangeInfoCase = info => new ContinuousRangePropertyModel(_bag, valueTag, _propertyDefinition.FormatInfo)
                    {
                        MinTag = info.MinTag,
                        MaxTag = info.MaxTag,
                        MinValue = info.MinValue,
                        MaxValue = info.MaxValue,
                    },
                };
                result = rangeInfo.Visit(visitor);
            }
            if (result == null)
            {
                /* at this point, either there was no preceding range information or the */
                /* visitor did not handle the information properly, fallback to showing   */
                /* some value with no mechanism for proper entry.         */
                if (this.PropertyDefinition.FormatInfo != null)
                {
                    // Only the two fallback models get ValueIsUndefined, so values matching
                    // UndefinedIf show as undefined. Choice, range and custom models do not get
                    // it.
                    result = new FormattedPropertyModel(this._bag, valueTag, this.PropertyDefinition.FormatInfo)
                    {
                        UndefinedValuePredicate = ValueIsUndefined,
                    };
                }
                else
                {
                    result = new SingleValuePropertyModel(_bag, valueTag) { UndefinedValuePredicate = ValueIsUndefined };
                }
            }
            // Writability and visibility always come from the definition, overriding whatever the
            // factory or visitor set. Only Hidden suppresses display.
            result.IsWritable = this.PropertyDefinition.IsWritable;
            result.ShouldDisplay = this.PropertyDefinition.Visibility != PropertyVisibility.Hidden;
            return result;
        }

        /// <summary>
        /// Handles common model setup tasks for all hardware property view models
        /// </summary>
        /// <param name="model">The model that is being set up</param>
        protected virtual void SetupModel(SimplePropertyModel model)
        {
            // Common model setup for bag hosted properties
            SysApiPropertyModel modelBagHosted = model as SysApiPropertyModel;
            if (modelBagHosted != null)
            {
                // Registering with the manager here must be paired with RemovePropertiesFromModel
                // in CleanupModel.
                _propertyManager.AddPropertiesToModel(modelBagHosted);
                SingleValuePropertyModel singleValueModel = model as SingleValuePropertyModel;
                if (singleValueModel != null)
                {
                    if (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible)
                    {
                        // Only AlwaysVisible properties get placeholder text. "??" binds tighter
                        // than "?:". While loading, the text is the loading string. Otherwise it
                        // is the definition's placeholder, or the unknown string if that is null.
                        singleValueModel.PlaceHolderText = !_isLoadingDelayedProperties ? PropertyDefinition.PlaceholderText ?? StringLibrary.PropertyUnknown : StringLibrary.PropertyLoading;
                    }

                    // Special case for choice properties that are delayed
                    ChoicePropertyModel choiceModel = model as ChoicePropertyModel;
                    if (choiceModel != null)
                    {
                        // A delayed choice whose attribute is already in the bag shows the loading
                        // text in place of its current value until loading finishes.
                        if (_isLoadingDelayedProperties && _propertyDefinition.IsDelayed && _bag.ContainsProperty(this._propertyDefinition.SysAttr))
                        {
                            choiceModel.PlaceHolderText = StringLibrary.PropertyLoading;
                            choiceModel.PlaceHolderOverridesValue = true;
                        }

                        MappingFormatInfo mappingInfo = PropertyDefinition.FormatInfo as MappingFormatInfo;
                        if (mappingInfo != null)
                        {
                            // The mapping's options replace any options the constructor derived
                            // from the range information.
                            choiceModel.ChoiceOptions = mappingInfo.ChoiceOptions;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up model (usually removing properties from the model). The model may be used in the UI for a little while after this 
        /// is called (such as due to the binding updates) so we should allow the model to be usable even after cleanup is performed. 
        /// </summary>
        /// <param name="model">The model to cleanup</param>
        protected virtual void CleanupModel(SimplePropertyModel model)
        {
            SysApiPropertyModel modelBagHosted = model as SysApiPropertyModel;
            if (modelBagHosted != null)
            {
                // The model remains usable after this, because bindings may still read it briefly.
                _propertyManager.RemovePropertiesFromModel(modelBagHosted);
            }
        }
        #endregion //Model builders

        #region Delayed Property Loading
        /// <summary>
        /// Gets or sets a value for whether the property is in the loading, or uninitialized state.
        /// </summary>
        internal bool IsLoadingDelayedProperties
        {
            get { return _isLoadingDelayedProperties; }
            set
            {
                // This is a one-way transition. Only true to false takes effect and fires the
                // callback once. Setting true later, or false again, is ignored.
                if (_isLoadingDelayedProperties && !value)
                {
                    _isLoadingDelayedProperties = value;
                    this.OnDoneLoadingDelayedProperties();
                }
            }
        }
        #endregion //Delayed property loading

        #region Helper methods
        /// <summary>
        /// Checks the value to determine if it is undefined according to PropertyDefinition's UndefinedIf value.
        /// </summary>
        /// <param name="value">The value to check.</param>
        /// <returns>True if value is undefined.  False otherwise.</returns>
        bool ValueIsUndefined(object value)
        {
            // A null value is always undefined, whatever UndefinedIf says.
            if (value == null)
            {
                return true;
            }
            // Without UndefinedIf, every non-null value is defined.
            if (this.PropertyDefinition.UndefinedIf == null)
            {
                return false;
            }
            try
            {
                // UndefinedIf is converted to the value's runtime type before comparing. For
                // example, UndefinedIf "-1" against an int value of -1 converts to -1, compares
                // equal, and is undefined. The converted type must implement IComparable.
                var conversion = (IComparable)Convert.ChangeType(this.PropertyDefinition.UndefinedIf, value.GetType(), System.Globalization.CultureInfo.InvariantCulture);
                return conversion.CompareTo(value) == 0;
            }
            catch (FormatException)
            {
                // An UndefinedIf that cannot be parsed as the value's type, such as "n/a" against
                // an int, leaves the value defined.
                return false;
            }
            catch (OverflowException)
            {
                return false;
            }
            catch (InvalidCastException)
            {
                return false;
            }
        }
        #endregion //Helper methods
    }
}
