/*
 * Factory that creates SensorClassSymbolDataModel instances for given elements and a property.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SensorClassSymbolDataModelCreator : PropertySymbolDataModelCreator
    {
        /// <inheritdoc />
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // The propertyType and startTransaction arguments are ignored when the data model is
            // constructed.
            return new SensorClassSymbolDataModel(models, property);
        }
    }
}
