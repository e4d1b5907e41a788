/*
 * Dialog property data model that shows and sets a boolean hardware range lock over range input
 * models. The lock reads true when a model's electrical range is the auto choice range, and
 * setting it switches the range to or from that choice.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class HardwareRangeLockDataModel : DialogUIModelPropertySymbolDataModel
    {
        private static readonly HardwareRangeLockDataModelCreator _creator = new HardwareRangeLockDataModelCreator();

        public HardwareRangeLockDataModel(IEnumerable<Element> models, PropertySymbol property) 
            : base(models, property)
        {
        }

        public static PropertySymbolDataModelCreator GetCreator()
        {
            return _creator;
        }

        protected override object GetValueOnOneElement(Element model)
        {
            // Elements that are not a RangeInputModel read as false.
            return model is RangeInputModel inputModel && inputModel.ElectricalRange.Equals(RangeInputModel.AutoChoiceRange);
        }

        protected override void SetValueOnOneElement(Element model, object value)
        {
            // Elements that are not range inputs are left unchanged.
            if (!(model is RangeInputModel inputModel))
                return;

            var lockHardwareRange = (bool)value;
            // When unlocking, the range falls back to ActiveAutoRange, or to the last supported
            // range if that is null; LastOrDefault gives the default value for an empty list.
            var previousRange = inputModel.ActiveAutoRange ?? inputModel.SupportedElectricalRanges.LastOrDefault();
            inputModel.ElectricalRange = lockHardwareRange ? RangeInputModel.AutoChoiceRange : previousRange;
        }
    }
}
