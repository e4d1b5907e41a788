/*
 * Factory the property framework uses to build FilterTypeSymbolDataModel instances; its single
 * instance lives in that class and is returned by its GetCreator.
 */
using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class FilterTypeSymbolDataModelCreator : PropertySymbolDataModelCreator
    {
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // The property type and transaction flag are ignored, and every call yields a new
            // model over the given elements.
            return new FilterTypeSymbolDataModel(models, property);
        }
    }
}
