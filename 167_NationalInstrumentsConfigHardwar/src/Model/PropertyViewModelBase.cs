using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.Config.Controls;
using NationalInstruments.Config.Hardware.Model.UiXml;
using NationalInstruments.Internal.MAX.ObjectModel;
using NationalInstruments.Internal.SystemApi;

namespace NationalInstruments.Config.Hardware.Model
{
    /// <summary>
    /// Defines the basic behavior of a view model representing a property and it's underlying model.
    /// This class has abstract members to finish the implementation of "model agnotic" features of the
    /// underlying model.
    /// </summary>
    public abstract class PropertyViewModelBase : INotifyPropertyChanged, IDisposable
    {
        PropertyBag _bag;
        PropertyDefinition _propertyDefinition;
        SysApiPropertyGroupManager _propertyManager;
        bool _isLoadingDelayedProperties;

        /// <summary>
        /// Gets whether the property view model has any presence in the whole UI (is present or should.
        /// While a property may be present, there are certain cases where property can be present but not
        /// displayed. This is used to retroactively remove/add UX items after the initial ViewModel openeing
        /// </summary>
        public abstract bool HasContent { get; }

        /// <summary>
        /// Bases on a provided PropertyBag and Property definition, performs important but general initializations
        /// </summary>
        /// <param name="bag">The PropertyBag which is used by the underlying model’s initialization</param>
        /// <param name="definition">The PropetyDefinition which the underlying model uses for initialization</param>
        /// <param name="manager">The SysApiPropertyGroupManager for the current PropertyViewModel</param>
        public PropertyViewModelBase(PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager)
        {
            _bag = bag;
            _propertyDefinition = definition;
            _propertyManager = manager;
            // Only delayed definitions start in the loading state. The flag can later go from true
            // to false, never back.
            _isLoadingDelayedProperties = definition.IsDelayed;
        }

        /// <summary>
        /// Gets the PropertyDefintion that is the basis for the rest of the piece.
        /// </summary>
        public PropertyDefinition PropertyDefinition
        {
            get
            {
                return _propertyDefinition;
            }
        }

        /// <summary>
        /// Gets the caption of the property view model.
        /// </summary>
        public string Caption
        {
            get
            {
                return PropertyDefinition.Caption;
            }
        }
        
        /// <summary>
        /// Gets an enumerable group of all of the system api attributes that the current property is interested in.
        /// Useful for implementing undo/redo and many other functionalities.
        /// </summary>
        public abstract IEnumerable<AttributeTag> ApplicableTags { get; }

        /// <summary>
        /// Calls this object's Cleanup method.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
        }

        /// <summary>
        /// Performs whatever cleanup actions that are needed by the underlying model.
        /// </summary>
        protected abstract void Cleanup();

        #region INotifyPropertyChanged Implementation

        /// <summary>
        /// The HasContentChanged event, fired when the content of 'this' changes
        /// </summary>
        public event EventHandler HasContentChanged;
        /// <summary>
        /// Raised when a property of this view model changes so the UI can update
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Sends the HasContentChanged and PropertyChanged event
        /// </summary>
        protected virtual void OnHasContentChanged()
        {
            if (HasContentChanged != null)
            {
                HasContentChanged(this, new EventArgs());
            }

            OnPropertyChanged("HasContent");
        }

        /// <summary>
        /// Sends the PropertyChanged event through the INotifyPropertyChanged implementation
        /// </summary>
        /// <param name="propertyName">The name of the property that changed so the UI knows what to update</param>
        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion // INotifyPropertyChanged Implementation

        /// <summary>
        /// Creates a simple model based on the definition assosiated with this object
        /// </summary>
        /// <param name="valueTag">The tag associated with the current property view model.</param>
        /// <param name="customModelFactory">An optional custom model factory that can be passed in to this object's CreateModel method.</param>
        /// <returns>A simple instance of a pre-configured property model</returns>
        protected SimplePropertyModel CreateModel(AttributeTag valueTag, CustomPropertyModelFactory customModelFactory = null)
        {    
            SimplePropertyModel model = null;

            // The custom model factory takes preference
            if (customModelFactory != null)
            {
                // The custom factory may return null. Creation then falls back to the range
                // information and then to the format.
                model = customModelFactory(_propertyDefinition, _propertyManager);
            }

            // Build a choice model from the range information only if the custom model factory did not return
            // a value.
            if (model == null && _propertyDefinition.RangeInfo != null)
            {
                // Which case runs depends on the RangeInfo subclass. If the visit yields null, the
                // format or single-value fallback below is still used.
                model = _propertyDefinition.RangeInfo.Visit(new RangeInfoVisitor<SimplePropertyModel>()
                {
                    AttributeListRangeInfoCase = info => new ChoicePropertyModel(_bag, valueTag, info.SysAttr, info.Count),

                    BitsetRangeInfoCase = info => new ChoicePropertyModel(_bag, valueTag, info.SysAttr + info.Index),

                    ConstOptionsRangeInfoCase = info => new ChoicePropertyModel(_bag, valueTag, info.Options)
                    {
                        ExpectedChoiceType = _propertyDefinition.ExpectedType
                    },

                    DelimitedListRangeInfoCase = info => new ChoicePropertyModel(_bag, valueTag, info.SysAttr + info.Index, info.Separators == null ? new char[0] : info.Separators.ToCharArray())
                    {
                        ExpectedChoiceType = _propertyDefinition.ExpectedType
                    }
                });
            }

            // If the model does not exist and there's format information, create a default formatted property model
            if (model == null)
            {
                // FormatInfo is consulted only when neither the custom factory nor the range
                // produced a model.
                if (PropertyDefinition.FormatInfo != null)
                {
                    model = new FormattedPropertyModel(_bag, valueTag, PropertyDefinition.FormatInfo)
                    {
                        UndefinedValuePredicate = ValueIsUndefined
                    };
                }
                else
                {
                    model = new SingleValuePropertyModel(_bag, valueTag)
                    {
                        UndefinedValuePredicate = ValueIsUndefined
                    };
                }             
            }

            // Applied to every model, including custom ones, so the definition overrides whatever
            // the factory set.
            model.IsWritable = PropertyDefinition.IsWritable;
            // Only Hidden suppresses display. Any other visibility shows the property.
            model.ShouldDisplay = PropertyDefinition.Visibility != PropertyVisibility.Hidden;

            return model;
        }

