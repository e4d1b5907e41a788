using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            /// <summary>
            /// Reads the data transfer request condition for one channel. The value comes from the
            /// query results, not from the configuration written by SetDODataXferReqCond, so it
            /// reflects what the task reports for that channel.
            /// </summary>
            public void GetDODataXferReqCond(string activeChannel, out OutputDataTransferCondition data )
            {
                // The attribute enum is cast to int because the query manager keys every attribute
                // by its integer identifier. Every accessor in this class follows the same
                // convention.
                data = jsonTaskQueryManager.GetAttributeValue<OutputDataTransferCondition>((int)Attributes.DoDataxferReqCond, activeChannel);
            }
            
            /// <summary>
            /// Queues one read-back request per channel, in the order the sequence yields them. An
            /// empty sequence queues nothing. A null sequence throws from the foreach before
            /// anything is queued. Duplicate names are each passed on, so the same channel can be
            /// requested more than once.
            /// </summary>
            public void AddDODataXferReqCondRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDODataXferReqCondRequest(chan);
                }
            }

            /// <summary>
            /// Returns the values for every channel that reported this attribute, keyed by channel
            /// name. No channel argument is taken, so callers cannot limit the result to a subset
            /// here.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, OutputDataTransferCondition> GetAllDODataXferReqCond() 
            {
                return jsonTaskQueryManager.GetAttributeValues<OutputDataTransferCondition>((int)Attributes.DoDataxferReqCond);
            }

            /// <summary>
            /// The value is written into the task configuration first. Only then is a read-back
            /// request queued for the same channel, so a later query returns what the task actually
            /// applied. If AddChannelAttribute throws, no request is queued.
            /// </summary>
            public void SetDODataXferReqCond(string activeChannel, OutputDataTransferCondition value)
            {
                // The third argument is true here and in every other setter in this class except
                // SetCIMeasType, which passes false. Keep that difference when editing these
                // setters.
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DoDataxferReqCond, value, true, activeChannel);
                // Uses the single-channel overload. Passing a string picks that overload over the
                // IEnumerable one, so the channel name is not treated as a sequence of characters.
                AddDODataXferReqCondRequest(activeChannel);
            }

            /// <summary>
            /// Removes the attribute from the configuration only. Any read-back request queued
            /// earlier by the setter stays queued, so a later Get can still return a value for this
            /// channel.
            /// </summary>
            public void ResetDODataXferReqCond(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DoDataxferReqCond, activeChannel);
            }
            
            /// <summary>
            /// When no channel is given, an empty string is passed to the query manager as it
            /// stands. Every other single-channel Add...Request overload in this class uses the
            /// same default.
            /// </summary>
            public void AddDOUsbXferReqSizeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.DoUsbXferReqSize, activeChannel);
            }

            /// <summary>
            /// The value is read back as uint, matching the type the setter writes. Changing one of
            /// the two types without the other would make the read-back disagree with the
            /// configured value.
            /// </summary>
            public void GetDOUsbXferReqSize(string activeChannel, out uint data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>((int)Attributes.DoUsbXferReqSize, activeChannel);
            }
            
            /// <summary>
            /// Sends each channel to the single-channel overload. The rules for empty, null and
            /// duplicate input are the same as for AddDODataXferReqCondRequest.
            /// </summary>
            public void AddDOUsbXferReqSizeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDOUsbXferReqSizeRequest(chan);
                }
            }

            /// <summary>
            /// Keyed by channel name. Only channels present in the query results appear in the
            /// dictionary.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllDOUsbXferReqSize() 
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>((int)Attributes.DoUsbXferReqSize);
            }

            /// <summary>
            /// Writes the value, then queues a read-back request for the same channel. This is the
            /// same order used by every setter here.
            /// </summary>
            public void SetDOUsbXferReqSize(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DoUsbXferReqSize, value, true, activeChannel);
                AddDOUsbXferReqSizeRequest(activeChannel);
            }

            /// <summary>
            /// Only the configuration entry is removed. A read-back request that is already queued
            /// is left in place.
            /// </summary>
            public void ResetDOUsbXferReqSize(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DoUsbXferReqSize, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for a single channel. An empty default is used when no
            /// channel is given.
            /// </summary>
            public void AddDOUsbXferReqCountRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.DoUsbXferReqCount, activeChannel);
            }

            /// <summary>
            /// The value is read as uint, the same type SetDOUsbXferReqCount writes.
            /// </summary>
            public void GetDOUsbXferReqCount(string activeChannel, out uint data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>((int)Attributes.DoUsbXferReqCount, activeChannel);
            }
            
            /// <summary>
            /// Each channel is queued in turn, duplicates included. A null sequence throws.
            /// </summary>
            public void AddDOUsbXferReqCountRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDOUsbXferReqCountRequest(chan);
                }
            }

            /// <summary>
            /// Returns every reported channel's value, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllDOUsbXferReqCount() 
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>((int)Attributes.DoUsbXferReqCount);
            }

            /// <summary>
            /// The value is configured first, and its read-back is queued afterwards.
            /// </summary>
            public void SetDOUsbXferReqCount(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DoUsbXferReqCount, value, true, activeChannel);
                AddDOUsbXferReqCountRequest(activeChannel);
            }

            /// <summary>
            /// This does not cancel a pending read-back request for the channel.
            /// </summary>
            public void ResetDOUsbXferReqCount(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DoUsbXferReqCount, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddDOMemMapEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.DoMemMapEnable, activeChannel);
            }

            /// <summary>
            /// This flag is carried as an int rather than a bool, both here and in the setter and
            /// GetAll. It must stay int on all three paths so that they agree.
            /// </summary>
            public void GetDOMemMapEnable(string activeChannel, out int data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>((int)Attributes.DoMemMapEnable, activeChannel);
            }
            
            /// <summary>
            /// Queues each channel through the single-channel overload. An empty sequence queues
            /// nothing.
            /// </summary>
            public void AddDOMemMapEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDOMemMapEnableRequest(chan);
                }
            }

            /// <summary>
            /// The dictionary values are ints, which matches how this flag is stored.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllDOMemMapEnable() 
            {
                return jsonTaskQueryManager.GetAttributeValues<int>((int)Attributes.DoMemMapEnable);
            }

            /// <summary>
            /// Takes an int rather than a bool, so any integer is passed on unchanged. No range
            /// check is made here.
            /// </summary>
            public void SetDOMemMapEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DoMemMapEnable, value, true, activeChannel);
                AddDOMemMapEnableRequest(activeChannel);
            }

            /// <summary>
            /// The removal affects the configuration only.
            /// </summary>
            public void ResetDOMemMapEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DoMemMapEnable, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddDOGenerateOnRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.DoGenerateOn, activeChannel);
            }

            /// <summary>
            /// Reads the generation edge as the SampleClockActiveOrInactiveEdgeSelection enum, the
            /// same type the setter writes.
            /// </summary>
            public void GetDOGenerateOn(string activeChannel, out SampleClockActiveOrInactiveEdgeSelection data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<SampleClockActiveOrInactiveEdgeSelection>((int)Attributes.DoGenerateOn, activeChannel);
            }
            
            /// <summary>
            /// Each channel is queued separately and in order.
            /// </summary>
            public void AddDOGenerateOnRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDOGenerateOnRequest(chan);
                }
            }

            /// <summary>
            /// Returns every reported channel's edge selection, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, SampleClockActiveOrInactiveEdgeSelection> GetAllDOGenerateOn() 
            {
                return jsonTaskQueryManager.GetAttributeValues<SampleClockActiveOrInactiveEdgeSelection>((int)Attributes.DoGenerateOn);
            }

            /// <summary>
            /// Writes the value and then queues its read-back.
            /// </summary>
            public void SetDOGenerateOn(string activeChannel, SampleClockActiveOrInactiveEdgeSelection value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DoGenerateOn, value, true, activeChannel);
                AddDOGenerateOnRequest(activeChannel);
            }

            /// <summary>
            /// Any pending read-back request is left queued.
            /// </summary>
            public void ResetDOGenerateOn(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DoGenerateOn, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIMaxRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiMax, activeChannel);
            }

            /// <summary>
            /// CIMax and CIMin are set and read independently. Nothing here checks that the minimum
            /// stays below the maximum.
            /// </summary>
            public void GetCIMax(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CiMax, activeChannel);
            }
            
            /// <summary>
            /// Each channel is queued in turn, and a null sequence throws.
            /// </summary>
            public void AddCIMaxRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIMaxRequest(chan);
                }
            }

            /// <summary>
            /// Returns every reported maximum, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIMax() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CiMax);
            }

            /// <summary>
            /// No check is made against the value configured for CIMin. The value is written as
            /// given and then queued for read-back.
            /// </summary>
            public void SetCIMax(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiMax, value, true, activeChannel);
                AddCIMaxRequest(activeChannel);
            }

            /// <summary>
            /// Removes only this attribute. The value set through SetCIMin is unaffected.
            /// </summary>
            public void ResetCIMax(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiMax, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIMinRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiMin, activeChannel);
            }

            /// <summary>
            /// Reads the minimum as a double, the same type SetCIMin writes.
            /// </summary>
            public void GetCIMin(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CiMin, activeChannel);
            }
            
            /// <summary>
            /// Each channel is queued in turn.
            /// </summary>
            public void AddCIMinRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIMinRequest(chan);
                }
            }

            /// <summary>
            /// Returns every reported minimum, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIMin() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CiMin);
            }

            /// <summary>
            /// No check is made against the value configured for CIMax. The value is written as
            /// given and then queued for read-back.
            /// </summary>
            public void SetCIMin(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiMin, value, true, activeChannel);
                AddCIMinRequest(activeChannel);
            }

            /// <summary>
            /// Removes only this attribute. The value set through SetCIMax is unaffected.
            /// </summary>
            public void ResetCIMin(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiMin, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCICustomScaleNameRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiCustomScaleName, activeChannel);
            }

            /// <summary>
            /// The scale name is a string and is returned as the query manager gives it.
            /// </summary>
            public void GetCICustomScaleName(string activeChannel, out string data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>((int)Attributes.CiCustomScaleName, activeChannel);
            }
            
            /// <summary>
            /// Each channel is queued in turn.
            /// </summary>
            public void AddCICustomScaleNameRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCICustomScaleNameRequest(chan);
                }
            }

            /// <summary>
            /// Returns every reported scale name, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> GetAllCICustomScaleName() 
            {
                return jsonTaskQueryManager.GetAttributeValues<string>((int)Attributes.CiCustomScaleName);
            }

            /// <summary>
            /// The string is passed through unchanged. It is not checked here for null or empty.
            /// </summary>
            public void SetCICustomScaleName(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiCustomScaleName, value, true, activeChannel);
                AddCICustomScaleNameRequest(activeChannel);
            }

            /// <summary>
            /// Removes the scale name from the configuration only.
            /// </summary>
            public void ResetCICustomScaleName(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiCustomScaleName, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIMeasTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiMeasType, activeChannel);
            }

            /// <summary>
            /// Reads the measurement type as the CIMeasurementType enum.
            /// </summary>
            public void GetCIMeasType(string activeChannel, out CIMeasurementType data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<CIMeasurementType>((int)Attributes.CiMeasType, activeChannel);
            }
            
            /// <summary>
            /// Each channel is queued in turn.
            /// </summary>
            public void AddCIMeasTypeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIMeasTypeRequest(chan);
                }
            }

            /// <summary>
            /// Returns every reported measurement type, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, CIMeasurementType> GetAllCIMeasType() 
            {
                return jsonTaskQueryManager.GetAttributeValues<CIMeasurementType>((int)Attributes.CiMeasType);
            }

            /// <summary>
            /// This is the only setter in this class that passes false as the third argument to
            /// AddChannelAttribute. Keep it distinct if the setters are regenerated or merged.
            /// </summary>
            public void SetCIMeasType(string activeChannel, CIMeasurementType value)
            {
                // The false argument here differs from the true used everywhere else. Change it
                // only together with whatever AddChannelAttribute does with that flag.
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiMeasType, value, false, activeChannel);
                AddCIMeasTypeRequest(activeChannel);
            }

            /// <summary>
            /// Removes the measurement type from the configuration only.
            /// </summary>
            public void ResetCIMeasType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiMeasType, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIFreqUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqUnits, activeChannel);
            }

            /// <summary>
            /// Reads the units as FrequencyUnits3, the same type the setter writes.
            /// </summary>
            public void GetCIFreqUnits(string activeChannel, out FrequencyUnits3 data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<FrequencyUnits3>((int)Attributes.CiFreqUnits, activeChannel);
            }
            
            /// <summary>
            /// Each channel is queued in turn.
            /// </summary>
            public void AddCIFreqUnitsRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqUnitsRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, FrequencyUnits3> GetAllCIFreqUnits() 
            {
                return jsonTaskQueryManager.GetAttributeValues<FrequencyUnits3>((int)Attributes.CiFreqUnits);
            }

            /// <summary>
            /// Writes the units, then queues their read-back.
            /// </summary>
            public void SetCIFreqUnits(string activeChannel, FrequencyUnits3 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqUnits, value, true, activeChannel);
                AddCIFreqUnitsRequest(activeChannel);
            }

            public void ResetCIFreqUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqUnits, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIFreqTermRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqTerm, activeChannel);
            }

            /// <summary>
            /// The terminal is read back as a string.
            /// </summary>
            public void GetCIFreqTerm(string activeChannel, out string data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>((int)Attributes.CiFreqTerm, activeChannel);
            }
            
            public void AddCIFreqTermRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqTermRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, string> GetAllCIFreqTerm() 
            {
                return jsonTaskQueryManager.GetAttributeValues<string>((int)Attributes.CiFreqTerm);
            }

            /// <summary>
            /// The terminal name is passed through without validation.
            /// </summary>
            public void SetCIFreqTerm(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqTerm, value, true, activeChannel);
                AddCIFreqTermRequest(activeChannel);
            }

            public void ResetCIFreqTerm(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqTerm, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIFreqTermCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqTermCfg, activeChannel);
            }

            /// <summary>
            /// Reads the terminal configuration as InputTermCfg2.
            /// </summary>
            public void GetCIFreqTermCfg(string activeChannel, out InputTermCfg2 data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>((int)Attributes.CiFreqTermCfg, activeChannel);
            }
            
            public void AddCIFreqTermCfgRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqTermCfgRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, InputTermCfg2> GetAllCIFreqTermCfg() 
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>((int)Attributes.CiFreqTermCfg);
            }

            public void SetCIFreqTermCfg(string activeChannel, InputTermCfg2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqTermCfg, value, true, activeChannel);
                AddCIFreqTermCfgRequest(activeChannel);
            }

            public void ResetCIFreqTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqTermCfg, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIFreqLogicLvlBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqLogicLvlBehavior, activeChannel);
            }

            /// <summary>
            /// Reads the logic level behavior as the LogicLvlBehavior enum.
            /// </summary>
            public void GetCIFreqLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>((int)Attributes.CiFreqLogicLvlBehavior, activeChannel);
            }
            
            public void AddCIFreqLogicLvlBehaviorRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqLogicLvlBehaviorRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, LogicLvlBehavior> GetAllCIFreqLogicLvlBehavior() 
            {
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>((int)Attributes.CiFreqLogicLvlBehavior);
            }

            public void SetCIFreqLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqLogicLvlBehavior, value, true, activeChannel);
                AddCIFreqLogicLvlBehaviorRequest(activeChannel);
            }

            public void ResetCIFreqLogicLvlBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqLogicLvlBehavior, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIFreqThreshVoltageRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqThreshVoltage, activeChannel);
            }

            public void GetCIFreqThreshVoltage(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CiFreqThreshVoltage, activeChannel);
            }
            
            public void AddCIFreqThreshVoltageRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqThreshVoltageRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqThreshVoltage() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CiFreqThreshVoltage);
            }

            /// <summary>
            /// The threshold voltage is written as given. No range is checked here.
            /// </summary>
            public void SetCIFreqThreshVoltage(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqThreshVoltage, value, true, activeChannel);
                AddCIFreqThreshVoltageRequest(activeChannel);
            }

            public void ResetCIFreqThreshVoltage(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqThreshVoltage, activeChannel);
            }
            
            public void AddCIFreqHystRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqHyst, activeChannel);
            }

            public void GetCIFreqHyst(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CiFreqHyst, activeChannel);
            }
            
            public void AddCIFreqHystRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqHystRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqHyst() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CiFreqHyst);
            }

            /// <summary>
            /// The hysteresis is written as given. Negative values are not rejected here.
            /// </summary>
            public void SetCIFreqHyst(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqHyst, value, true, activeChannel);
                AddCIFreqHystRequest(activeChannel);
            }

            public void ResetCIFreqHyst(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqHyst, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel.
            /// </summary>
            public void AddCIFreqDigFltrEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqDigFltrEnable, activeChannel);
            }

            /// <summary>
            /// The filter enable flag is an int, as are the other enable flags in this class.
            /// </summary>
            public void GetCIFreqDigFltrEnable(string activeChannel, out int data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>((int)Attributes.CiFreqDigFltrEnable, activeChannel);
            }
            
            public void AddCIFreqDigFltrEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigFltrEnableRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, int> GetAllCIFreqDigFltrEnable() 
            {
                return jsonTaskQueryManager.GetAttributeValues<int>((int)Attributes.CiFreqDigFltrEnable);
            }

            /// <summary>
            /// Any int is accepted and passed on unchanged.
            /// </summary>
            public void SetCIFreqDigFltrEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqDigFltrEnable, value, true, activeChannel);
                AddCIFreqDigFltrEnableRequest(activeChannel);
            }

            public void ResetCIFreqDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqDigFltrEnable, activeChannel);
            }
            
            public void AddCIFreqDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqDigFltrMinPulseWidth, activeChannel);
            }

            public void GetCIFreqDigFltrMinPulseWidth(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CiFreqDigFltrMinPulseWidth, activeChannel);
            }
            
            public void AddCIFreqDigFltrMinPulseWidthRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigFltrMinPulseWidthRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqDigFltrMinPulseWidth() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CiFreqDigFltrMinPulseWidth);
            }

            /// <summary>
            /// The minimum pulse width is written as given. Zero or negative values are not
            /// rejected here.
            /// </summary>
            public void SetCIFreqDigFltrMinPulseWidth(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqDigFltrMinPulseWidth, value, true, activeChannel);
                AddCIFreqDigFltrMinPulseWidthRequest(activeChannel);
            }

            public void ResetCIFreqDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqDigFltrMinPulseWidth, activeChannel);
            }
            
            public void AddCIFreqDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqDigFltrTimebaseSrc, activeChannel);
            }

            public void GetCIFreqDigFltrTimebaseSrc(string activeChannel, out string data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>((int)Attributes.CiFreqDigFltrTimebaseSrc, activeChannel);
            }
            
            public void AddCIFreqDigFltrTimebaseSrcRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigFltrTimebaseSrcRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, string> GetAllCIFreqDigFltrTimebaseSrc() 
            {
                return jsonTaskQueryManager.GetAttributeValues<string>((int)Attributes.CiFreqDigFltrTimebaseSrc);
            }

            /// <summary>
            /// The timebase source string is passed through unchanged.
            /// </summary>
            public void SetCIFreqDigFltrTimebaseSrc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqDigFltrTimebaseSrc, value, true, activeChannel);
                AddCIFreqDigFltrTimebaseSrcRequest(activeChannel);
            }

            public void ResetCIFreqDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqDigFltrTimebaseSrc, activeChannel);
            }
            
            public void AddCIFreqDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqDigFltrTimebaseRate, activeChannel);
            }

            public void GetCIFreqDigFltrTimebaseRate(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CiFreqDigFltrTimebaseRate, activeChannel);
            }
            
            public void AddCIFreqDigFltrTimebaseRateRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigFltrTimebaseRateRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqDigFltrTimebaseRate() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CiFreqDigFltrTimebaseRate);
            }

            /// <summary>
            /// The timebase rate is written as given. Zero is not rejected here.
            /// </summary>
            public void SetCIFreqDigFltrTimebaseRate(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqDigFltrTimebaseRate, value, true, activeChannel);
                AddCIFreqDigFltrTimebaseRateRequest(activeChannel);
            }

            public void ResetCIFreqDigFltrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqDigFltrTimebaseRate, activeChannel);
            }
            
            public void AddCIFreqDigSyncEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqDigSyncEnable, activeChannel);
            }

            public void GetCIFreqDigSyncEnable(string activeChannel, out int data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>((int)Attributes.CiFreqDigSyncEnable, activeChannel);
            }
            
            public void AddCIFreqDigSyncEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigSyncEnableRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, int> GetAllCIFreqDigSyncEnable() 
            {
                return jsonTaskQueryManager.GetAttributeValues<int>((int)Attributes.CiFreqDigSyncEnable);
            }

            /// <summary>
            /// The sync enable flag is an int, carried the same way as the other enable flags.
            /// </summary>
            public void SetCIFreqDigSyncEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqDigSyncEnable, value, true, activeChannel);
                AddCIFreqDigSyncEnableRequest(activeChannel);
            }

            public void ResetCIFreqDigSyncEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqDigSyncEnable, activeChannel);
            }
            
            public void AddCIFreqStartingEdgeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqStartingEdge, activeChannel);
            }

            public void GetCIFreqStartingEdge(string activeChannel, out Edge1 data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>((int)Attributes.CiFreqStartingEdge, activeChannel);
            }
            
            public void AddCIFreqStartingEdgeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqStartingEdgeRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, Edge1> GetAllCIFreqStartingEdge() 
            {
                return jsonTaskQueryManager.GetAttributeValues<Edge1>((int)Attributes.CiFreqStartingEdge);
            }

            /// <summary>
            /// Reads and writes the starting edge as Edge1.
            /// </summary>
            public void SetCIFreqStartingEdge(string activeChannel, Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqStartingEdge, value, true, activeChannel);
                AddCIFreqStartingEdgeRequest(activeChannel);
            }

            public void ResetCIFreqStartingEdge(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqStartingEdge, activeChannel);
            }
            
            public void AddCIFreqMeasMethRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqMeasMeth, activeChannel);
            }

            public void GetCIFreqMeasMeth(string activeChannel, out CounterFrequencyMethod data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<CounterFrequencyMethod>((int)Attributes.CiFreqMeasMeth, activeChannel);
            }
            
            public void AddCIFreqMeasMethRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqMeasMethRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, CounterFrequencyMethod> GetAllCIFreqMeasMeth() 
            {
                return jsonTaskQueryManager.GetAttributeValues<CounterFrequencyMethod>((int)Attributes.CiFreqMeasMeth);
            }

            /// <summary>
            /// Writes the measurement method, then queues its read-back.
            /// </summary>
            public void SetCIFreqMeasMeth(string activeChannel, CounterFrequencyMethod value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqMeasMeth, value, true, activeChannel);
                AddCIFreqMeasMethRequest(activeChannel);
            }

            public void ResetCIFreqMeasMeth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqMeasMeth, activeChannel);
            }
            
            public void AddCIFreqEnableAveragingRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqEnableAveraging, activeChannel);
            }

            public void GetCIFreqEnableAveraging(string activeChannel, out int data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>((int)Attributes.CiFreqEnableAveraging, activeChannel);
            }
            
            public void AddCIFreqEnableAveragingRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqEnableAveragingRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, int> GetAllCIFreqEnableAveraging() 
            {
                return jsonTaskQueryManager.GetAttributeValues<int>((int)Attributes.CiFreqEnableAveraging);
            }

            /// <summary>
            /// The averaging flag is an int.
            /// </summary>
            public void SetCIFreqEnableAveraging(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqEnableAveraging, value, true, activeChannel);
                AddCIFreqEnableAveragingRequest(activeChannel);
            }

            public void ResetCIFreqEnableAveraging(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqEnableAveraging, activeChannel);
            }
            
            public void AddCIFreqMeasTimeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqMeasTime, activeChannel);
            }

            public void GetCIFreqMeasTime(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CiFreqMeasTime, activeChannel);
            }
            
            public void AddCIFreqMeasTimeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqMeasTimeRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqMeasTime() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CiFreqMeasTime);
            }

            /// <summary>
            /// The measurement time is written as given. No range is checked here.
            /// </summary>
            public void SetCIFreqMeasTime(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqMeasTime, value, true, activeChannel);
                AddCIFreqMeasTimeRequest(activeChannel);
            }

            public void ResetCIFreqMeasTime(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqMeasTime, activeChannel);
            }
            
            public void AddCIFreqDivRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiFreqDiv, activeChannel);
            }

            public void GetCIFreqDiv(string activeChannel, out uint data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>((int)Attributes.CiFreqDiv, activeChannel);
            }
            
            public void AddCIFreqDivRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDivRequest(chan);
                }
            }

            public System.Collections.Generic.Dictionary<string, uint> GetAllCIFreqDiv() 
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>((int)Attributes.CiFreqDiv);
            }

            /// <summary>
            /// The divisor is a uint, so negative values cannot be expressed. Zero is not rejected
            /// here.
            /// </summary>
            public void SetCIFreqDiv(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CiFreqDiv, value, true, activeChannel);
                AddCIFreqDivRequest(activeChannel);
            }

            public void ResetCIFreqDiv(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CiFreqDiv, activeChannel);
            }
            
            /// <summary>
            /// Queues a read-back request for one channel. An empty default is used when no channel
            /// is given.
            /// </summary>
            public void AddCIPeriodUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CiPeriodUnits, activeChannel);
            }
        }
    }
}
