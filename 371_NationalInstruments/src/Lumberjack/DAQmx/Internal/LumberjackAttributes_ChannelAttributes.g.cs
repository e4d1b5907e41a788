namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            public void AddAIBridgeShuntCalShuntCalBActualResistanceRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIBridgeShuntCalShuntCalBActualResistanceRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllAIBridgeShuntCalShuntCalBActualResistance()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12155);
            }
            public void SetAIBridgeShuntCalShuntCalBActualResistance(string activeChannel, System.Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12155, value, true, activeChannel);
                AddAIBridgeShuntCalShuntCalBActualResistanceRequest(activeChannel);
            }
            public void ResetAIBridgeShuntCalShuntCalBActualResistance(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12155, activeChannel);
            }
            public void AddAIBridgeBalanceCoarsePotRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6129, activeChannel);
            }
            public void GetAIBridgeBalanceCoarsePot(string activeChannel, out System.Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6129, activeChannel);
            }
            public void AddAIBridgeBalanceCoarsePotRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIBridgeBalanceCoarsePotRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllAIBridgeBalanceCoarsePot()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6129);
            }
            public void SetAIBridgeBalanceCoarsePot(string activeChannel, System.Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6129, value, true, activeChannel);
                AddAIBridgeBalanceCoarsePotRequest(activeChannel);
            }
            public void ResetAIBridgeBalanceCoarsePot(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6129, activeChannel);
            }
            public void AddAIBridgeBalanceFinePotRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6388, activeChannel);
            }
            public void GetAIBridgeBalanceFinePot(string activeChannel, out System.Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6388, activeChannel);
            }
            public void AddAIBridgeBalanceFinePotRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIBridgeBalanceFinePotRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllAIBridgeBalanceFinePot()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6388);
            }
            public void SetAIBridgeBalanceFinePot(string activeChannel, System.Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6388, value, true, activeChannel);
                AddAIBridgeBalanceFinePotRequest(activeChannel);
            }
            public void ResetAIBridgeBalanceFinePot(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6388, activeChannel);
            }
            public void AddAICurrentShuntLocRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6130, activeChannel);
            }
            public void GetAICurrentShuntLoc(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1>(6130, activeChannel);
            }
            public void AddAICurrentShuntLocRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAICurrentShuntLocRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1> GetAllAICurrentShuntLoc()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1>(6130);
            }
            public void SetAICurrentShuntLoc(string activeChannel, NationalInstruments.DAQmx.Api.Internal.CurrentShuntResistorLocation1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6130, value, true, activeChannel);
                AddAICurrentShuntLocRequest(activeChannel);
            }
            public void ResetAICurrentShuntLoc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6130, activeChannel);
            }
            public void AddAICurrentShuntResistanceRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6131, activeChannel);
            }
            public void GetAICurrentShuntResistance(string activeChannel, out System.Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6131, activeChannel);
            }
            public void AddAICurrentShuntResistanceRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAICurrentShuntResistanceRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllAICurrentShuntResistance()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6131);
            }
            public void SetAICurrentShuntResistance(string activeChannel, System.Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6131, value, true, activeChannel);
                AddAICurrentShuntResistanceRequest(activeChannel);
            }
            public void ResetAICurrentShuntResistance(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6131, activeChannel);
            }
            public void AddAIExcitSenseRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12541, activeChannel);
            }
            public void GetAIExcitSense(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.Sense data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.Sense>(12541, activeChannel);
            }
            public void AddAIExcitSenseRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitSenseRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.Sense> GetAllAIExcitSense()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.Sense>(12541);
            }
            public void SetAIExcitSense(string activeChannel, NationalInstruments.DAQmx.Api.Internal.Sense value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12541, value, true, activeChannel);
                AddAIExcitSenseRequest(activeChannel);
            }
            public void ResetAIExcitSense(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12541, activeChannel);
            }
            public void AddAIExcitSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6132, activeChannel);
            }
            public void GetAIExcitSrc(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.ExcitationSource data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.ExcitationSource>(6132, activeChannel);
            }
            public void AddAIExcitSrcRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitSrcRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.ExcitationSource> GetAllAIExcitSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.ExcitationSource>(6132);
            }
            public void SetAIExcitSrc(string activeChannel, NationalInstruments.DAQmx.Api.Internal.ExcitationSource value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6132, value, true, activeChannel);
                AddAIExcitSrcRequest(activeChannel);
            }
            public void ResetAIExcitSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6132, activeChannel);
            }
            public void AddAIExcitValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6133, activeChannel);
            }
            public void GetAIExcitVal(string activeChannel, out System.Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6133, activeChannel);
            }
            public void AddAIExcitValRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitValRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllAIExcitVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6133);
            }
            public void SetAIExcitVal(string activeChannel, System.Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6133, value, true, activeChannel);
                AddAIExcitValRequest(activeChannel);
            }
            public void ResetAIExcitVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6133, activeChannel);
            }
            public void AddAIExcitUseForScalingRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6140, activeChannel);
            }
            public void GetAIExcitUseForScaling(string activeChannel, out System.Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6140, activeChannel);
            }
            public void AddAIExcitUseForScalingRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitUseForScalingRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllAIExcitUseForScaling()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6140);
            }
            public void SetAIExcitUseForScaling(string activeChannel, System.Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6140, value, true, activeChannel);
                AddAIExcitUseForScalingRequest(activeChannel);
            }
            public void ResetAIExcitUseForScaling(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6140, activeChannel);
            }
            public void AddAIExcitIsExcitScalingBuiltInRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12542, activeChannel);
            }
            public void GetAIExcitIsExcitScalingBuiltIn(string activeChannel, out System.Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12542, activeChannel);
            }
            public void AddAIExcitIsExcitScalingBuiltInRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitIsExcitScalingBuiltInRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllAIExcitIsExcitScalingBuiltIn()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12542);
            }
            public void SetAIExcitIsExcitScalingBuiltIn(string activeChannel, System.Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12542, value, false, activeChannel);
            }
            public void ResetAIExcitIsExcitScalingBuiltIn(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12542, activeChannel);
            }
            public void AddAIExcitUseMultiplexedRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8576, activeChannel);
            }
            public void GetAIExcitUseMultiplexed(string activeChannel, out System.Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8576, activeChannel);
            }
            public void AddAIExcitUseMultiplexedRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitUseMultiplexedRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllAIExcitUseMultiplexed()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8576);
            }
            public void SetAIExcitUseMultiplexed(string activeChannel, System.Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8576, value, true, activeChannel);
                AddAIExcitUseMultiplexedRequest(activeChannel);
            }
            public void ResetAIExcitUseMultiplexed(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8576, activeChannel);
            }
            public void AddAIExcitActualValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6275, activeChannel);
            }
            public void GetAIExcitActualVal(string activeChannel, out System.Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6275, activeChannel);
            }
            public void AddAIExcitActualValRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitActualValRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllAIExcitActualVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6275);
            }
            public void SetAIExcitActualVal(string activeChannel, System.Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6275, value, true, activeChannel);
                AddAIExcitActualValRequest(activeChannel);
            }
            public void ResetAIExcitActualVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6275, activeChannel);
            }
            public void AddAIExcitDCorACRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6139, activeChannel);
            }
            public void GetAIExcitDCorAC(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.ExcitationDCorAC data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.ExcitationDCorAC>(6139, activeChannel);
            }
            public void AddAIExcitDCorACRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitDCorACRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.ExcitationDCorAC> GetAllAIExcitDCorAC()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.ExcitationDCorAC>(6139);
            }
            public void SetAIExcitDCorAC(string activeChannel, NationalInstruments.DAQmx.Api.Internal.ExcitationDCorAC value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6139, value, true, activeChannel);
                AddAIExcitDCorACRequest(activeChannel);
            }
            public void ResetAIExcitDCorAC(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6139, activeChannel);
            }
            public void AddAIExcitVoltageOrCurrentRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6134, activeChannel);
            }
            public void GetAIExcitVoltageOrCurrent(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent>(6134, activeChannel);
            }
            public void AddAIExcitVoltageOrCurrentRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitVoltageOrCurrentRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent> GetAllAIExcitVoltageOrCurrent()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent>(6134);
            }
            public void SetAIExcitVoltageOrCurrent(string activeChannel, NationalInstruments.DAQmx.Api.Internal.ExcitationVoltageOrCurrent value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6134, value, true, activeChannel);
                AddAIExcitVoltageOrCurrentRequest(activeChannel);
            }
            public void ResetAIExcitVoltageOrCurrent(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6134, activeChannel);
            }
            public void AddAIExcitIdleOutputBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12472, activeChannel);
            }
            public void GetAIExcitIdleOutputBehavior(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.ExcitationIdleOutputBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.ExcitationIdleOutputBehavior>(12472, activeChannel);
            }
            public void AddAIExcitIdleOutputBehaviorRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitIdleOutputBehaviorRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.ExcitationIdleOutputBehavior> GetAllAIExcitIdleOutputBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.ExcitationIdleOutputBehavior>(12472);
            }
            public void SetAIExcitIdleOutputBehavior(string activeChannel, NationalInstruments.DAQmx.Api.Internal.ExcitationIdleOutputBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12472, value, true, activeChannel);
                AddAIExcitIdleOutputBehaviorRequest(activeChannel);
            }
            public void ResetAIExcitIdleOutputBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12472, activeChannel);
            }
            public void AddAIExcitCurrentVoltageLimitRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6137, activeChannel);
            }
            public void GetAIExcitCurrentVoltageLimit(string activeChannel, out System.Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6137, activeChannel);
            }
            public void AddAIExcitCurrentVoltageLimitRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitCurrentVoltageLimitRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllAIExcitCurrentVoltageLimit()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6137);
            }
            public void SetAIExcitCurrentVoltageLimit(string activeChannel, System.Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6137, value, false, activeChannel);
            }
            public void ResetAIExcitCurrentVoltageLimit(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6137, activeChannel);
            }
            public void AddAIExcitCurrentInComplianceRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6138, activeChannel);
            }
            public void GetAIExcitCurrentInCompliance(string activeChannel, out System.Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6138, activeChannel);
            }
            public void AddAIExcitCurrentInComplianceRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitCurrentInComplianceRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllAIExcitCurrentInCompliance()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6138);
            }
            public void SetAIExcitCurrentInCompliance(string activeChannel, System.Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6138, value, false, activeChannel);
            }
            public void ResetAIExcitCurrentInCompliance(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6138, activeChannel);
            }
            public void AddAIACExcitFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(257, activeChannel);
            }
            public void GetAIACExcitFreq(string activeChannel, out System.Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(257, activeChannel);
            }
            public void AddAIACExcitFreqRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIACExcitFreqRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllAIACExcitFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(257);
            }
            public void SetAIACExcitFreq(string activeChannel, System.Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(257, value, true, activeChannel);
                AddAIACExcitFreqRequest(activeChannel);
            }
            public void ResetAIACExcitFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(257, activeChannel);
            }
            public void AddAIACExcitSyncEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(258, activeChannel);
            }
            public void GetAIACExcitSyncEnable(string activeChannel, out System.Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(258, activeChannel);
            }
            public void AddAIACExcitSyncEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIACExcitSyncEnableRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllAIACExcitSyncEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(258);
            }
            public void SetAIACExcitSyncEnable(string activeChannel, System.Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(258, value, true, activeChannel);
                AddAIACExcitSyncEnableRequest(activeChannel);
            }
            public void ResetAIACExcitSyncEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(258, activeChannel);
            }
            public void AddAIACExcitWireModeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6349, activeChannel);
            }
            public void GetAIACExcitWireMode(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode>(6349, activeChannel);
            }
            public void AddAIACExcitWireModeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIACExcitWireModeRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode> GetAllAIACExcitWireMode()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode>(6349);
            }
            public void SetAIACExcitWireMode(string activeChannel, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6349, value, true, activeChannel);
                AddAIACExcitWireModeRequest(activeChannel);
            }
            public void ResetAIACExcitWireMode(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6349, activeChannel);
            }
            public void AddAIExcitTermsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6175, activeChannel);
            }
            public void GetAIExcitTerms(string activeChannel, out System.String data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6175, activeChannel);
            }
            public void AddAIExcitTermsRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIExcitTermsRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.String> GetAllAIExcitTerms()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(6175);
            }
            public void SetAIExcitTerms(string activeChannel, System.String value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6175, value, false, activeChannel);
            }
            public void ResetAIExcitTerms(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6175, activeChannel);
            }
            public void AddAISensorPowerVoltageRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12649, activeChannel);
            }
            public void GetAISensorPowerVoltage(string activeChannel, out System.Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12649, activeChannel);
            }
            public void AddAISensorPowerVoltageRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAISensorPowerVoltageRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Double> GetAllAISensorPowerVoltage()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12649);
            }
            public void SetAISensorPowerVoltage(string activeChannel, System.Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12649, value, true, activeChannel);
                AddAISensorPowerVoltageRequest(activeChannel);
            }
            public void ResetAISensorPowerVoltage(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12649, activeChannel);
            }
            public void AddAISensorPowerCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12650, activeChannel);
            }
            public void GetAISensorPowerCfg(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg>(12650, activeChannel);
            }
            public void AddAISensorPowerCfgRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAISensorPowerCfgRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg> GetAllAISensorPowerCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg>(12650);
            }
            public void SetAISensorPowerCfg(string activeChannel, NationalInstruments.DAQmx.Api.Internal.SensorPowerCfg value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12650, value, true, activeChannel);
                AddAISensorPowerCfgRequest(activeChannel);
            }
            public void ResetAISensorPowerCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12650, activeChannel);
            }
            public void AddAISensorPowerTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12651, activeChannel);
            }
            public void GetAISensorPowerType(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.SensorPowerType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.SensorPowerType>(12651, activeChannel);
            }
            public void AddAISensorPowerTypeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAISensorPowerTypeRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.SensorPowerType> GetAllAISensorPowerType()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.SensorPowerType>(12651);
            }
            public void SetAISensorPowerType(string activeChannel, NationalInstruments.DAQmx.Api.Internal.SensorPowerType value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12651, value, true, activeChannel);
                AddAISensorPowerTypeRequest(activeChannel);
            }
            public void ResetAISensorPowerType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12651, activeChannel);
            }
            public void AddAIOpenThrmcplDetectEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12146, activeChannel);
            }
            public void GetAIOpenThrmcplDetectEnable(string activeChannel, out System.Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12146, activeChannel);
            }
            public void AddAIOpenThrmcplDetectEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var channelString in activeChannel)
                {
                    AddAIOpenThrmcplDetectEnableRequest(channelString);
                }
            }
            public System.Collections.Generic.Dictionary<string, System.Int32> GetAllAIOpenThrmcplDetectEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12146);
            }
        }
    }
}
