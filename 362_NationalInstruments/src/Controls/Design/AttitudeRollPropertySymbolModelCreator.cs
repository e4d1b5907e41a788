using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// A class to create a <see cref="AttitudeRollPropertySymbolDataModel"/>.
    /// </summary>
    public class AttitudeRollPropertySymbolModelCreator : PropertySymbolDataModelCreator
    {
        /// <summary>
        /// Creates the property model.
        /// </summary>
        /// <param name="models">The elements.</param>
        /// <param name="property">The <see cref="PropertySymbol"/>.</param>
        /// <param name="propertyType">The data type of the property.</param>
        /// <param name="startTransaction">
        /// true to start a transaction while constructing and populating
        /// the property data models, otherwise false.
        /// </param>
        /// <returns>
        /// An instance of <see cref="PropertySymbolDataModel"/> or null if
        /// there is no data model defined for the element and property.
        /// </returns>
        protected override PropertySymbolDataModel ConstructDataModel(
            IEnumerable<Element> models,
            PropertySymbol property,
            System.Type propertyType,
            bool startTransaction)
        {
            // propertyType and startTransaction are ignored. A model is always returned, never
            // null, so every element and property routed here gets a roll data model.
            return
                new AttitudeRollPropertySymbolDataModel(models, property);
        }
    }
}
