using System.Collections.Generic;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Represents the roll value data model of an attitude control.
    /// </summary>
    public class AttitudeRollPropertySymbolDataModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// One shared creator serves every request; it holds no per-call state, so GetCreator
        /// always returns this same instance.
        /// </summary>
        private static readonly AttitudeRollPropertySymbolModelCreator _creator =
            new AttitudeRollPropertySymbolModelCreator();

        /// <summary>
        /// Returns a function that can be used to create elements of this type.
        /// </summary>
        /// <returns>Returns an <see cref="AttitudeRollPropertySymbolModelCreator"/> that creates items of this type.</returns>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// AttitudeRollPropertySymbolDataModel constructor.
        /// </summary>
        /// <param name="models">The source models.</param>
        /// <param name="property">The property symbol.</param>
        public AttitudeRollPropertySymbolDataModel(
            IEnumerable<Element> models,
            PropertySymbol property)
            : base(models, property)
        {
        }

        /// <summary>
        /// Gets the Roll value from the Attitude model.
        /// </summary>
        /// <param name="model">The source model.</param>
        /// <returns>The Roll value in object form.</returns>
        protected override object GetValueOnOneElement(Element model)
        {
            // Index 0 of the attitude cluster is Roll and index 1 is Pitch, matching the field
            // order built in SetValueOnOneElement.
            return (model as AttitudeModel).Value[0];
        }

        /// <summary>
        /// Sets the Roll value for the Attitude model.
        /// </summary>
        /// <param name="model">The data model.</param>
        /// <param name="value">The Roll value.</param>
        protected override void SetValueOnOneElement(
            Element model,
            object value)
        {
            // Only the Roll field is edited here; Pitch must be carried over from the current
            // value.
            AttitudeModel attitudeModel = model as AttitudeModel;

            // A new cluster replaces the old one instead of editing it in place. Fields go in the
            // order Roll, Pitch, so the getter's index 0 stays Roll. Pitch is copied from the
            // current value, so editing roll leaves pitch unchanged.
            attitudeModel.Value = new DynamicCluster(
                new[] { LocalizationHelpers.NotLocalized("Roll"), LocalizationHelpers.NotLocalized("Pitch") },
                new object[] { value, attitudeModel.Value[1] });
        }
    }
}
