/*
 * Creator that makes HardwareRangeLockDataModel instances; HardwareRangeLockDataModel.GetCreator
 * hands out a single shared instance of it.
 */
using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class HardwareRangeLockDataModelCreator : PropertySymbolDataModelCreator
    {
        protected override PropertySymbolDataModel ConstructDataModel(IEnumerable<Element> models, PropertySymbol property, 
            System.Type propertyType, bool startTransaction)
        {
            return new HardwareRangeLockDataModel(models, property);
        }
    }
}
