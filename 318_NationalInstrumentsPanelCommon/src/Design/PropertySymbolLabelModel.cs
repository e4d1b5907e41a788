/*
 * Backs a property symbol with a value that is stored on each control's label model rather than on
 * the control itself. Reads and writes go through the control's panel-control view to its Label,
 * and a control with no label is skipped when writing and reads as null. A single shared creator,
 * returned by GetCreator, builds these data models.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.PanelCommon.Design
{
    /// <summary>
    /// Provides backing data for PropertySymbols on Label models.
    /// </summary>
    public class PropertySymbolLabelModel : UIModelPropertySymbolDataModel
    {
        /// <summary>
        /// One creator instance is shared by every caller of GetCreator.
        /// </summary>
        private static readonly PropertySymbolLabelModelCreator _creator = new PropertySymbolLabelModelCreator();

        /// <summary>
        /// Gets the static Creator for this type.
        /// </summary>
        /// <returns>The creator.</returns>
        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="models">Associated models.</param>
        /// <param name="property">PropertySymbol being backed.</param>
        public PropertySymbolLabelModel(IEnumerable<Element> models, PropertySymbol property)
            : base(models, property)
        {
        }

        /// <inheritdoc />
        protected override void SetValueOnOneElement(Element model, object value)
        {
            // Assumes the element is a UIModel whose panel control's label is a LabelModel.
            // Without a label, the write is silently skipped.
            var label = (LabelModel)((UIModel)model).ToPanelControl().Label;
            if (label != null)
            {
                // The value is stored under the backed property's Identifier on the label,
                // replacing any earlier value.
                label.SetOrReplaceImmediateValue(Identifier, value);
            }
        }

        /// <inheritdoc />
        protected override object GetValueOnOneElement(Element model)
        {
            var label = (LabelModel)((UIModel)model).ToPanelControl().Label;
            if (label != null)
            {
                // Returns the label's own value for the Identifier, or the default when none is
                // set.
                return label.ImmediateValueOrDefault<object>(Identifier);
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Convenience class to create a particular type of PropertySymbolUIModel.
    /// </summary>
    public class PropertySymbolLabelModelCreator : PropertySymbolDataModelCreator
    {
        /// <inheritdoc />
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // The property type and transaction flag are not used; the data model is built only
            // from the models and the property.
            return new PropertySymbolLabelModel(models, property);
        }

        /// <inheritdoc />
        public override PropertySymbolDataModel AttemptToCreate(IEnumerable<Element> models, PropertySymbol property, PropertyChangedEventHandler handler, bool startTransaction)
        {
            // Always constructs a data model, passing a null property type. The change handler is
            // not attached here.
            var model = ConstructDataModel(models, property, null, startTransaction);
            return model;
        }
    }
}
