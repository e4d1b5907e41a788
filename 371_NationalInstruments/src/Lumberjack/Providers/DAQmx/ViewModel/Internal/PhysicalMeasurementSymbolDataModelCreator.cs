/*
 * Factory that produces PhysicalMeasurementSymbolDataModel instances for a set of elements and a
 * property.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class PhysicalMeasurementSymbolDataModelCreator : PropertySymbolDataModelCreator
    {
        /// <inheritdoc />
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // The property type and startTransaction arguments are not used. Only the models and
            // the property are passed to the data model.
            return new PhysicalMeasurementSymbolDataModel(models, property);
        }
    }
}
