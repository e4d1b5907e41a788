/*
 * Offers the cutoff frequency choices for the lowpass filter models behind the selected channels,
 * using one lazily built command instance tied to the cutoff frequency symbol. GetChoices collects
 * the selected LowpassFilterModel objects once and checks them all. If any model is not ready, it
 * returns a single placeholder choice instead of a list. Otherwise it builds the choices from
 * every model's available frequencies.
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

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Sets the cutoff frequency of selected channels
    /// </summary>
    internal sealed class SetCutoffFrequencyCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Returns a singleton of the command.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// Initializes a new instance of the <see cref="SetCutoffFrequencyCommand"/> class.
        /// </summary>
        private SetCutoffFrequencyCommand() : 
            base(LowpassFilterModel.CutoffFrequencySymbol, CutoffFrequencySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetCutoffFrequencyEnumCommand";
            LabelTitle = LocalizedStrings.CutoffFrequency;
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            var models = this.GetSelectedModels<LowpassFilterModel>(selection);
            // One model without available frequencies, or with an invalid current frequency, sends
            // the whole selection to the placeholder, so a mixed selection never shows a partial
            // list.
            if (models.Any(m => !m.AreCutoffFrequenciesAvailable || LowpassFilterModel.IsInvalidFrequency(m.CutoffFrequency)))
            {
                // The placeholder carries NaN as its value and shows the Calculating text in place
                // of a frequency.
                return new[]
                {
                    new ChoiceCommandParameterChoice(double.NaN, null, LocalizedStrings.Calculating, true)
                    {
                        // Visible is set explicitly so the placeholder is shown while the
                        // frequencies are not ready.
                        Visible = true
                    }
                };
            }

            // Each model gives its own list of available frequencies, and each choice is labeled
            // with the frequency formatted in hertz.
            return models.Select(model => model.GetAvailableCutoffFrequencies())
                .CreateChoices(frequency => frequency.FormatForDisplayWithUnits(Unit.Hertz));
        }
        
        /// <summary>
        /// The singleton instance of the command.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetCutoffFrequencyCommand());
    }
}
