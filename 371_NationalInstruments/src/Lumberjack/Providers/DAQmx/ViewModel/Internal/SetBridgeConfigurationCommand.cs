/*
 * Provides one shared enum command for the bridge configuration property of bridge sensor models,
 * with choices drawn from the selected bridge inputs. GetChoices gathers each selected input's
 * supported configurations and turns them into enum choices, passing quarter, half and full bridge
 * as the eligible set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.Controls;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Input;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.Shell;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Dialog control to select the bridge configuration from the supported configurations on the Bridge sensor
    /// </summary>
    internal sealed class SetBridgeConfigurationCommand : EnumPropertySymbolCommand
    {
        static readonly Lazy<EnumPropertySymbolCommand> _instance = new Lazy<EnumPropertySymbolCommand>(() => new SetBridgeConfigurationCommand());

        public static EnumPropertySymbolCommand Instance
        {
            get { return _instance.Value; }
        }

        /// <summary>
        /// Only the lazy field can call this private constructor, so every caller of Instance
        /// shares the same identifier, label and weight.
        /// </summary>
        private SetBridgeConfigurationCommand()
            : base(BridgeSensorModel.BridgeConfigurationSymbol, DialogUIModelPropertySymbolDataModel.GetCreator())
        {
            UniqueId = "NI.FlexLogger.DAQmxCommands:SetBridgeConfigurationEnumCommand";
            LabelTitle = LocalizedStrings.BridgeConfiguration;
            Weight = 2;
        }

        /// <inheritdoc />
        public override IEnumerable<ChoiceCommandParameterChoice> GetChoices(IEnumerable<IViewModel> selection)
        {
            // These three values go to CreateEnumChoices as its eligible set, alongside the
            // per-input supported lists; how the lists and this set combine is decided in that
            // helper.
            var eligibleConfigurations = new[]
            {
                Model.BridgeConfiguration.QuarterBridge,
                Model.BridgeConfiguration.HalfBridge,
                Model.BridgeConfiguration.FullBridge
            };
            return this.GetSelectedModels<BridgeInputModel>(selection).Select(m => m.SupportedBridgeConfigurations).CreateEnumChoices(true, eligibleConfigurations, null, false);            
        }
    }
}