        /// <summary>
        /// Sets up a model which is already pre-populated based on the property defintion assosiated with this PropertyViewModel
        /// </summary>
        /// <param name="model">The simple or custom property model to configure readonly/writeonly properties and such.</param>
        protected virtual void SetupModel(SimplePropertyModel model)
        {
            // Only SysApi models are registered with the manager, and CleanupModel removes exactly
            // these.
            if (model is SysApiPropertyModel)
            {
                _propertyManager.AddPropertiesToModel((SysApiPropertyModel)model);

                // For all the models that extend SingleValuePropertyModel, which have placeholder text
                if (model is SingleValuePropertyModel)
                {
                    // Only always-visible properties get placeholder text. While delayed it reads
                    // "loading", then the definition's text or the unknown-property text.
                    if (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible)
                    {
                        ((SingleValuePropertyModel)model).PlaceHolderText = !IsLoadingDelayedProperties ?
                            PropertyDefinition.PlaceholderText ?? StringLibrary.PropertyUnknown :
                            StringLibrary.PropertyLoading;
                    }

                    // Update the choice options for the choice property model
                    if (model is ChoicePropertyModel
                        && PropertyDefinition.FormatInfo is MappingFormatInfo)
                    {
                        ((ChoicePropertyModel)model).ChoiceOptions = ((MappingFormatInfo)PropertyDefinition.FormatInfo).ChoiceOptions;
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up any changes to the underlying model that were done by this object for some reason or the other
        /// </summary>
        /// <param name="model">The property model to clean up</param>
        protected virtual void CleanupModel(SimplePropertyModel model)
        {
            // Mirrors SetupModel, unregistering only what it registered.
            if (model is SysApiPropertyModel)
            {
                _propertyManager.RemovePropertiesFromModel((SysApiPropertyModel)model);
            }
        }

        /// <summary>
        /// Gets whether this PropertyViewModelBase is loading data in the background using the delayed loading
        /// methodologies.
        /// </summary>
        internal bool IsLoadingDelayedProperties
        {
            get
            {
                return _isLoadingDelayedProperties;
            }

            set
            {
                // Ignores attempts to set true and repeated false. OnDoneLoadingDelayedProperties
                // runs at most once, and only for a definition that started delayed.
                if (_isLoadingDelayedProperties && !value)
                {
                    _isLoadingDelayedProperties = value;
                    OnDoneLoadingDelayedProperties();
                }
            }
        }

        /// <summary>
        /// Allows subclasses to respond to the DoneLoadingDelayedProperties event without overriding the IsLoadingDelayedProperties property
        /// </summary>
        protected abstract void OnDoneLoadingDelayedProperties();

        /// <summary>
        /// Tests whether the current value matches the undefinedif property of the property definition.
        /// </summary>
        /// <param name="value">The value to test against the current property definition.</param>
        /// <returns>Whether the property should be considered undefined.</returns>
        private bool ValueIsUndefined(object value)
        {
            // A null value is always undefined. Without UndefinedIf, only null counts.
            if (value == null || PropertyDefinition.UndefinedIf == null)
                return (value == null);

            try
            {
                // UndefinedIf is converted to the value's runtime type, so the comparison is like
                // for like. For example, "0" becomes int 0 and matches an int value of 0.
                IComparable undefinedIf = (IComparable)Convert.ChangeType(PropertyDefinition.UndefinedIf, value.GetType(), System.Globalization.CultureInfo.InvariantCulture);
                return (undefinedIf.CompareTo(value) == 0);
            }
            catch (FormatException)
            {
                // An UndefinedIf that cannot be parsed as, or does not fit, the value's type never
                // marks a value undefined.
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

        /// <summary>
        /// Gets the PropertyValueType for whatever this object is. Based on tests on it's associated property definition.
        /// </summary>
        public PropertyValueType ValueType
        {
            get
            {
                // A discrete range decides the value type ahead of the attribute's own type.
                if (PropertyDefinition.RangeInfo != null && PropertyDefinition.RangeInfo.IsDiscrete)
                {
                    return PropertyValueType.DiscreteValue;
                }

                // Any attribute type not listed here is treated as a string.
                switch (PropertyDefinition.GetAttributeType(_bag))
                {
                    case PropertyType.Bool:
                        return PropertyValueType.Boolean;
                    case PropertyType.Double:
                        return PropertyValueType.Double;
                    case PropertyType.Int:
                        return PropertyValueType.Integer;
                    case PropertyType.UnsignedInt:
                        return PropertyValueType.UnsignedInteger;
                    default:
                        return PropertyValueType.String;
                }
            }
        }
    }
}
