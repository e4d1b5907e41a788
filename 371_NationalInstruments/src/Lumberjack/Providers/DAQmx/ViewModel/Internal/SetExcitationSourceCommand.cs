/*
 * Provides one shared enum command for the excitation source property of excitation API models.
 * GetChoices takes the supported excitation sources of every selected model and converts them into
 * ExcitationSource enum choices. A read-only dynamic info tip behavior is attached once, at
 * construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Dialog control to select the excitation source for a sensor.  This control does not appear for TEDS sensors whose excitation source is described by the TEDS.
    /// </summary>
    internal sealed class SetExcitationSourceCommand : EnumPropertySymbolCommand
    {
        static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetExcitationSourceCommand());

        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        private SetExcitationSourceCommand()
            : base(ExcitationApiModel.ExcitationSourceSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetExcitationSource";
            LabelTitle = LocalizedStrings.ExcitationSource;
            // Weight 3 is one step under the 3.1 used by the excitation frequency and external
            // excitation value commands.
            Weight = 3;
            AddBehavior(new ReadOnlyEnumDynamicInfoTipBehavior());
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {            
            // Unlike the bridge configuration command, no eligible set or localized strings are
            // passed here, only the ExcitationSource type argument.
            return this.GetSelectedModels<ExcitationApiModel>(selection).Select(m => m.SupportedExcitationSources).CreateEnumChoices<ExcitationSource>();               
        }
    }
}
