/*
 * Provides the shared choice command for an input channel's sensor class, built with
 * SensorClassSymbolDataModel's creator and the read-only info tip behavior. The choices come from
 * the supported sensor classes of the selected input channels, except while a TEDS scan is
 * requested.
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
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetSensorClassCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetSensorClassCommand());
        private SetSensorClassCommand()
            : base(InputChannelModel.SensorClassSymbol, SensorClassSymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetSensorClass";
            LabelTitle = LocalizedStrings.SensorClass;
            AddBehavior(new ReadOnlyEnumDynamicInfoTipBehavior());
            Weight = 0.7;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // If even one selected analog input channel has a TEDS scan requested, the whole list
            // is empty, even when the other selected channels have none requested.
            if (this.GetSelectedModels<AnalogInputChannelModel>(selection).Any(c => c.TedsScanRequested))
                return Enumerable.Empty<ChoiceCommandParameterChoice>();

            // Otherwise every selected InputChannelModel, analog or not, contributes its
            // SupportedSensorClasses.
            return this.GetSelectedModels<InputChannelModel>(selection).Select(m => m.SupportedSensorClasses).CreateEnumChoices(true, null, null, true);
        }
    }
}
