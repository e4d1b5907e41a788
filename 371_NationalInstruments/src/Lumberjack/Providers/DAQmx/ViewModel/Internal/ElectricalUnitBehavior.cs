/*
 * Configures the shared custom-unit symbol behavior for the electrical units property of range
 * input models.
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class ElectricalUnitBehavior : CustomUnitPropertySymbolBehavior
    {
        /// <summary>
        /// Passes the electrical units symbol together with a unit-to-abbreviation converter, so
        /// the units appear in abbreviated form.
        /// </summary>
        public ElectricalUnitBehavior() : base(RangeInputModel.ElectricalUnitsSymbol, new UnitToAbbreviationConverter())
        {
        }
    }
}
