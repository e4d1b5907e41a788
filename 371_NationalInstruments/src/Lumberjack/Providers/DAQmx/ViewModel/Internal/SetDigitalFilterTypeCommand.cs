/*
 * Defines a choice command for the digital filter type of the selected filters, built once through
 * a lazily created shared instance. GetChoices collects each selected DigitalFilterModel's
 * supported filter types and turns them into enum choices, passing displayNone: true to
 * CreateEnumChoices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Filtering;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetDigitalFilterTypeCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Unlike the three minimum pulse width commands, this constructor adds no
        /// DigitalFilterEnabledBehavior.
        /// </summary>
        private SetDigitalFilterTypeCommand() : base(DigitalFilterModel.DigitalFilterTypeSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetDigitalFilterTypeEnumCommand";
            LabelTitle = LocalizedStrings.DigitalFilter;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            return this.GetSelectedModels<DigitalFilterModel>(selection)
                       .Select(m => m.SupportedDigitalFilterTypes)
                       .CreateEnumChoices(displayNone: true);
        }

        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetDigitalFilterTypeCommand());
    }
}
