/*
 * Wraps one property definition in a model that reads its attribute from a property bag. The
 * constructor tries the custom factory first. If that yields nothing and the tag is nonzero, it
 * builds a range-based model or a single-value model and registers it with the manager. The Model
 * setter applies writability and display settings. When a read-only format is defined, the setter
 * also hooks the model's Value changes so that FormattedReadonlyValue is re-announced. ValueType
 * and FormattedReadonlyValue are derived on each read from the definition and the current model.
 */
using System;
using System.ComponentModel;
using NationalInstruments.Config.Controls;
using NationalInstruments.Config.Data.SystemApi;
using NationalInstruments.SystemApi;

namespace NationalInstruments.Config.Hardware.Model.UiXml
{
    public delegate SysApiPropertyModel CustomPropertyModelFactory(PropertyDefinition definition, SysApiPropertyGroupManager manager);

    public class PropertyViewModel : INotifyPropertyChanged, IDisposable
    {
        SysApiPropertyModel _model;

        public PropertyViewModel(SysPropertyBag bag, PropertyDefinition definition, SysApiPropertyGroupManager manager, CustomPropertyModelFactory customModelFactory)
        {
            PropertyDefinition = definition;

            // The tag is the definition's base attribute shifted by an index that the definition
            // resolves from the bag, so a base attribute with index 2 addresses the tag two above
            // it.
            var tagID = (AttributeTagID)PropertyDefinition.SysAttr + PropertyDefinition.GetIndex(bag);

            if (customModelFactory != null)
            {
                Model = customModelFactory(definition, manager);
            }

            // A zero tag names no attribute, so no built-in model is made, and Model stays
            // whatever the factory returned.
            if (Model == null && (int)tagID != 0)
            {
                if (definition.RangeInfo != null)
                {
                    Model = PropertyDefinition.RangeInfo.CreatePropertyModel(bag, tagID);
                }
                else
                {
                    var singleValueModel = new SingleValuePropertyModel(bag, tagID);
                    if (definition.UndefinedIf != null)
                    {
                        // The predicate compares against UndefinedIf, so it is attached only when
                        // that value is set.
                        singleValueModel.UndefinedValuePredicate = ValueIsUndefined;
                    }
                    Model = singleValueModel;
                }

                // Only built-in models are registered with the manager here; factory-made models
                // are not.
                manager.AddPropertiesToModel(Model, tagID);
            }

            // Applies to custom and built-in models alike: a choice model takes its options from a
            // mapping format when one is defined.
            var choiceModel = Model as ChoicePropertyModel;
            var mappingInfo = definition.FormatInfo as MappingFormatInfo;
            if (choiceModel != null && mappingInfo != null)
            {
                choiceModel.ChoiceOptions = mappingInfo.ChoiceOptions;
            }
        }

        public void Dispose()
        {
            // Clearing through the setter detaches the Value handler from the current model.
            Model = null;
        }

        public SysApiPropertyModel Model
        {
            get
            {
                return _model;
            }
            // The handler is removed from the old model first, so a replaced model stops driving
            // FormattedReadonlyValue; assigning null only detaches.
            internal set
            {
                if (_model != null)
                {
                    _model.PropertyChanged -= Model_PropertyChanged;
                }

                _model = value;

                if (_model != null)
                {
                    Model.IsWritable = PropertyDefinition.IsWritable;
                    Model.ShouldDisplay = true;

                    if (PropertyDefinition.FormatInfo != null && PropertyDefinition.FormatInfo.DefinesReadonlyFormat)
                    {
                        Model.PropertyChanged += Model_PropertyChanged;
                    }

                    var singleValueModel = Model as SingleValuePropertyModel;

                    if (PropertyDefinition.Visibility == PropertyVisibility.AlwaysVisible && singleValueModel != null)
                    {
                        // Always-visible single-value properties show the definition's placeholder
                        // or, if it has none, the library's unknown-property text.
                        singleValueModel.PlaceHolderText = PropertyDefinition.PlaceholderText ?? StringLibrary.PropertyUnknown;
                    }
                }
            }
        }

        public PropertyDefinition PropertyDefinition
        {
            get;
            internal set;
        }

        public string Caption
        {
            get { return PropertyDefinition.Caption; }
        }

        public string ErrorMessage { get; set; }

        public bool HasErrorMessage
        {
            get { return !string.IsNullOrEmpty(this.ErrorMessage); }
        }

        public PropertyValueType ValueType
        {
            get
            {
                // A discrete range forces Choice whatever the attribute type; otherwise the bag's
                // attribute type is mapped, and any unlisted type is shown as String.
                if (PropertyDefinition.RangeInfo != null && PropertyDefinition.RangeInfo.IsDiscrete)
                    return PropertyValueType.Choice;

                switch (PropertyDefinition.GetAttributeType(Model.Bag))
                {
                    case AttributeType.Date:
                        return PropertyValueType.Date;
                    case AttributeType.Int:
                        return PropertyValueType.Integer;
                    case AttributeType.Bool:
                        return PropertyValueType.Boolean;
                    case AttributeType.Double:
                        return PropertyValueType.Double;
                    default:
                        return PropertyValueType.String;
                }
            }
        }

        public string FormattedReadonlyValue
        {
            get
            {
                var singleValueModel = Model as SingleValuePropertyModel;

                // Null for models that are not single-valued or that hold no value.
                if (singleValueModel == null || singleValueModel.Value == null)
                    return null;

                // The definition's format applies only when the bag holds the tag and a format is
                // defined; otherwise the raw value is turned into text.
                if (singleValueModel.Bag.HasProperty(singleValueModel.Tag) && PropertyDefinition.FormatInfo != null)
                {
                    return PropertyDefinition.FormatInfo.FormatValue(singleValueModel.Value);
                }
                else
                {
                    return Convert.ToString(singleValueModel.Value);
                }
            }
        }

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        private void Model_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only Value changes can change the formatted text, so only they are forwarded.
            if (e.PropertyName == "Value")
            {
                OnPropertyChanged("FormattedReadonlyValue");
            }
        }

        #endregion


        /// <summary>
        /// Null always counts as undefined. Otherwise UndefinedIf is converted to the value's
        /// runtime type using the invariant culture and compared with the value; equality means
        /// undefined. For example, UndefinedIf "-1" against an int -1 converts to -1, the
        /// comparison returns 0, and the result is true. A conversion that fails by format,
        /// overflow or cast counts as defined.
        /// </summary>
        private bool ValueIsUndefined(object value)
        {
            if (value == null)
            {
                return true;
            }

            try
            {
                var comparable = (IComparable)Convert.ChangeType(PropertyDefinition.UndefinedIf, value.GetType(), System.Globalization.CultureInfo.InvariantCulture);
                return comparable.CompareTo(value) == 0;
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
    }
}
