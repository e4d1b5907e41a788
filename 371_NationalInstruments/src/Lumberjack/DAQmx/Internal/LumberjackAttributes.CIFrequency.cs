/*
 * Per-channel accessors for digital output transfer settings and counter input frequency settings,
 * with each attribute handled by the same set of methods over two shared collaborators. A Set
 * records a value in jsonTaskConfigurationBuilder and then queues a query for the same attribute
 * and channel in jsonTaskQueryManager. A Reset only removes the recorded value. The Add...Request
 * overloads queue queries for one channel or for each channel in a sequence. Get and GetAll read
 * back what the query manager holds, for one channel or as a dictionary keyed by channel, and
 * every attribute ID is a member of the Id enum cast to int before it is passed on.
 */
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.DAQmx.Internal;
using Attributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            /// <summary>
            /// Reads the transfer-request condition for one channel from the query manager. Nothing
            /// is queued here: registering this attribute and channel for querying is done by the
            /// Add...Request overloads, or as a side effect of SetDODataXferReqCond.
            /// </summary>
            public void GetDODataXferReqCond(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data )
            {
                // The generic argument decides how the stored value is typed on return, and it
                // matches the type GetAll and Set use for this attribute,
                // OutputDataTransferCondition; changing one without the others would make them
                // disagree on the type.
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition>((int)Attributes.DODataXferReqCond, activeChannel);
            }
            
            /// <summary>
            /// Queues one query per element, in enumeration order. An empty sequence queues
            /// nothing, duplicates are queued once for each time they appear, and a null sequence
            /// throws NullReferenceException at the foreach.
            /// </summary>
            public void AddDODataXferReqCondRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    // Resolves to the overload taking a single string, because string does not
                    // implement IEnumerable<string>, so this is not a recursive call back into the
                    // sequence overload.
                    AddDODataXferReqCondRequest(chan);
                }
            }

            /// <summary>
            /// Takes no channel and returns the values for this attribute as a dictionary keyed by
            /// channel name, passed straight through from the query manager with no filtering or
            /// conversion here.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition> GetAllDODataXferReqCond() 
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition>((int)Attributes.DODataXferReqCond);
            }

            /// <summary>
            /// Records the value for one channel in the task configuration, then queues a query for
            /// the same attribute and channel, so that a later Get for that channel has a request
            /// registered.
            /// </summary>
            public void SetDODataXferReqCond(string activeChannel, NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition value)
            {
                // The third argument is true here, as in every Set in this class except
                // SetCIMeasType, which passes false.
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DODataXferReqCond, value, true, activeChannel);
                // Runs after the configuration change. activeChannel is a single string, so the
                // single-channel request overload is the one called.
                AddDODataXferReqCondRequest(activeChannel);
            }

            /// <summary>
            /// Removes only the configured value for the channel. Unlike Set it queues no query,
            /// and it does not withdraw a request that an earlier Set or Add...Request already
            /// queued.
            /// </summary>
            public void ResetDODataXferReqCond(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DODataXferReqCond, activeChannel);
            }
            
            /// <summary>
            /// When no channel is given, the empty-string default is forwarded unchanged to the
            /// query manager; no channel validation is done here.
            /// </summary>
            public void AddDOUsbXferReqSizeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.DOUsbXferReqSize, activeChannel);
            }

            /// <summary>
            /// The USB transfer request size is read back as a uint, so any sign or range handling
            /// happens before the value reaches this method.
            /// </summary>
            public void GetDOUsbXferReqSize(string activeChannel, out uint data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>((int)Attributes.DOUsbXferReqSize, activeChannel);
            }
            
            /// <summary>
            /// Forwards each channel to the single-channel overload. An empty sequence adds no
            /// request, and a repeated channel is queued again rather than skipped.
            /// </summary>
            public void AddDOUsbXferReqSizeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDOUsbXferReqSizeRequest(chan);
                }
            }

            /// <summary>
            /// Returns a uint for each channel in the query manager's results for this attribute,
            /// keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllDOUsbXferReqSize() 
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>((int)Attributes.DOUsbXferReqSize);
            }

            /// <summary>
            /// Stores the size in the configuration and then queues a read-back request, in that
            /// order, for the same channel.
            /// </summary>
            public void SetDOUsbXferReqSize(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DOUsbXferReqSize, value, true, activeChannel);
                AddDOUsbXferReqSizeRequest(activeChannel);
            }

            /// <summary>
            /// Undoes only the configuration entry made by SetDOUsbXferReqSize; any query request
            /// already queued remains.
            /// </summary>
            public void ResetDOUsbXferReqSize(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DOUsbXferReqSize, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the USB transfer request count on one channel, with the same
            /// empty-string default as the other single-channel request methods.
            /// </summary>
            public void AddDOUsbXferReqCountRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.DOUsbXferReqCount, activeChannel);
            }

            /// <summary>
            /// Reads the count as a uint, the same type SetDOUsbXferReqCount writes and
            /// GetAllDOUsbXferReqCount returns.
            /// </summary>
            public void GetDOUsbXferReqCount(string activeChannel, out uint data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>((int)Attributes.DOUsbXferReqCount, activeChannel);
            }
            
            /// <summary>
            /// With the channels {"c0", "c1", "c0"}, three requests are queued: c0, c1 and then c0
            /// again.
            /// </summary>
            public void AddDOUsbXferReqCountRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDOUsbXferReqCountRequest(chan);
                }
            }

            /// <summary>
            /// Returns the counts for every channel the query manager holds, keyed by channel name;
            /// no channel argument narrows the result.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllDOUsbXferReqCount() 
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>((int)Attributes.DOUsbXferReqCount);
            }

            /// <summary>
            /// The count is recorded with the same flag value of true as the other transfer
            /// settings, and is then queued for read-back.
            /// </summary>
            public void SetDOUsbXferReqCount(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DOUsbXferReqCount, value, true, activeChannel);
                AddDOUsbXferReqCountRequest(activeChannel);
            }

            /// <summary>
            /// Leaves query state untouched, so a Get after this Reset still reads whatever the
            /// query manager next reports.
            /// </summary>
            public void ResetDOUsbXferReqCount(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DOUsbXferReqCount, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the memory-mapping flag of one channel.
            /// </summary>
            public void AddDOMemMapEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.DOMemMapEnable, activeChannel);
            }

            /// <summary>
            /// The flag is read as an int, not a bool. No conversion is done here, so callers
            /// compare against integer values.
            /// </summary>
            public void GetDOMemMapEnable(string activeChannel, out int data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>((int)Attributes.DOMemMapEnable, activeChannel);
            }
            
            public void AddDOMemMapEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDOMemMapEnableRequest(chan);
                }
            }

            /// <summary>
            /// Returns each channel's memory-mapping flag as an int, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllDOMemMapEnable() 
            {
                return jsonTaskQueryManager.GetAttributeValues<int>((int)Attributes.DOMemMapEnable);
            }

            /// <summary>
            /// Takes the flag as an int and passes it to the configuration builder unchanged. A
            /// read-back request for the channel is then queued.
            /// </summary>
            public void SetDOMemMapEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DOMemMapEnable, value, true, activeChannel);
                AddDOMemMapEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured memory-mapping flag for this channel only; other channels'
            /// entries are not touched.
            /// </summary>
            public void ResetDOMemMapEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DOMemMapEnable, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for which sample clock edge, active or inactive, this channel
            /// generates on.
            /// </summary>
            public void AddDOGenerateOnRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.DOGenerateOn, activeChannel);
            }

            /// <summary>
            /// Typed as SampleClockActiveOrInactiveEdgeSelection throughout, in Get, GetAll and Set
            /// alike.
            /// </summary>
            public void GetDOGenerateOn(string activeChannel, out SampleClockActiveOrInactiveEdgeSelection data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<SampleClockActiveOrInactiveEdgeSelection>((int)Attributes.DOGenerateOn, activeChannel);
            }
            
            public void AddDOGenerateOnRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddDOGenerateOnRequest(chan);
                }
            }

            /// <summary>
            /// Returns one edge selection per channel, keyed by channel name, as reported by the
            /// query manager.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, SampleClockActiveOrInactiveEdgeSelection> GetAllDOGenerateOn() 
            {
                return jsonTaskQueryManager.GetAttributeValues<SampleClockActiveOrInactiveEdgeSelection>((int)Attributes.DOGenerateOn);
            }

            /// <summary>
            /// Records the edge selection, then queues the matching query so the configured value
            /// can be read back for this channel.
            /// </summary>
            public void SetDOGenerateOn(string activeChannel, SampleClockActiveOrInactiveEdgeSelection value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.DOGenerateOn, value, true, activeChannel);
                AddDOGenerateOnRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured edge selection for this channel without queuing or removing
            /// any query.
            /// </summary>
            public void ResetDOGenerateOn(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.DOGenerateOn, activeChannel);
            }
            
            /// <summary>
            /// First of the counter input attributes in this class; it queues a query for CIMax on
            /// one channel.
            /// </summary>
            public void AddCIMaxRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIMax, activeChannel);
            }

            /// <summary>
            /// Reads the maximum as a double. No relation to CIMin is checked when either value is
            /// read.
            /// </summary>
            public void GetCIMax(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CIMax, activeChannel);
            }
            
            /// <summary>
            /// Iterates the caller's sequence once, passing each element to the single-channel
            /// overload. A lazily produced sequence is therefore evaluated here.
            /// </summary>
            public void AddCIMaxRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIMaxRequest(chan);
                }
            }

            /// <summary>
            /// Returns every channel's CIMax as a double, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIMax() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CIMax);
            }

            /// <summary>
            /// Stores the maximum for the channel, then queues its read-back. Nothing here checks
            /// the value against a CIMin set for the same channel.
            /// </summary>
            public void SetCIMax(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIMax, value, true, activeChannel);
                AddCIMaxRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured maximum; a CIMin configured for the same channel is
            /// unaffected.
            /// </summary>
            public void ResetCIMax(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIMax, activeChannel);
            }
            
            /// <summary>
            /// Queues a CIMin query for one channel, independent of any CIMax request.
            /// </summary>
            public void AddCIMinRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIMin, activeChannel);
            }

            /// <summary>
            /// Reads the minimum as a double, the same type SetCIMin writes.
            /// </summary>
            public void GetCIMin(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CIMin, activeChannel);
            }
            
            public void AddCIMinRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIMinRequest(chan);
                }
            }

            /// <summary>
            /// Returns the CIMin values keyed by channel. Channels that appear here need not match
            /// those returned by GetAllCIMax.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIMin() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CIMin);
            }

            /// <summary>
            /// Records the minimum and queues its read-back. Setting CIMin above CIMax is not
            /// rejected by this code.
            /// </summary>
            public void SetCIMin(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIMin, value, true, activeChannel);
                AddCIMinRequest(activeChannel);
            }

            /// <summary>
            /// Drops only the configured minimum for the channel.
            /// </summary>
            public void ResetCIMin(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIMin, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the custom scale name of one channel.
            /// </summary>
            public void AddCICustomScaleNameRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CICustomScaleName, activeChannel);
            }

            /// <summary>
            /// Returns the scale name as a string, exactly as the query manager holds it.
            /// </summary>
            public void GetCICustomScaleName(string activeChannel, out string data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>((int)Attributes.CICustomScaleName, activeChannel);
            }
            
            public void AddCICustomScaleNameRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCICustomScaleNameRequest(chan);
                }
            }

            /// <summary>
            /// Returns one scale name per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> GetAllCICustomScaleName() 
            {
                return jsonTaskQueryManager.GetAttributeValues<string>((int)Attributes.CICustomScaleName);
            }

            /// <summary>
            /// The name string, null or empty included, is passed to the configuration builder
            /// unchecked, then the read-back request is queued.
            /// </summary>
            public void SetCICustomScaleName(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CICustomScaleName, value, true, activeChannel);
                AddCICustomScaleNameRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured scale name for the channel; no query is queued or removed.
            /// </summary>
            public void ResetCICustomScaleName(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CICustomScaleName, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the counter measurement type of one channel.
            /// </summary>
            public void AddCIMeasTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIMeasType, activeChannel);
            }

            /// <summary>
            /// Typed as CIMeasurementType, matching GetAllCIMeasType and SetCIMeasType.
            /// </summary>
            public void GetCIMeasType(string activeChannel, out CIMeasurementType data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<CIMeasurementType>((int)Attributes.CIMeasType, activeChannel);
            }
            
            public void AddCIMeasTypeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIMeasTypeRequest(chan);
                }
            }

            /// <summary>
            /// Returns the measurement type per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, CIMeasurementType> GetAllCIMeasType() 
            {
                return jsonTaskQueryManager.GetAttributeValues<CIMeasurementType>((int)Attributes.CIMeasType);
            }

            /// <summary>
            /// Records the measurement type and then queues its read-back, in the same order as the
            /// other Set methods.
            /// </summary>
            public void SetCIMeasType(string activeChannel, CIMeasurementType value)
            {
                // Passes false as the third argument, the only Set in this class to do so; every
                // other Set passes true.
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIMeasType, value, false, activeChannel);
                AddCIMeasTypeRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured measurement type for the channel without touching query
            /// state.
            /// </summary>
            public void ResetCIMeasType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIMeasType, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the frequency units of one channel.
            /// </summary>
            public void AddCIFreqUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqUnits, activeChannel);
            }

            /// <summary>
            /// Units are typed as FrequencyUnits3 in Get, GetAll and Set.
            /// </summary>
            public void GetCIFreqUnits(string activeChannel, out FrequencyUnits3 data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<FrequencyUnits3>((int)Attributes.CIFreqUnits, activeChannel);
            }
            
            public void AddCIFreqUnitsRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqUnitsRequest(chan);
                }
            }

            /// <summary>
            /// Returns FrequencyUnits3 values keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, FrequencyUnits3> GetAllCIFreqUnits() 
            {
                return jsonTaskQueryManager.GetAttributeValues<FrequencyUnits3>((int)Attributes.CIFreqUnits);
            }

            /// <summary>
            /// Stores the units for the channel, then queues a read-back request for the same
            /// channel.
            /// </summary>
            public void SetCIFreqUnits(string activeChannel, FrequencyUnits3 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqUnits, value, true, activeChannel);
                AddCIFreqUnitsRequest(activeChannel);
            }

            /// <summary>
            /// Clears only the configured units; existing requests stay queued.
            /// </summary>
            public void ResetCIFreqUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqUnits, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the input terminal used for frequency measurement on one channel.
            /// </summary>
            public void AddCIFreqTermRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqTerm, activeChannel);
            }

            /// <summary>
            /// The terminal is returned as a plain string, with no parsing or validation here.
            /// </summary>
            public void GetCIFreqTerm(string activeChannel, out string data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>((int)Attributes.CIFreqTerm, activeChannel);
            }
            
            public void AddCIFreqTermRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqTermRequest(chan);
                }
            }

            /// <summary>
            /// Returns the terminal string for each channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> GetAllCIFreqTerm() 
            {
                return jsonTaskQueryManager.GetAttributeValues<string>((int)Attributes.CIFreqTerm);
            }

            /// <summary>
            /// The terminal string is forwarded unchanged, then the read-back request is queued.
            /// </summary>
            public void SetCIFreqTerm(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqTerm, value, true, activeChannel);
                AddCIFreqTermRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured terminal for this channel only.
            /// </summary>
            public void ResetCIFreqTerm(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqTerm, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the terminal configuration of the frequency input on one channel.
            /// </summary>
            public void AddCIFreqTermCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqTermCfg, activeChannel);
            }

            /// <summary>
            /// Typed as InputTermCfg2, matching GetAll and Set for this attribute.
            /// </summary>
            public void GetCIFreqTermCfg(string activeChannel, out InputTermCfg2 data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>((int)Attributes.CIFreqTermCfg, activeChannel);
            }
            
            public void AddCIFreqTermCfgRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqTermCfgRequest(chan);
                }
            }

            /// <summary>
            /// Returns one InputTermCfg2 per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, InputTermCfg2> GetAllCIFreqTermCfg() 
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>((int)Attributes.CIFreqTermCfg);
            }

            /// <summary>
            /// Records the terminal configuration, then queues its read-back.
            /// </summary>
            public void SetCIFreqTermCfg(string activeChannel, InputTermCfg2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqTermCfg, value, true, activeChannel);
                AddCIFreqTermCfgRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured terminal configuration; queued queries are kept.
            /// </summary>
            public void ResetCIFreqTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqTermCfg, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the logic-level behavior of the frequency input on one channel.
            /// </summary>
            public void AddCIFreqLogicLvlBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqLogicLvlBehavior, activeChannel);
            }

            /// <summary>
            /// Read as LogicLvlBehavior, written with the fully qualified name used throughout this
            /// class.
            /// </summary>
            public void GetCIFreqLogicLvlBehavior(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>((int)Attributes.CIFreqLogicLvlBehavior, activeChannel);
            }
            
            public void AddCIFreqLogicLvlBehaviorRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqLogicLvlBehaviorRequest(chan);
                }
            }

            /// <summary>
            /// Returns the logic-level behavior per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior> GetAllCIFreqLogicLvlBehavior() 
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>((int)Attributes.CIFreqLogicLvlBehavior);
            }

            /// <summary>
            /// Stores the behavior value, then queues a read-back request for the same channel.
            /// </summary>
            public void SetCIFreqLogicLvlBehavior(string activeChannel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqLogicLvlBehavior, value, true, activeChannel);
                AddCIFreqLogicLvlBehaviorRequest(activeChannel);
            }

            /// <summary>
            /// Removes only the configured behavior for this channel.
            /// </summary>
            public void ResetCIFreqLogicLvlBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqLogicLvlBehavior, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the frequency input's threshold voltage on one channel.
            /// </summary>
            public void AddCIFreqThreshVoltageRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqThreshVoltage, activeChannel);
            }

            /// <summary>
            /// The threshold is read as a double; no range check happens here.
            /// </summary>
            public void GetCIFreqThreshVoltage(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CIFreqThreshVoltage, activeChannel);
            }
            
            public void AddCIFreqThreshVoltageRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqThreshVoltageRequest(chan);
                }
            }

            /// <summary>
            /// Returns one threshold per channel as a double, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqThreshVoltage() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CIFreqThreshVoltage);
            }

            /// <summary>
            /// Any double, including NaN or infinity, is forwarded unchecked before the read-back
            /// request is queued.
            /// </summary>
            public void SetCIFreqThreshVoltage(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqThreshVoltage, value, true, activeChannel);
                AddCIFreqThreshVoltageRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured threshold for the channel.
            /// </summary>
            public void ResetCIFreqThreshVoltage(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqThreshVoltage, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the hysteresis of the frequency input on one channel.
            /// </summary>
            public void AddCIFreqHystRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqHyst, activeChannel);
            }

            /// <summary>
            /// Read as a double; nothing here relates it to the threshold voltage.
            /// </summary>
            public void GetCIFreqHyst(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CIFreqHyst, activeChannel);
            }
            
            public void AddCIFreqHystRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqHystRequest(chan);
                }
            }

            /// <summary>
            /// Returns the hysteresis values keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqHyst() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CIFreqHyst);
            }

            /// <summary>
            /// Records the hysteresis, then queues its read-back for the same channel.
            /// </summary>
            public void SetCIFreqHyst(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqHyst, value, true, activeChannel);
                AddCIFreqHystRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured hysteresis; other frequency settings for the channel remain.
            /// </summary>
            public void ResetCIFreqHyst(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqHyst, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the digital filter enable flag of the frequency input.
            /// </summary>
            public void AddCIFreqDigFltrEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqDigFltrEnable, activeChannel);
            }

            /// <summary>
            /// Like the other enable flags in this class, the value is carried as an int rather
            /// than a bool.
            /// </summary>
            public void GetCIFreqDigFltrEnable(string activeChannel, out int data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>((int)Attributes.CIFreqDigFltrEnable, activeChannel);
            }
            
            public void AddCIFreqDigFltrEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigFltrEnableRequest(chan);
                }
            }

            /// <summary>
            /// Returns each channel's filter enable flag as an int, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllCIFreqDigFltrEnable() 
            {
                return jsonTaskQueryManager.GetAttributeValues<int>((int)Attributes.CIFreqDigFltrEnable);
            }

            /// <summary>
            /// The int flag is forwarded as given, with no check that it is 0 or 1, then a
            /// read-back is queued.
            /// </summary>
            public void SetCIFreqDigFltrEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqDigFltrEnable, value, true, activeChannel);
                AddCIFreqDigFltrEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured filter enable flag for this channel.
            /// </summary>
            public void ResetCIFreqDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqDigFltrEnable, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the digital filter's minimum pulse width on one channel.
            /// </summary>
            public void AddCIFreqDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqDigFltrMinPulseWidth, activeChannel);
            }

            /// <summary>
            /// Read as a double, the same type SetCIFreqDigFltrMinPulseWidth writes.
            /// </summary>
            public void GetCIFreqDigFltrMinPulseWidth(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CIFreqDigFltrMinPulseWidth, activeChannel);
            }
            
            public void AddCIFreqDigFltrMinPulseWidthRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigFltrMinPulseWidthRequest(chan);
                }
            }

            /// <summary>
            /// Returns one minimum pulse width per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqDigFltrMinPulseWidth() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CIFreqDigFltrMinPulseWidth);
            }

            /// <summary>
            /// Records the pulse width and queues its read-back. No link to the filter enable flag
            /// or timebase rate is enforced here.
            /// </summary>
            public void SetCIFreqDigFltrMinPulseWidth(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqDigFltrMinPulseWidth, value, true, activeChannel);
                AddCIFreqDigFltrMinPulseWidthRequest(activeChannel);
            }

            /// <summary>
            /// Clears only the configured minimum pulse width.
            /// </summary>
            public void ResetCIFreqDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqDigFltrMinPulseWidth, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the digital filter's timebase source on one channel.
            /// </summary>
            public void AddCIFreqDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqDigFltrTimebaseSrc, activeChannel);
            }

            /// <summary>
            /// The source is returned as a string, unparsed.
            /// </summary>
            public void GetCIFreqDigFltrTimebaseSrc(string activeChannel, out string data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>((int)Attributes.CIFreqDigFltrTimebaseSrc, activeChannel);
            }
            
            public void AddCIFreqDigFltrTimebaseSrcRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigFltrTimebaseSrcRequest(chan);
                }
            }

            /// <summary>
            /// Returns the timebase source for each channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, string> GetAllCIFreqDigFltrTimebaseSrc() 
            {
                return jsonTaskQueryManager.GetAttributeValues<string>((int)Attributes.CIFreqDigFltrTimebaseSrc);
            }

            /// <summary>
            /// Forwards the source string unchanged, then queues the read-back request.
            /// </summary>
            public void SetCIFreqDigFltrTimebaseSrc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqDigFltrTimebaseSrc, value, true, activeChannel);
                AddCIFreqDigFltrTimebaseSrcRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured timebase source for the channel.
            /// </summary>
            public void ResetCIFreqDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqDigFltrTimebaseSrc, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the digital filter's timebase rate on one channel.
            /// </summary>
            public void AddCIFreqDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqDigFltrTimebaseRate, activeChannel);
            }

            /// <summary>
            /// Read as a double; it is set separately from the source, and nothing here checks the
            /// two together.
            /// </summary>
            public void GetCIFreqDigFltrTimebaseRate(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CIFreqDigFltrTimebaseRate, activeChannel);
            }
            
            public void AddCIFreqDigFltrTimebaseRateRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigFltrTimebaseRateRequest(chan);
                }
            }

            /// <summary>
            /// Returns one timebase rate per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqDigFltrTimebaseRate() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CIFreqDigFltrTimebaseRate);
            }

            /// <summary>
            /// Stores the rate for the channel, then queues its read-back.
            /// </summary>
            public void SetCIFreqDigFltrTimebaseRate(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqDigFltrTimebaseRate, value, true, activeChannel);
                AddCIFreqDigFltrTimebaseRateRequest(activeChannel);
            }

            /// <summary>
            /// Clears only the configured timebase rate; the configured source stays.
            /// </summary>
            public void ResetCIFreqDigFltrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqDigFltrTimebaseRate, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the digital synchronization enable flag of the frequency input.
            /// </summary>
            public void AddCIFreqDigSyncEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqDigSyncEnable, activeChannel);
            }

            /// <summary>
            /// Carried as an int flag, in the same way as the filter enable above.
            /// </summary>
            public void GetCIFreqDigSyncEnable(string activeChannel, out int data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>((int)Attributes.CIFreqDigSyncEnable, activeChannel);
            }
            
            public void AddCIFreqDigSyncEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDigSyncEnableRequest(chan);
                }
            }

            /// <summary>
            /// Returns each channel's synchronization flag as an int, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllCIFreqDigSyncEnable() 
            {
                return jsonTaskQueryManager.GetAttributeValues<int>((int)Attributes.CIFreqDigSyncEnable);
            }

            /// <summary>
            /// Forwards the int flag unchanged, then queues the matching read-back.
            /// </summary>
            public void SetCIFreqDigSyncEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqDigSyncEnable, value, true, activeChannel);
                AddCIFreqDigSyncEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured synchronization flag for the channel.
            /// </summary>
            public void ResetCIFreqDigSyncEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqDigSyncEnable, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the starting edge of the frequency measurement on one channel.
            /// </summary>
            public void AddCIFreqStartingEdgeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqStartingEdge, activeChannel);
            }

            /// <summary>
            /// Typed as Edge1 in Get, GetAll and Set alike.
            /// </summary>
            public void GetCIFreqStartingEdge(string activeChannel, out Edge1 data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>((int)Attributes.CIFreqStartingEdge, activeChannel);
            }
            
            public void AddCIFreqStartingEdgeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqStartingEdgeRequest(chan);
                }
            }

            /// <summary>
            /// Returns the starting edge per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, Edge1> GetAllCIFreqStartingEdge() 
            {
                return jsonTaskQueryManager.GetAttributeValues<Edge1>((int)Attributes.CIFreqStartingEdge);
            }

            /// <summary>
            /// Records the edge, then queues its read-back for the same channel.
            /// </summary>
            public void SetCIFreqStartingEdge(string activeChannel, Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqStartingEdge, value, true, activeChannel);
                AddCIFreqStartingEdgeRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured starting edge; queued queries are untouched.
            /// </summary>
            public void ResetCIFreqStartingEdge(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqStartingEdge, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the frequency measurement method of one channel.
            /// </summary>
            public void AddCIFreqMeasMethRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqMeasMeth, activeChannel);
            }

            /// <summary>
            /// Read as CounterFrequencyMethod, the type Set and GetAll use for this attribute.
            /// </summary>
            public void GetCIFreqMeasMeth(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod>((int)Attributes.CIFreqMeasMeth, activeChannel);
            }
            
            public void AddCIFreqMeasMethRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqMeasMethRequest(chan);
                }
            }

            /// <summary>
            /// Returns one measurement method per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod> GetAllCIFreqMeasMeth() 
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod>((int)Attributes.CIFreqMeasMeth);
            }

            /// <summary>
            /// Records the method and then queues its read-back. Related settings such as the
            /// measurement time or divisor are neither changed nor checked here.
            /// </summary>
            public void SetCIFreqMeasMeth(string activeChannel, NationalInstruments.DAQmx.Api.Internal.CounterFrequencyMethod value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqMeasMeth, value, true, activeChannel);
                AddCIFreqMeasMethRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured measurement method for this channel only.
            /// </summary>
            public void ResetCIFreqMeasMeth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqMeasMeth, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the averaging enable flag of one channel.
            /// </summary>
            public void AddCIFreqEnableAveragingRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqEnableAveraging, activeChannel);
            }

            /// <summary>
            /// Another int-typed flag; no bool conversion is done.
            /// </summary>
            public void GetCIFreqEnableAveraging(string activeChannel, out int data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>((int)Attributes.CIFreqEnableAveraging, activeChannel);
            }
            
            public void AddCIFreqEnableAveragingRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqEnableAveragingRequest(chan);
                }
            }

            /// <summary>
            /// Returns the averaging flag for each channel as an int, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, int> GetAllCIFreqEnableAveraging() 
            {
                return jsonTaskQueryManager.GetAttributeValues<int>((int)Attributes.CIFreqEnableAveraging);
            }

            /// <summary>
            /// Forwards the flag unchanged, then queues the read-back request.
            /// </summary>
            public void SetCIFreqEnableAveraging(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqEnableAveraging, value, true, activeChannel);
                AddCIFreqEnableAveragingRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured averaging flag for the channel.
            /// </summary>
            public void ResetCIFreqEnableAveraging(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqEnableAveraging, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the frequency measurement time of one channel.
            /// </summary>
            public void AddCIFreqMeasTimeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqMeasTime, activeChannel);
            }

            /// <summary>
            /// Read as a double, with no unit conversion in this method.
            /// </summary>
            public void GetCIFreqMeasTime(string activeChannel, out double data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>((int)Attributes.CIFreqMeasTime, activeChannel);
            }
            
            public void AddCIFreqMeasTimeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqMeasTimeRequest(chan);
                }
            }

            /// <summary>
            /// Returns one measurement time per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, double> GetAllCIFreqMeasTime() 
            {
                return jsonTaskQueryManager.GetAttributeValues<double>((int)Attributes.CIFreqMeasTime);
            }

            /// <summary>
            /// Records the time for the channel, then queues its read-back. Zero or negative values
            /// are not rejected here.
            /// </summary>
            public void SetCIFreqMeasTime(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqMeasTime, value, true, activeChannel);
                AddCIFreqMeasTimeRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured measurement time only.
            /// </summary>
            public void ResetCIFreqMeasTime(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqMeasTime, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the frequency divisor of one channel.
            /// </summary>
            public void AddCIFreqDivRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIFreqDiv, activeChannel);
            }

            /// <summary>
            /// The divisor is a uint, so negative values cannot reach this attribute through these
            /// methods. Zero is still representable.
            /// </summary>
            public void GetCIFreqDiv(string activeChannel, out uint data )
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>((int)Attributes.CIFreqDiv, activeChannel);
            }
            
            public void AddCIFreqDivRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (string chan in activeChannel)
                {
                    AddCIFreqDivRequest(chan);
                }
            }

            /// <summary>
            /// Returns one divisor per channel, keyed by channel name.
            /// </summary>
            public System.Collections.Generic.Dictionary<string, uint> GetAllCIFreqDiv() 
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>((int)Attributes.CIFreqDiv);
            }

            /// <summary>
            /// Stores the divisor, with zero passed through unchecked, then queues the read-back
            /// request.
            /// </summary>
            public void SetCIFreqDiv(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute((int)Attributes.CIFreqDiv, value, true, activeChannel);
                AddCIFreqDivRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured divisor for the channel; queued requests remain.
            /// </summary>
            public void ResetCIFreqDiv(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute((int)Attributes.CIFreqDiv, activeChannel);
            }
            
            /// <summary>
            /// Queues a query for the period units of one channel, defaulting to the empty string
            /// in the same way as the other single-channel request methods.
            /// </summary>
            public void AddCIPeriodUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute((int)Attributes.CIPeriodUnits, activeChannel);
            }
        }
    }
}
