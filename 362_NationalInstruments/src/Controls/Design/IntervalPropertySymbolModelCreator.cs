using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Model creator for the interval types in LabVIEW. IntervalPropertySymbolModelCreator overrides
    /// ConstructDataModel to enable the creation of IntervalPropertySymbolDataModel.
    /// </summary>
    public class IntervalPropertySymbolModelCreator : PropertySymbolDataModelCreator
    {
        /// <inheritdoc />
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property,
            System.Type propertyType, bool startTransaction)
        {
            // propertyType and startTransaction are not used; every model is built with only the
            // elements and the property.
            return new IntervalPropertySymbolDataModel(models, property);
        }
    }
}
