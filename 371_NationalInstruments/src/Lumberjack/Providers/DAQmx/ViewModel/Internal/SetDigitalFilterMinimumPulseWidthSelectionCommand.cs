/*
 * Defines a choice command that sets the digital filter minimum pulse width by picking from
 * discrete supported values instead of typing a number. It writes the same symbol as the numeric
 * pulse width command. GetChoices builds its list from each selected DigitalFilterModel's
 * SupportedDiscreteDigitalFilterMinimumPulseWidths and labels every value in seconds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.CBSCommon.MeasurementValueFormatter;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetDigitalFilterMinimumPulseWidthSelectionCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Sharing DigitalFilterMinimumPulseWidthSymbol with the numeric command means both edit
        /// one property. They differ only in how the value is offered to the user.
        /// </summary>
        private SetDigitalFilterMinimumPulseWidthSelectionCommand() : base(DigitalFilterModel.DigitalFilterMinimumPulseWidthSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetDigitalFilterMinimumPulseWidthSelectionCommand";
            LabelTitle = LocalizedStrings.DigitalFilterMinimumPulseWidth;
            AddBehavior(new DigitalFilterEnabledBehavior());
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return this.GetSelectedModels<DigitalFilterModel>(selection)
                       .Select(m => m.SupportedDiscreteDigitalFilterMinimumPulseWidths)
                       .CreateChoices(pulseWidth => pulseWidth.FormatForDisplayWithUnits(Unit.Seconds));
        }

        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetDigitalFilterMinimumPulseWidthSelectionCommand());
    }
}
