/*
 * Supplies a dropdown command that sets the excitation source of selected excitation models and
 * presents it as sensor power turned on or off. GetChoices gathers each model's supported sources
 * and passes a fixed map to CreateEnumChoices, which shows None with the disabled string and
 * Internal with the enabled string.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Commands;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetSensorPowerExcitationSourceCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// Gets the singleton instance of the SetSensorPowerExcitationSourceCommand.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        /// <summary>
        /// The constructor is private, so the Lazy field is the only place an instance is created.
        /// </summary>
        private SetSensorPowerExcitationSourceCommand()
            : base(
            NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation.ExcitationApiModel.ExcitationSourceSymbol,
            DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = 
                 "NI.FlexLogger.DAQmxCommands:SetExcitationSource";
            LabelTitle = LocalizedStrings.SensorPower;
            Weight = 3d;
        }

        /// <summary>
        /// The instance is built once, on first access to Instance. The factory never reads the
        /// dictionary below, and static initializers all run with the type, so the declaration
        /// order does no harm.
        /// </summary>
        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(
            () => new SetSensorPowerExcitationSourceCommand());

        /// <summary>
        /// Gets the possible choices for the form dropdown.
        /// </summary>
        /// <param name="selection">The current selection</param>
        /// <returns>IEnumerable of ChoiceCommandParameterChoice objects</returns>
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // Each selected model contributes its own SupportedExcitationSources, and both the
            // map's keys and the map itself go to CreateEnumChoices to pick and label the entries.
            return this.GetSelectedModels<Model.Excitation.ExcitationApiModel>(selection)
                .Select(m => m.SupportedExcitationSources)
                .CreateEnumChoices(true, _excitationSourceToSensorPowerStrings.Keys, _excitationSourceToSensorPowerStrings, false);
        }

        /// <summary>
        /// The map holds only None and Internal, so no other ExcitationSource value has a
        /// sensor-power string here.
        /// </summary>
        static readonly IReadOnlyDictionary<ExcitationSource, string> _excitationSourceToSensorPowerStrings =
            new Dictionary<ExcitationSource, string>
            {
                {ExcitationSource.None, LocalizedStrings.SensorPowerDisabled},
                {ExcitationSource.Internal, LocalizedStrings.SensorPowerEnabled}
            };
    }
}
