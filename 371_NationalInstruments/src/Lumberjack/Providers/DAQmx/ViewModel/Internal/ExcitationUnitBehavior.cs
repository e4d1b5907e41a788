/*
 * Applies the generic custom-unit property behavior to excitation models, keyed by the property
 * name "ExcitationUnits".
 */
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal class ExcitationUnitBehavior : CustomUnitPropertyBehavior<ExcitationModel>
    {
        /// <summary>
        /// The name is a plain string, so it must stay in step with the property it refers to on
        /// the excitation model.
        /// </summary>
        public ExcitationUnitBehavior() : base("ExcitationUnits")
        {
        }
    }
}
