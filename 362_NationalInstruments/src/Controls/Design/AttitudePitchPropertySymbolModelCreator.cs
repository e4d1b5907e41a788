namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Factory for creating AttitudePitchPropertySymbolDataModels.
    /// </summary>
    public class AttitudePitchPropertySymbolModelCreator : NationalInstruments.Shell.PropertySymbolDataModelCreator
    {
        #region Protected
        /// <summary>
        /// Constructs the data model.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        /// <param name="propertyType">Type of the property.</param>
        /// <param name="startTransaction">if set to <c>true</c> [start transaction].</param>
        /// <returns>PropertySymbolDataModel.</returns>
        protected override NationalInstruments.Shell.PropertySymbolDataModel ConstructDataModel(
            System.Collections.Generic.IEnumerable<NationalInstruments.SourceModel.Element> models,
            NationalInstruments.DynamicProperties.PropertySymbol property,
            System.Type propertyType,
            bool startTransaction)
        {
            // Elements that are not UIModels are dropped silently, so a mixed selection yields a
            // data model over only the UI models; an empty result still constructs a data model.
            var uiModels = System.Linq.Enumerable.OfType<NationalInstruments.SourceModel.UIModel>(models);
            // The propertyType and startTransaction arguments are not passed on; the data model is
            // built from the filtered models and the property alone.
            return new AttitudePitchPropertySymbolDataModel(uiModels, property);
        }
        #endregion Protected
    }
}
