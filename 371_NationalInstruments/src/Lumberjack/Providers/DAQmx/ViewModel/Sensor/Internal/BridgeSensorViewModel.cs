/*
 * Presents a bridge sensor model in the configuration pane by extending the range sensor content
 * with a bridge configuration selector, a bridge resistance control chosen by that configuration,
 * and offset readout and calibration controls. The resistance control is looked up in a dictionary
 * keyed by configuration, so the content depends on the configuration current when
 * CreateCommandContent runs. Calibration details combine the base entries with offset and shunt
 * entries whose timestamps are valid. The internal members pass calibration requests and shunt
 * gain state straight through to the model.
 */
using NationalInstruments.CBSCommon.Controls;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using System;
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Sensor.Internal
{
#pragma warning disable CA1812
    internal class BridgeSensorViewModel : RangeSensorViewModel
#pragma warning restore CA1812
    {
        private delegate void AddCommandForConfiguration(IBridgeConfigurationMediator mediator, ICommandPresentationContext context);

        /// <summary>
        /// Maps each configuration that has a resistance control to the routine that adds it; a
        /// configuration missing from this map gets no resistance control, and half and full
        /// bridges share one routine.
        /// </summary>
        private readonly IReadOnlyDictionary<BridgeConfiguration, AddCommandForConfiguration> _bridgeConfigurationsToActions = new Dictionary<BridgeConfiguration, AddCommandForConfiguration>
        {
            { BridgeConfiguration.QuarterBridge, AddBridgeResistanceCommandForQuarterBridge },
            { BridgeConfiguration.HalfBridge, AddBridgeResistanceCommandForFullAndHalfBridge },
            { BridgeConfiguration.FullBridge, AddBridgeResistanceCommandForFullAndHalfBridge }
        };

        public BridgeSensorViewModel(BridgeSensorModel model) : base(model)
        {
        }

        private BridgeSensorModel Model => base.Model as BridgeSensorModel;

        /// <summary>
        /// Adds BridgeConfiguration to the base refresh triggers, because the resistance control
        /// picked in AddBridgeResistanceCommand depends on that value.
        /// </summary>
        public override IEnumerable<string> PropertiesCausingRefresh => new List<string>(base.PropertiesCausingRefresh)
        {
            "BridgeConfiguration",
        };

        /// <summary>
        /// A new HashSet is built on each read from the base names plus the offset and shunt
        /// calibration properties, so any name already in the base appears once.
        /// </summary>
        public override IReadOnlyCollection<string> PropertiesCausingCalibrationDetailsUpdate => new HashSet<string>(base.PropertiesCausingCalibrationDetailsUpdate)
        {
            "InitialBridgeOffset",
            "BridgeOffsetCalibrationTimestamp",
            "AppliedShuntGain",
            "AppliedShuntTimestamp",
        };

        /// <summary>
        /// Built fresh on each read: base details, then offset details if the offset calibration
        /// timestamp is valid, then shunt details if the applied shunt timestamp is valid; with
        /// only an offset calibration done, the result is the base entries plus one offset entry.
        /// </summary>
        public override IReadOnlyCollection<CalibrationDetails> CalibrationDetailsCollection
        {
            get
            {
                var detailsCollection = new List<CalibrationDetails>(base.CalibrationDetailsCollection);
                if (Model.BridgeOffsetCalibrationTimestamp.IsValid())
                {
                    detailsCollection.Add(Model.BridgeOffsetCalibrationDetails);
                }

                if (Model.AppliedShuntTimestamp.IsValid())
                {
                    detailsCollection.Add(Model.ShuntCalibrationDetails);
                }

                return detailsCollection;
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddContentBuilder(SelectionContextDialogGroupIdentifier.Configuration, Lumberjack.Core.Resources.LocalizedStrings.ConfigurationTabName))
            {
                // The configuration selector goes in before the resistance control, whose kind is
                // chosen from the configuration value read at this point.
                context.AddEnumCommand(SetBridgeConfigurationCommand.Instance);
                AddBridgeResistanceCommand(context);
                AddBridgeOffsetContentToContext(context);
            }
        }

        private void AddBridgeResistanceCommand(ICommandPresentationContext context)
        {
            // TryGetValue leaves action null for a configuration absent from the map, and the
            // null-conditional call then adds nothing.
            _bridgeConfigurationsToActions.TryGetValue(Model.BridgeConfiguration, out var action);

            action?.Invoke(Model.ConfigurationMediator, context);
        }

        /// <summary>
        /// A quarter bridge offers a drop-down of completion resistor values when the mediator
        /// lists any; with an empty list it falls back to free numeric entry.
        /// </summary>
        private static void AddBridgeResistanceCommandForQuarterBridge(IBridgeConfigurationMediator mediator, ICommandPresentationContext context)
        {
            if (mediator.QuarterBridgeCompletionResistorValues.Any())
            {
                context.AddEnumCommand(SetBridgeResistanceEnumCommand.Instance);
                return;
            }

            AddNumericTextBoxForBridgeResistance(context);
        }

        /// <summary>
        /// Half and full bridges always get free numeric entry, whatever the mediator offers.
        /// </summary>
        private static void AddBridgeResistanceCommandForFullAndHalfBridge(IBridgeConfigurationMediator mediator, ICommandPresentationContext context)
        {
            AddNumericTextBoxForBridgeResistance(context);
        }

        private static void AddNumericTextBoxForBridgeResistance(ICommandPresentationContext context)
        {
            // The text box accepts values from 1e-7 upward with no upper bound and is laid out
            // vertically; zero and negative resistances fall outside this range.
            var visualFactory = ControlFactories.GetErrorNumericTextBoxFactory(new Controls.Range<double>(1e-7, double.PositiveInfinity), System.Windows.Controls.Orientation.Vertical, true);
            context.Add(SetBridgeResistanceCommand.Instance, visualFactory);
        }

        /// <summary>
        /// Groups the offset value readout, the time of its last calibration and the offset null
        /// calibration button in one layout scope.
        /// </summary>
        private void AddBridgeOffsetContentToContext(ICommandPresentationContext context)
        {
            using (GroupCommands.AddBridgeOffsetLayout(context))
            {
                context.Add(BridgeOffsetCommand.Instance, ReadOnlyTextBoxFactory.ForBridgeOffsetValue);
                context.Add(BridgeOffsetCalibratedCommand.Instance, TimestampTextBlockFactory.GetCalibratedTimestampTextBlock);
                context.Add(PerformOffsetNullCalibrationCommand.Instance, CalibrationButtonFactory.BridgeCalibrationButtonFactory);
            }
        }

        /// <summary>
        /// Asks the model to run offset null calibration; this view model keeps no calibration
        /// state of its own.
        /// </summary>
        internal void OffsetNull()
        {
            Model.RequestOffsetNullCalibration();
        }

        /// <summary>
        /// Shunt gain flow: request a calculation, check whether a gain exists and is in range,
        /// then apply or clear it, with each step delegating to the model.
        /// </summary>
        internal void CalculateShuntGain()
        {
            Model.RequestShuntCalibration();
        }

        internal bool HasCalculatedShuntGain => Model.HasCalculatedShuntGain;

        internal bool IsCalculatedShuntGainInRange => Model.IsCalculatedShuntGainInRange;

        internal void ClearCalculatedShuntGain()
        {
            Model.ClearCalculatedShuntGain();
        }

        internal void ApplyCalculatedShuntGain()
        {
            Model.ApplyCalculatedShuntGain();
        }
    }
}
