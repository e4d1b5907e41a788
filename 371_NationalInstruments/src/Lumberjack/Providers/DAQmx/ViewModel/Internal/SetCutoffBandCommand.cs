using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the cutoff band of the selected channels
    /// </summary>
    internal sealed class SetCutoffBandCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Index 2 is used twice, so one argument follows both bounds. For example, the arguments
        /// 10, 100 and "Hz" give "10 Hz - 100 Hz". The field is internal so other classes in the
        /// assembly can reuse the same layout.
        /// </summary>
        internal const string CutoffBandFormat = "{0} {2} - {1} {2}";

        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCutoffBandCommand"/> class.
        /// </summary>
        private SetCutoffBandCommand() :
            base(LowpassFilterModel.CutoffBandSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            // Choices come from GetAvailableCutoffBands on each selected LowpassFilterModel. Each
            // band is formatted through CutoffBandFormat.
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetCutoffBandEnumCommand";
            LabelTitle = LocalizedStrings.CutoffBand;
        }
        
        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection) =>
            // ReSharper disable once SuspiciousTypeConversion.Global
            this.GetSelectedModels<LowpassFilterModel>(selection)
                .Select(m => m.GetAvailableCutoffBands())
                .CreateChoices(cutoffBand =>
                    DisplayStringExtensions.FormatForDisplayWithUnits(cutoffBand, CutoffBandFormat));
        
        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetCutoffBandCommand());
    }
}
