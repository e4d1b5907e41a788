using System;
using System.Collections.Generic;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    using NationalInstruments.LabVIEW.Editor.Interfaces;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel.PropertyEditing;
    using NationalInstruments.SourceModel.Shell;

    /// <summary>
    /// This class represents the interaction mode property info and model value entry for the Numeric.
    /// </summary>
    public class NumericShowArrowsPropertyInfoAndModelValueEntry : PropertyInfoAndModelValueEntry
    {
        /// <summary>
        /// The Interaction mode identifier.
        /// </summary>
        public static readonly PropertyIdentifier InteractionModeIdentifier = new PropertyIdentifier("InteractionMode");
        private const string DisplayName = "Buttons";

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericShowArrowsPropertyInfoAndModelValueEntry" /> class.
        /// </summary>
        public NumericShowArrowsPropertyInfoAndModelValueEntry() : base(InteractionModeIdentifier, DisplayName, typeof(NumericTextBoxInteractionModes))
        {
            ModelCreator = NumericShowArrowsDataModel.GetCreator();
        }

        /// <summary>
        /// This class represents NumericShowArrowsDataModel class.
        /// </summary>
        private sealed class NumericShowArrowsDataModel : PropertyIdentifierDataModel
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="NumericShowArrowsDataModel" /> class.
            /// </summary>
            /// <param name="models">The models.</param>
            public NumericShowArrowsDataModel(IEnumerable<XamlElement> models) :
                base(models, InteractionModeIdentifier, typeof(NumericTextBoxInteractionModes), DisplayName)
            {
            }

            /// <summary>
            /// Gets the value on one element.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <returns>The value of the interaction mode.</returns>
            protected override object GetValueOnOneElement(XamlElement model)
            {
                if (model != null)
                {
                    // The cast assumes the model's InteractionMode value is a
                    // NumericTextBoxInteractionModes, and any other value throws.
                    var currentInteractionMode = (NumericTextBoxInteractionModes)model.GetValueProperty(InteractionModeIdentifier);
                    // The flag test requires every IncrementDecrement bit, so a partial overlap
                    // reads as unchecked. A null model also reads as false.
                    if ((currentInteractionMode & NumericTextBoxInteractionModes.IncrementDecrement) == NumericTextBoxInteractionModes.IncrementDecrement)
                    {
                        return true;
                    }
                }
                
                return false;
            }

            /// <summary>
            /// Sets the value on one element.
            /// </summary>
            /// <param name="model">The model.</param>
            /// <param name="value">The value of the interaction mode.</param>
            protected override void SetValueOnOneElement(XamlElement model, object value)
            {
                if (model != null)
                {
                    // Only the IncrementDecrement bits are toggled, and the other interaction mode
                    // flags are preserved.
                    var currentInteractionMode = (NumericTextBoxInteractionModes)model.GetValueProperty(InteractionModeIdentifier);
                    // The value must be a boolean, or the unboxing throws.
                    if ((bool)value)
                    {
                        currentInteractionMode = currentInteractionMode | NumericTextBoxInteractionModes.IncrementDecrement;
                    }
                    else
                    {
                        currentInteractionMode = currentInteractionMode & ~NumericTextBoxInteractionModes.IncrementDecrement;
                    }

                    model.SetValueProperty(InteractionModeIdentifier, currentInteractionMode);
                }
            }

            /// <summary>
            /// Gets the creator for the NumericShowArrowsDataModel class.
            /// </summary>
            /// <returns>The NumericShowArrowsDataModelCreator.</returns>
            public static PropertyIdentifierDataModelCreator GetCreator()
            {
                return _creator;
            }

            /// <summary>
            /// The creator for NumericShowArrowsDataModel class.
            /// </summary>
            private static readonly PropertyIdentifierDataModelCreator _creator = new NumericShowArrowsDataModel.NumericShowArrowsDataModelCreator();

            /// <summary>
            /// This class represents NumericShowArrowsDataModelCreator class.
            /// </summary>
            private class NumericShowArrowsDataModelCreator : PropertyIdentifierDataModelCreator
            {
                /// <summary>
                /// Constructs the data model.
                /// </summary>
                /// <param name="models">The models.</param>
                /// <param name="property">The property.</param>
                /// <param name="propertyType">Type of the property.</param>
                /// <param name="startTransaction">if set to <c>true</c> [start transaction].</param>
                /// <returns>The NumericShowArrowsDataModel.</returns>
                protected override PropertyIdentifierDataModel ConstructDataModel(IEnumerable<XamlElement> models, PropertyIdentifier property, Type propertyType, bool startTransaction)
                {
                    return new NumericShowArrowsDataModel(models);
                }
            }
        }
    }
}
