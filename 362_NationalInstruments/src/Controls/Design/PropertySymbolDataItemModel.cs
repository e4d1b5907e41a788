using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.PanelCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// A PropertySymbol model that allows getting/setting of a single model's value.
    /// </summary>
    public class PropertySymbolDataItemModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// When true, setting the default value also resets the control's current value to that
        /// default.
        /// </summary>
        private readonly bool _clearCurrentValue;
        private static readonly PropertySymbolDataItemModelCreator _creator = new PropertySymbolDataItemModelCreator();
        private static readonly PropertySymbolDataItemCurrentValueModelCreator _currentCreator = new PropertySymbolDataItemCurrentValueModelCreator();

        /// <summary>
        /// Gets an instance of <see cref="PropertySymbolDataModelCreator"/>.
        /// </summary>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Gets an instance of <see cref="PropertySymbolDataModelCreator"/>.
        /// </summary>
        public static PropertySymbolDataModelCreator GetCurrentAndDefaultCreator()
        {
            return _currentCreator;
        }
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="models">UI models to attach to this property data model</param>
        /// <param name="property">Property symbol to attach to this property data model</param>
        /// <param name="clearCurrentValue">Defines whether changing the Default value of the UIModel clears the current value</param>
        public PropertySymbolDataItemModel(IEnumerable<UIModel> models, PropertySymbol property, bool clearCurrentValue)
            : base((IEnumerable<Element>)models, property)
        {
            // The model may cache properties that rely on the value of the model, add them here
            // to update the property changed events.
            this.AddObservedProperty("DefaultElementValue");
            // Observing these names raises change notifications for cached properties that depend
            // on the default value.
            this.AddObservedProperty("DefaultValue");

            // Register the property data model for changes to the value.
            // This allows us to update other properties that depend on the value.
            foreach (var providers in from m in models select m.GetDefaultValueProvider())
            {
                if (providers != null)
                {
                    // Registering with each model's default value provider lets this data model
                    // refresh when the default changes elsewhere.
                    providers.RegisterForDefaultValueChanges(this);
                }
            }

            _clearCurrentValue = clearCurrentValue;
        }

        /// <summary>
        /// Sets the value on the provided model.
        /// </summary>
        /// <param name="model">The model to set the value on</param>
        /// <param name="value">The value to set on the model</param>
        protected override void SetValueOnOneElement(Element model, object value)
        {
            // Assumes each model is a UIModel; the creators filter the models with OfType<UIModel>
            // before constructing.
            var hasDefault = model as UIModel;
            var defaultElementProvider = hasDefault.GetDefaultValueProvider();
            if (defaultElementProvider != null)
            {
                // The default is assigned before ResetToDefault so that the reset applies the new
                // value.
                defaultElementProvider.DefaultValue = value;

                if (_clearCurrentValue)
                {
                    defaultElementProvider.ResetToDefault();
                }
            }
        }

        /// <summary>
        /// Gets the value on the provided model.
        /// </summary>
        /// <param name="model">The model to get the value off of</param>
        protected override object GetValueOnOneElement(Element model)
        {
            var element = model as UIModel;
            var defaultElementProvider = element.GetDefaultValueProvider();
            if (defaultElementProvider != null)
            {
                return defaultElementProvider.DefaultValue;
            }
            return null;
        }
    }

    /// <summary>
    /// Interface for PropertySymbolDataModelCreator creation.
    /// </summary>
    public class PropertySymbolDataItemModelCreator : PropertySymbolDataModelCreator
    {
        /// <inheritdoc />
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            return new PropertySymbolDataItemModel(models.OfType<UIModel>(), property, false);
        }
        /// <inheritdoc />
        public override PropertySymbolDataModel AttemptToCreate(IEnumerable<Element> models, PropertySymbol property, System.ComponentModel.PropertyChangedEventHandler handler, bool startTransaction)
        {
            // Constructs the model directly with no further checks; the handler and the property
            // type are not used.
            return ConstructDataModel(models, property, null, startTransaction);
        }
    }

    /// <summary>
    /// Interface for PropertySymbolDataModelCreator creation.
    /// </summary>
    public class PropertySymbolDataItemCurrentValueModelCreator : PropertySymbolDataModelCreator
    {
        /// <inheritdoc />
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            return new PropertySymbolDataItemModel(models.OfType<UIModel>(), property, true);
        }
        /// <inheritdoc />
        public override PropertySymbolDataModel AttemptToCreate(IEnumerable<Element> models, PropertySymbol property, System.ComponentModel.PropertyChangedEventHandler handler, bool startTransaction)
        {
            return ConstructDataModel(models, property, null, startTransaction);
        }
    }
}
