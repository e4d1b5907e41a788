/*
 * Data model for a filter-type property that writes a chosen Filter to each analog filtered input
 * element through UpdateFilter; reading is left to the base class. The static creator returned by
 * GetCreator is what the property framework uses to build these models.
 */
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Core;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class FilterTypeSymbolDataModel : DialogUIModelPropertySymbolDataModel
    {
        private static readonly FilterTypeSymbolDataModelCreator _creator = new FilterTypeSymbolDataModelCreator();

        public FilterTypeSymbolDataModel(IEnumerable<Element> models, PropertySymbol property)
        : base(models, property)
        { }

        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        protected override void SetValueOnOneElement(Element model, object value)
        {
            // Elements that are not analog filtered inputs are skipped without error.
            if (model is AnalogFilteredInputModel filteredInputModel)
            {
                // The value must be a Filter; a value of any other type throws
                // InvalidCastException. Null is passed as UpdateFilter's second argument.
                var newFilter = (Filter)value;
                filteredInputModel.UpdateFilter(newFilter, null);
            }
        }
    }
}
