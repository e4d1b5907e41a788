/*
 * Supplies the property framework with the data model for a bridge calibration value, and always
 * hands back a read-only bridge offset model.
 */
using System;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class BridgeCalibrationValueSymbolDataModelCreator : PropertySymbolDataModelCreator
    {
        protected override PropertySymbolDataModel
            ConstructDataModel(IEnumerable<Element> models,
            PropertySymbol property, Type propertyType, bool startTransaction)
        {
            // The property type and transaction flag are not used, and each call builds a new
            // model over the given elements and property.
            return new BridgeOffsetSymbolDataModel(models, property);
        }
    }
}
