/*
 * Provides one shared command for the excitation frequency of differential-transformer voltage
 * excitation models, shown with a fixed hertz unit. A selection-based range behavior calls
 * GetRanges, which yields the ExcitationFrequencyRange of each selected excitation model. The
 * allowed numeric range therefore follows whatever is currently selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Dialog control to select the outgoing excitation frequency for an LVDT/RVDT sensor.
    /// </summary>
    internal sealed class SetExcitationFrequencyCommand : PropertySymbolCommandWithErrors
    {
        static readonly Lazy<PropertySymbolCommand> _instance = new Lazy<PropertySymbolCommand>(() => new SetExcitationFrequencyCommand());

        public static PropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        private SetExcitationFrequencyCommand()
            : base(DifferentialTransformerVoltageExcitationModel.ExcitationFrequencySymbol, new Lumberjack.Core.Controls.StaticUnitBehavior(Unit.Hertz), DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetExcitationFrequency";
            LabelTitle = LocalizedStrings.ExcitationFrequency; 
            Weight = 3.1;
            // The behavior keeps the GetRanges delegate and receives one range per selected model;
            // an empty selection gives it no ranges.
            AddBehavior(new SelectionBasedNumericRangeCommandBehavior(GetRanges));
        }

        /// <summary>
        /// Static and internal, so other code in this assembly can reuse it; it works on the
        /// selection directly rather than through a command instance.
        /// </summary>
        internal static IEnumerable<Controls.Range<double>> GetRanges(IEnumerable<IViewModel> selection)
        {
            return
                selection.GetSelectedModels<DifferentialTransformerVoltageExcitationModel>().Select(
                    c => c.ExcitationFrequencyRange);
        }
    }
}
