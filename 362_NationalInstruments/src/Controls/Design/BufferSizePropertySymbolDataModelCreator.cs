using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Factory for creating BufferSizePropertySymbolDataModels.
    /// </summary>
    /// <seealso cref="NationalInstruments.Shell.PropertySymbolDataModelCreator" />
    public class BufferSizePropertySymbolDataModelCreator : PropertySymbolDataModelCreator
    {
        /// <summary>
        /// Constructs the data model.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        /// <param name="propertyType">Type of the property.</param>
        /// <param name="startTransaction">if set to <c>true</c> [start transaction].</param>
        /// <returns>PropertySymbolDataModel.</returns>
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models,
            PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // Only UIModels reach the data model; other selected elements are filtered out here.
            return new BufferSizePropertySymbolDataModel(models.OfType<UIModel>(), property);
        }

        /// <summary>
        /// Attempts to create a PropertySymbolDataModel for the given selected models and property.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        /// <param name="handler">The handler.</param>
        /// <param name="startTransaction">if set to <c>true</c> [start transaction].</param>
        /// <returns>PropertySymbolDataModel.</returns>
        public override PropertySymbolDataModel AttemptToCreate(IEnumerable<Element> models, PropertySymbol property, PropertyChangedEventHandler handler, bool startTransaction)
        {
            // Unlike the base behaviour, the change handler is ignored and no property type is
            // passed, so a data model is always built, even when no selected model has a buffer
            // size provider.
            return ConstructDataModel(models, property, null, startTransaction);
        }
    }
}
