/*
 * Provides one shared command for setting the sensor power configuration of the selected powered
 * sensors. Its choices come from the SensorPowerConfiguration enum minus NoChange, and each is
 * shown with localized text from a fixed map. The choices are then built against the set of
 * configurations that each selected model reports as supported.
 */
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Excitation;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Restricted;
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    internal sealed class SetSensorPowerConfigurationCommand : EnumPropertySymbolCommand
    {
        /// <summary>
        /// The command is created lazily on first access. Because the constructor is private, this
        /// is the only instance that can be handed out.
        /// </summary>
        public static EnumPropertySymbolCommand Instance => _instance.Value;

        private static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(
           () => new SetSensorPowerConfigurationCommand());

        /// <summary>
        /// Display text for the offered values: only Disabled and Enabled have entries, matching
        /// what is left after NoChange is removed below.
        /// </summary>
        private static readonly IReadOnlyDictionary<SensorPowerConfiguration, string> _sensorPowerConfigurationToPoweredSensorStrings =
                new Dictionary<SensorPowerConfiguration, string>
                {
                    { SensorPowerConfiguration.Disabled, LocalizedStrings.SensorPowerDisabled },
                    { SensorPowerConfiguration.Enabled, LocalizedStrings.SensorPowerEnabled },
                };

        private SetSensorPowerConfigurationCommand()
            : base(PoweredSensorApiModel.SensorPowerConfigurationSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetSensorPowerConfigurationEnumCommand";
            LabelTitle = Resources.LocalizedStrings.SensorPower;
            Weight = 3;
        }

        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // The enum values are copied into a list so that one of them can be dropped without
            // changing the enum utility's result.
            var sensorPowerConfigurationValues = EnumUtility.GetValues<SensorPowerConfiguration>().ToList();
            // NoChange is removed so it is never offered as a choice.
            sensorPowerConfigurationValues.Remove(SensorPowerConfiguration.NoChange);
            // This gives one set of supported configurations per selected model, which
            // CreateEnumChoices combines with the full value list and the label map.
            var supportedSensorPowerConfigurations = this.GetSelectedModels<PoweredSensorApiModel>(selection)
                                                              .Select(m => m.SupportedSensorPowerConfigurations);
            const bool enabledByDefault = true;

            return supportedSensorPowerConfigurations.CreateEnumChoices(
                enabledByDefault,
                sensorPowerConfigurationValues,
                _sensorPowerConfigurationToPoweredSensorStrings);
        }
    }
}
