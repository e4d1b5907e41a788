/*
 * Creates a CutoffFrequencySymbolDataModel from the given models and property; propertyType and
 * startTransaction are accepted but not passed on.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class CutoffFrequencySymbolDataModelCreator : PropertySymbolDataModelCreator
    {
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, Type propertyType, bool startTransaction) => new CutoffFrequencySymbolDataModel(models, property);
    }
}
