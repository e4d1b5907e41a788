/*
 * Factory the property framework uses to build PhysicalGenerationSymbolDataModel instances; its
 * single instance is held by that class and returned from its GetCreator.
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
    internal sealed class PhysicalGenerationSymbolDataModelCreator : PropertySymbolDataModelCreator
    {
        protected override PropertySymbolDataModel
        ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // The property type and transaction flag are ignored, and each call returns a new
            // model.
            return new PhysicalGenerationSymbolDataModel(models, property);
        }
    }
}
