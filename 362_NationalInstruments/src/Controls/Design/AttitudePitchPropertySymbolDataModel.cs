using System.Collections.Generic;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Property symbol behavior for changing or viewing the attitude pitch value of an Attitude Indicator
    /// </summary>
    public class AttitudePitchPropertySymbolDataModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// Creates an instance of AttitudePitchPropertySymbolDataModel
        /// </summary>
        /// <param name="models">The UIModels with a property that this property symbol targets.</param>
        /// <param name="property">The property that this property symbol targets in all output models.</param>
        public AttitudePitchPropertySymbolDataModel(IEnumerable<UIModel> models, PropertySymbol property) : base(models, property)
        {
        }

        /// <summary>
        /// One shared creator for all instances of this data model.
        /// </summary>
        private static readonly AttitudePitchPropertySymbolModelCreator _creator = new AttitudePitchPropertySymbolModelCreator();

        /// <summary>
        /// Gets the property symbol model creator that creates this data model.
        /// </summary>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }
        /// <inheritdoc/>
        protected override object GetValueOnOneElement(NationalInstruments.SourceModel.Element model)
        {
            // Index 1 of the value cluster is the pitch; a model that is not an AttitudeModel
            // throws here.
            return (model as AttitudeModel).Value[1];
        }
        /// <inheritdoc/>
        protected override void SetValueOnOneElement(NationalInstruments.SourceModel.Element model, object value)
        {
            var attitudeModel = (model as AttitudeModel);
            // Builds a new cluster instead of editing the old one, keeping the roll at index 0 and
            // replacing only the pitch.
            attitudeModel.Value = new DynamicCluster(new string[] { "Roll", "Pitch" },
                new object[] { attitudeModel.Value[0], value });
        }
    }
}
