using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): the data model of a panel model's property, whose value is the immediate value
    // of the property expression the model holds (the label and default-value data models derive from it).

    /// <summary>
    /// The value of a property of panel models (<see cref="UIModel"/>), for a property-symbol command's visual.
    /// </summary>
    public class UIModelPropertySymbolDataModel : PropertySymbolDataModel
    {
        private static readonly PropertySymbolDataModelCreator _creator = new Creator();

        /// <summary>
        /// Gets the creator of the data model.
        /// </summary>
        /// <returns>The creator.</returns>
        public static new PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        /// <summary>
        /// Creates the data model of a property of panel models.
        /// </summary>
        /// <param name="models">The models.</param>
        /// <param name="property">The property.</param>
        public UIModelPropertySymbolDataModel(IEnumerable<Element> models, PropertySymbol property)
            : base(models, property)
        {
        }

        /// <summary>
        /// Creates the data model of a property of panel models, with the name its transactions carry and whether a value
        /// the models refuse is passed over.
        /// </summary>
        protected UIModelPropertySymbolDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, string propertyDisplayName, bool startTransaction, bool catchExceptions)
            : base(models, property, propertyType, propertyDisplayName, startTransaction, catchExceptions)
        {
        }

        /// <inheritdoc />
        protected override void SetValueOnOneElement(Element model, object value)
        {
            ((UIModel)model).SetOrReplaceImmediateValue(Identifier, value);
        }

        /// <inheritdoc />
        protected override object GetValueOnOneElement(Element model)
        {
            return ((UIModel)model).ImmediateValueOrDefault<object>(Identifier);
        }

        private sealed class Creator : PropertySymbolDataModelCreator
        {
            protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
            {
                return new UIModelPropertySymbolDataModel(models.OfType<UIModel>(), property);
            }
        }
    }
}
