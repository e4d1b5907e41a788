/*
 * Supplies the choice list for the physical measurement enum property of selected input channels,
 * as one shared command instance created on first use. When any selected analog input has a TEDS
 * scan requested, no choices are offered. Otherwise the choices come from the measurements the
 * selected channels support, and a visible Custom choice is moved to the end after a separator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetPhysicalMeasurementCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Lazy builds the single instance on the first read of Instance; the private constructor
        /// keeps other code from creating more.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance =
            new Lazy<EnumPropertySymbolCommand>(() => new SetPhysicalMeasurementCommand());

        private SetPhysicalMeasurementCommand()
            : base(InputChannelModel.PhysicalMeasurementSymbol, PhysicalMeasurementSymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetPhysicalMeasurementEnumCommand";
            LabelTitle = LocalizedStrings.PhysicalMeasurement;
            Weight = 0.6;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            //physical measurements always off if TEDS is enabled for an input that supports TEDS scan
            if (this.GetSelectedModels<AnalogInputChannelModel>(selection).Any(c => c.TedsScanRequested))
            {
                return Enumerable.Empty<ChoiceCommandParameterChoice>();
            }

            //enum choices filtered to physical measurements supported by the current selection
            var choices = this.GetSelectedModels<InputChannelModel>(selection)
                .Select(m => m.SupportedPhysicalMeasurements)
                .CreateEnumChoices(true, null, null, true);

            //custom should be separated from others and end of list
            var customChoice = choices.FirstOrDefault(c => (PhysicalMeasurement) c.Value == PhysicalMeasurement.Custom);
            // Only a visible Custom choice is moved; a hidden one stays where CreateEnumChoices
            // placed it.
            if (customChoice != null && customChoice.Visible)
            {
                // Removing it first keeps Custom from appearing twice once it is re-added at the
                // end.
                choices.Remove(customChoice);
                choices.Add(ChoiceCommandParameterChoice.Separator);
                choices.Add(customChoice);
            }

            return choices;
        }
    }
}
