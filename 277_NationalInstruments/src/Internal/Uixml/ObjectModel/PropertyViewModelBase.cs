using NationalInstruments.Config.Controls;
using NationalInstruments.Config.ObjectModel;
using NationalInstruments.Internal.MAX.ObjectModel;
using SimplePropertyModel = NationalInstruments.Internal.MAX.ObjectModel.SimplePropertyModel;
using NationalInstruments.Internal.SystemApi;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.Internal.Uixml.ObjectModel
{
    /// <summary>
    /// Base class for property view models
    /// This class has all common code for a property model.
    /// The actual SimplePropertyModel that is created here is a subclass of SysApiPropertyModel,
    /// and it will handle all of the data-binding to the .NET property.
    /// </summary>
    public abstract class PropertyViewModelBase : INotifyPropertyChanged, IDisposable
    {

        /// <summary>
        /// The bag that holds this piece of data.
        /// </summary>
        private PropertyBag _bag;

        /// <summary>
        /// The definition of this piece of information.
        /// </summary>
        private PropertyDefinition _propertyDefinition;

        /// <summary>
        /// The manager for this item
        /// </summary>
        private SysApiPropertyGroupManager _propertyManager;

        /// <summary>
        /// Flag indicating whether the UI is still for processing delayed properties or not
        /// </summary>
        private bool _isLoadingDelayedProperties;

        /// <summary>
        /// The caption for this property.
        /// </summary>
        private string _caption;

        /// <summary>
        /// Gets a value indicating whether this object has any content to show.
        /// </summary>
        public abstract bool HasContent { get; }

        /// <summary>
        /// Gets the appliciable tags.
        /// </summary>
        /// <value>The tags.</value>
        public abstract IEnumerable<AttributeTag> ApplicableTags { get; }

        /// <summary>
        /// Invoked when this object is cleaned up.
        /// </summary>
        protected abstract void Cleanup();

        /// <summary>
        /// Invoked when done loading delayed properties.
        /// </summary>
        protected abstract void OnDoneLoadingDelayedProperties();

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyViewModelBase"/> class.
        /// </summary>
        /// <param name="bag">The bag is the collection of properties for the current item.</param>
        /// <param name="definition">The property definition is the actual definition this model adheres to.</param>
        /// <param name="manager">If non-null, the specified object will manage events for the properties in the model.</param>
        public PropertyViewModelBase(PropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager)
        {
            // The definition must not be null, since it is dereferenced below. A delayed
            // definition starts in the loading state, which IsLoadingDelayedProperties can end
            // only once.
            _bag = bag;
            _propertyDefinition = definition;
            _propertyManager = manager;
            _isLoadingDelayedProperties = definition.IsDelayed;
            // The caption starts as the schema caption. Rules may later replace it through the
            // Caption setter.
            _caption = this.PropertyDefinition.Caption;
        }

        /// <summary>
        /// Gets the property definition for this object.
        /// </summary>
        public PropertyDefinition PropertyDefinition
        {
            get
            {
                return _propertyDefinition;
            }
        }

        /// <summary>
        /// Gets or sets the on-screen caption for this property.
        /// </summary>
        public string Caption
        {
            get
            {
                return _caption;
            }
            set
            {
                // PropertyChanged is raised only on a real change, so a rule refresh that
                // reassigns the same caption does not rebind.
                if (value != _caption)
                {
                    _caption = value;
                    OnPropertyChanged("Caption");
                }
            }
        }

        /// <summary>
        /// Cleans up the resources used by this object.
        /// </summary>
        public void Dispose()
        {
            // Cleanup runs on every call. Nothing records that disposal has already happened.
            Cleanup();
        }

        #region Event Handlers

        /// <summary>
        /// Occurs when the HasContent flag is changed.
        /// </summary>
        public event EventHandler HasContentChanged;

        /// <summary>
        /// Raises the HasContentChanged event.
        /// </summary>
        protected virtual void OnHasContentChanged()
        {
            // The handler is copied to a local so that an unsubscribe between the null check and
            // the call cannot leave a null delegate.
            EventHandler handler = this.HasContentChanged;
            if (handler != null)
            {
                handler(this, new EventArgs());
            }
            // HasContent is also announced through PropertyChanged, so data bindings refresh as
            // well as direct event subscribers.
            this.OnPropertyChanged("HasContent");
        }

        /// <summary>
        /// Occurs when a property is changed.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        /// <summary>
        /// Creates the simple property model for a given tag.
        /// </summary>
        /// <param name="valueTag">Attribute tag for the model.</param>
        /// <returns>A new model instance for this object.</returns>
        protected SimplePropertyModel CreateModel(AttributeTag valueTag, CustomPropertyModelFactory customModelFactory = null)
        {
            // Models are chosen in this order: custom factory, then range info, then FormatInfo,
            // then a plain single value. A factory that returns null falls through to the next
            // step.
            SimplePropertyModel model = null;
            if (customModelFactory != null)
            {
                model = customModelFactory(this._propertyDefinition, this._propertyManager);
            }
            if (model == null && _propertyDefinition.RangeInfo != null)
            {
                // Bitset and delimited-list ranges offset the sys attribute by Index; for example,
                // Index 2 reads SysAttr + 2. Null or empty Separators become an empty separator
                // array.
                model = this.PropertyDefinition.RangeInfo.Visit(new RangeInfoVisitor<SimplePropertyModel>
                    {
                        AttributeListRangeInfoCase = info => new ChoicePropertyModel(this._bag, valueTag, info.SysAttr, info.Count)
                            {
                                InvalidOptionString = UixmlStringLibrary.InvalidSelection
                            },
                        BitsetRangeInfoCase = info => new ChoicePropertyModel(this._bag, valueTag, info.SysAttr + info.Index)
                            {
                                InvalidOptionString = UixmlStringLibrary.InvalidSelection
                            },
                        ConstOptionsRangeInfoCase = info => new ChoicePropertyModel(this._bag, valueTag, info.Options)
                            {
                                ExpectedChoiceType = _propertyDefinition.ExpectedType,
                                InvalidOptionString = UixmlStringLibrary.InvalidSelection
                            },
                        DelimitedListRangeInfoCase = info => new ChoicePropertyModel(this._bag, valueTag, info.SysAttr + info.Index, string.IsNullOrEmpty(info.Separators) ? new char[] { } : info.Separators.ToCharArray())
                            {
                                ExpectedChoiceType = _propertyDefinition.ExpectedType,
                                InvalidOptionString = UixmlStringLibrary.InvalidSelection
                            },
                        MinMaxRangeInfoCase = info => new ContinuousRangePropertyModel(this._bag, valueTag, _propertyDefinition.FormatInfo)
                            {
                                MinTag = info.MinTag,
                                MaxTag = info.MaxTag,
                                MinValue = info.MinValue,
                                MaxValue = info.MaxValue
                            },
                    });
            }
            // This also covers a range info that the visitor mapped to no model.
            if (model == null)
            {
                // always setup an empty value.
                if (this.PropertyDefinition.FormatInfo != null)
                {
                    model = new FormattedPropertyModel(_bag, valueTag, this.PropertyDefinition.FormatInfo);
                }
                else
                {
                    // use a generic single value property model.
                    model = new SingleValuePropertyModel(_bag, valueTag);
                }
            }
            // Only SingleValuePropertyModel instances get the schema's UndefinedIf test.
            if (model is SingleValuePropertyModel singleModel)
            {
                singleModel.UndefinedValuePredicate = this.ValueIsUndefined;
            }

            // These schema values are the starting state, and RulesEngine may override both. Only
            // Hidden hides; every other visibility displays.
            model.IsWritable = this.PropertyDefinition.IsWritable;
            model.ShouldDisplay = this.PropertyDefinition.Visibility != PropertyVisibility.Hidden;
            return model;
        }

        /// <summary>
        /// Hooks up all features of the given model.
        /// </summary>
        /// <param name="model">The model.</param>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Because derived classes can customize this method.")]
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Legacy, too risky to fix")]
        protected virtual void SetupModel(SimplePropertyModel model)
        {
            // Only SysApiPropertyModel instances are registered with the manager. CleanupModel
            // removes exactly the same kind.
            if (model is SysApiPropertyModel manageableModel)
            {
                // setup all managers
                _propertyManager.AddPropertiesToModel(manageableModel);

                // property name.
                if (model is SingleValuePropertyModel valueModel)
                {
                    // Placeholders apply only to AlwaysVisible properties. While loading, they
                    // show the loading text; otherwise the schema placeholder, or the unknown text
                    // when that is null.
                    if (this.PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible)
                    {
                        valueModel.PlaceHolderText = _isLoadingDelayedProperties ? UixmlStringLibrary.PropertyLoading : this.PropertyDefinition.PlaceholderText ?? UixmlStringLibrary.PropertyUnknown;
                    }
                    if (model is ChoicePropertyModel choiceModel)
                    {
                        // A delayed choice whose attribute is already in the bag shows the loading
                        // text instead of its value until loading ends.
                        if (_isLoadingDelayedProperties && _propertyDefinition.IsDelayed && _bag.ContainsProperty(_propertyDefinition.SysAttr))
                        {
                            choiceModel.PlaceHolderText = UixmlStringLibrary.PropertyLoading;
                            choiceModel.PlaceHolderOverridesValue = true;
                        }
                        // A mapping format supplies the options the choice offers.
                        if (this.PropertyDefinition.FormatInfo is MappingFormatInfo mapping)
                        {
                            choiceModel.ChoiceOptions = mapping.ChoiceOptions;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Cleans up all resources from the given model.
        /// </summary>
        /// <param name="model">The model.</param>
        [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Because derived classes can customize this method.")]
        protected virtual void CleanupModel(SimplePropertyModel model)
        {
            if (model is SysApiPropertyModel manageableModel)
            {
                _propertyManager.RemovePropertiesFromModel(manageableModel);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the UI is still loading for delayed properties.
        /// Once it is done, this value will be set to false.
        /// </summary>
        public bool IsLoadingDelayedProperties
        {
            get
            {
                return this._isLoadingDelayedProperties;
            }
            set
            {
                // Only a true-to-false change acts. The flag can never return to true, so
                // OnDoneLoadingDelayedProperties runs at most once per instance.
                if (this._isLoadingDelayedProperties && !value)
                {
                    this._isLoadingDelayedProperties = value;
                    this.OnDoneLoadingDelayedProperties();
                }
            }
        }

        /// <summary>
        /// Method to test whether the given value should be considered undefined.
        /// This is based on the definition from the schema.
        /// </summary>
        /// <param name="value">Value to test.</param>
        /// <returns>A value indicating whether the specified value should be considered undefined.</returns>
        private bool ValueIsUndefined(object value)
        {
            // Null is always undefined, whatever the schema says.
            if (value == null)
            {
                return true;
            }
            if (PropertyDefinition.UndefinedIf == null)
            {
                return false;
            }
            try
            {
                // UndefinedIf is converted to the value's runtime type before comparing. For
                // example, UndefinedIf "0" against Int32 0 gives true. An UndefinedIf that does
                // not convert leaves the value defined.
                return ((IComparable)Convert.ChangeType(PropertyDefinition.UndefinedIf, value.GetType(), System.Globalization.CultureInfo.InvariantCulture)).CompareTo(value) == 0;
            }
            catch (FormatException)
            {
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

        public PropertyValueType ValueType
        {
            get
            {
                // Any discrete range yields Choice, even for numeric attributes. A missing
                // RangeInfo counts as not discrete.
                if ((PropertyDefinition.RangeInfo?.IsDiscrete ?? false))
                {
                    return PropertyValueType.Choice;
                }
                // A min/max range turns the numeric types into their Range variants; Bool ignores
                // it. Unlisted attribute types fall back to String.
                bool isRange = PropertyDefinition.RangeInfo is MinMaxRangeInfo;
                switch (PropertyDefinition.GetAttributeType(_bag))
                {
                    case PropertyType.Bool:
                        return PropertyValueType.Boolean;
                    case PropertyType.Double:
                        return !isRange ? PropertyValueType.Double : PropertyValueType.DoubleRange;
                    case PropertyType.Int:
                        return !isRange ? PropertyValueType.Int32 : PropertyValueType.Int32Range;
                    case PropertyType.UnsignedInt:
                        return !isRange ? PropertyValueType.UInt32 : PropertyValueType.UInt32Range;
                    default:
                        return PropertyValueType.String;
                }
            }
        }
    }
}
