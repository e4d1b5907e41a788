/*
 * Clears stale bridge calibration data on an analog input channel's bridge sensor when one of the
 * channel's settings changes within a transaction. Execute finds the bridge sensor from the
 * changed element and then runs three independent checks. Each check compares the changed property
 * name with one of two fixed name lists and skips a value that holds nothing to clear.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Lumberjack.Core.ChannelSpecification;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Channel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Sensor;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal.BatchRules
{
    [ExportBatchRuleFactory(typeof(ChannelSpecificationDefinition))]
    internal sealed class ClearBridgeCalibrationsBatchRuleFactory : BatchRuleFactory<ClearBridgeCalibrationsBatchRule>
    {
    }

    internal class ClearBridgeCalibrationsBatchRule : BatchRule
    {
        /// <summary>
        /// Requests both the inner and outer execution levels of the transaction.
        /// </summary>
        public override ModelBatchRuleExecuteLevels InitializeForTransaction(IRuleInitializeContext context)
        {
            return ModelBatchRuleExecuteLevels.Inner | ModelBatchRuleExecuteLevels.Outer;
        }

        protected override void Execute(TransactionItem item, IRuleExecuteContext context)
        {
            // Walks up from the changed element, itself included, to the nearest analog input
            // channel without passing the definition; a missing channel or a sensor that is not a
            // bridge sensor ends the rule.
            BridgeSensorModel bridgeSensorModel = item.TargetElement.GetFirstSelfAndAncestorOfType<AnalogInputChannelModel>(StopAtAncestor.StopAtDefinition)?.SensorModel as BridgeSensorModel;
            if (bridgeSensorModel == null)
            {
                return;
            }
            // Example: changing GageFactor clears the offset, the applied shunt gain and the
            // calculated shunt gain when each is set, while changing SampleRate clears none of
            // them.
            ClearBridgeCalibrationsBatchRule.ClearBridgeOffsetIfNecessary(bridgeSensorModel, item.PropertyName);
            ClearBridgeCalibrationsBatchRule.ClearAppliedShuntGainIfNecessary(bridgeSensorModel, item.PropertyName);
            ClearBridgeCalibrationsBatchRule.ClearCalculatedShuntGainIfNecessary(bridgeSensorModel, item.PropertyName);
        }

        private static void ClearBridgeOffsetIfNecessary(BridgeSensorModel bridgeSensorModel, string propertyName)
        {
            // An initial offset of exactly 0.0 counts as nothing to clear.
            if (!ClearBridgeCalibrationsBatchRule._propertiesClearingBridgeOffsetAndAppliedShunt.Contains(propertyName) || bridgeSensorModel.InitialBridgeOffset == 0.0)
            {
                return;
            }
            bridgeSensorModel.ClearBridgeOffsetValueAndTimestamp();
        }

        private static void ClearAppliedShuntGainIfNecessary(BridgeSensorModel bridgeSensorModel, string propertyName)
        {
            // NaN likewise counts as an applied shunt gain with nothing to clear.
            if (!ClearBridgeCalibrationsBatchRule._propertiesClearingBridgeOffsetAndAppliedShunt.Contains(propertyName) || double.IsNaN(bridgeSensorModel.AppliedShuntGain))
            {
                return;
            }
            bridgeSensorModel.ClearAppliedShuntGainAndTimestamp();
        }

        private static void ClearCalculatedShuntGainIfNecessary(BridgeSensorModel bridgeSensorModel, string propertyName)
        {
            // The test is inverted here: every property not on the exclusion list clears the
            // calculated shunt gain, including the names in the first list.
            if (ClearBridgeCalibrationsBatchRule._propertiesNotClearingCalculatedShunt.Contains(propertyName) || double.IsNaN(bridgeSensorModel.CalculatedShuntGain))
            {
                return;
            }
            bridgeSensorModel.ClearCalculatedShuntGain();
        }

        private static readonly IReadOnlyCollection<string> _propertiesClearingBridgeOffsetAndAppliedShunt = new string[]
        {
            "ElectricalRange",
            "BridgeConfiguration",
            "BridgeResistance",
            "ExcitationSource",
            "ExcitationValue",
            "GageFactor",
            "PoissonRatio",
            "GageType"
        };

        /// <summary>
        /// The list includes the calibration properties themselves, so editing one of them leaves
        /// the calculated shunt gain in place.
        /// </summary>
        private static readonly IReadOnlyCollection<string> _propertiesNotClearingCalculatedShunt = new string[]
        {
            "SampleRate",
            "AppliedShuntGain",
            "AppliedShuntTimestamp",
            "CalculatedShuntGain",
            "InitialBridgeOffset",
            "BridgeOffsetCalibrationTimestamp",
            "CalibrationRequestOperation",
            "CalibrationState",
            "ElectricalMaximum",
            "ElectricalMinimum"
        };
    }
}
