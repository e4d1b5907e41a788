using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): makes the data model of a property-symbol command (each kind of data model has
    // its creator, given by its GetCreator).

    /// <summary>
    /// Makes the <see cref="PropertySymbolDataModel"/> of a property of models.
    /// </summary>
    public abstract class PropertySymbolDataModelCreator
    {
        /// <summary>
        /// Makes the data model of a kind.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        /// <param name="propertyType">The type of the property's values on the models.</param>
        /// <param name="startTransaction">Whether the data model writes its values in a transaction of its own.</param>
        /// <returns>The data model, or null when there is none for the models and property.</returns>
        protected abstract PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction);

        /// <summary>
        /// Makes the data model of a property of models: none when there are no models or they differ in the type of
        /// the property's values.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        /// <param name="handler">Hears the data model's changes, or null.</param>
        /// <param name="startTransaction">Whether the data model writes its values in a transaction of its own.</param>
        /// <returns>The data model, or null.</returns>
        public virtual PropertySymbolDataModel AttemptToCreate(IEnumerable<Element> models, PropertySymbol property, PropertyChangedEventHandler handler, bool startTransaction)
        {
            var elements = models.ToList();
            var propertyTypes = elements.Select(model => model.GetPropertyType(property)).Distinct().ToList();
            if (propertyTypes.Count != 1)
            {
                return null;
            }
            var dataModel = ConstructDataModel(elements, property, propertyTypes[0], startTransaction);
            if (dataModel != null)
            {
                dataModel.StartTransaction = startTransaction;
                if (handler != null)
                {
                    dataModel.PropertyChanged += handler;
                }
            }
            return dataModel;
        }
    }
}
