/*
 * Provides the shared choice command for the terminal configuration of range input models, edited
 * through the dialog data model with the read-only info tip behavior. The choices come from the
 * SupportedTerminalConfigurations of the RangeInputModel items in the selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetTerminalConfigurationCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetTerminalConfigurationCommand());
        private SetTerminalConfigurationCommand()
            : base(RangeInputModel.TerminalConfigurationSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetTerminalConfiguration";
            LabelTitle = LocalizedStrings.TerminalConfiguration;
            AddBehavior(new ReadOnlyEnumDynamicInfoTipBehavior());
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // Other selected view models are skipped; the last CreateEnumChoices argument is false
            // here, as in the coupling and thermocouple commands.
            return this.GetSelectedModels<RangeInputModel>(selection).Select(m => m.SupportedTerminalConfigurations).CreateEnumChoices(true, null, null, false);
        }
    }
}
