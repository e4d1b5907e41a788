/*
 * Provides the shared choice command for an output channel's physical generation. It is built with
 * PhysicalGenerationSymbolDataModel's creator rather than the dialog data model used by most
 * commands here, and offers the values supported by the selected output channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{

    internal sealed class SetPhysicalGenerationCommand : EnumPropertySymbolCommand
    {
        public static EnumPropertySymbolCommand Instance => _instance.Value;
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetPhysicalGenerationCommand());
        private SetPhysicalGenerationCommand()
            : base(OutputChannelModel.PhysicalGenerationSymbol, PhysicalGenerationSymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetPhysicalGenerationEnumCommand";
            LabelTitle = LocalizedStrings.PhysicalGeneration;
        }

        /// <summary>
        /// Only OutputChannelModel items in the selection contribute their
        /// SupportedPhysicalGenerations; the last CreateEnumChoices argument is true here, as in
        /// SetSensorClassCommand.
        /// </summary>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection) =>
            this.GetSelectedModels<OutputChannelModel>(selection).Select(m => m.SupportedPhysicalGenerations).CreateEnumChoices(true, null, null, true);

    }
}
