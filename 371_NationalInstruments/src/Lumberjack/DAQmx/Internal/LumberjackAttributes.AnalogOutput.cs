/*
 * Exposes a set of channel attributes, each tied to one fixed numeric attribute id, through
 * parallel groups of methods. For each id, the Add...Request overloads queue queries on
 * jsonTaskQueryManager, Get reads one channel's value into an out parameter of the attribute's
 * type, and GetAll returns the manager's whole string-keyed dictionary for that id. Set writes
 * through jsonTaskConfigurationBuilder and, in most groups, queues a query for the same channel.
 * Reset removes the channel attribute from the builder. Requests and reads share the manager and
 * the id, so each read uses the same key pair its request was queued with.
 */
using NationalInstruments.DAQmx.Api.Internal;
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
	internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            /// <summary>
            /// Queues a query for id 12689 on one channel by handing the id and channel string to
            /// the query manager. When the argument is omitted, the default empty string is passed
            /// on unchanged.
            /// </summary>
            public void AddAIPowerSupplyFaultDetectEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12689, activeChannel);
            }
            /// <summary>
            /// Reads the id 12689 value for the given channel as an int by calling the manager's
            /// generic lookup with the same id and channel string that the request overload uses.
            /// The result is returned through the out parameter, not as a return value.
            /// </summary>
            public void GetAIPowerSupplyFaultDetectEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12689, activeChannel);
            }
            /// <summary>
            /// Calls the single-channel overload once per element, in order, so a sequence of three
            /// channels queues three queries. Duplicate names are not filtered here, and a null
            /// sequence throws NullReferenceException when the foreach starts.
            /// </summary>
            public void AddAIPowerSupplyFaultDetectEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIPowerSupplyFaultDetectEnableRequest(item);
                }
            }
            /// <summary>
            /// Takes no channel argument and returns whatever dictionary the manager holds for id
            /// 12689. This method does not queue or change anything before the lookup.
            /// </summary>
            public Dictionary<string, int> GetAllAIPowerSupplyFaultDetectEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12689);
            }
            /// <summary>
            /// Records the value for id 12689 on the builder with the flag true. It then queues a
            /// query for the same channel, so a caller does not need a separate request call before
            /// Get.
            /// </summary>
            public void SetAIPowerSupplyFaultDetectEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12689, value, true, activeChannel);
                AddAIPowerSupplyFaultDetectEnableRequest(activeChannel);
            }
            /// <summary>
            /// Removes id 12689 for this channel from the configuration builder only. The query
            /// manager is not touched, so a query queued by an earlier Set stays as it was.
            /// </summary>
            public void ResetAIPowerSupplyFaultDetectEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12689, activeChannel);
            }
            /// <summary>
            /// Same shape as the 12689 group, but keyed on id 12692. For example,
            /// AddAIOvercurrentDetectEnableRequest("ch0") queues one query for the pair (12692,
            /// "ch0").
            /// </summary>
            public void AddAIOvercurrentDetectEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12692, activeChannel);
            }
            /// <summary>
            /// The generic type argument int fixes how the stored value is read. It must stay in
            /// step with the int type used by GetAll and by Set for id 12692.
            /// </summary>
            public void GetAIOvercurrentDetectEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12692, activeChannel);
            }
            /// <summary>
            /// Fans a channel list out to the single-channel overload. For example, passing {
            /// "ch0", "ch1", "ch0" } makes three calls, including a repeat for "ch0".
            /// </summary>
            public void AddAIOvercurrentDetectEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIOvercurrentDetectEnableRequest(item);
                }
            }
            /// <summary>
            /// Returns a Dictionary&lt;string, int&gt; for id 12692 straight from the manager, with
            /// no channel filter applied.
            /// </summary>
            public Dictionary<string, int> GetAllAIOvercurrentDetectEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12692);
            }
            /// <summary>
            /// Adds the channel attribute with flag true and then queues the read-back query for
            /// the same channel. Reversing these two calls still makes both calls; the order only
            /// changes which object is touched first.
            /// </summary>
            public void SetAIOvercurrentDetectEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12692, value, true, activeChannel);
                AddAIOvercurrentDetectEnableRequest(activeChannel);
            }
            /// <summary>
            /// Removes only the builder entry for (12692, activeChannel); any queued query is left
            /// alone.
            /// </summary>
            public void ResetAIOvercurrentDetectEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12692, activeChannel);
            }
            /// <summary>
            /// Starts the double-valued group for id 4486 by queuing a query for one channel.
            /// </summary>
            public void AddAOMaxRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4486, activeChannel);
            }
            /// <summary>
            /// Reads id 4486 as a double for one channel. The key pair is the same one that
            /// AddAOMaxRequest and SetAOMax use.
            /// </summary>
            public void GetAOMax(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4486, activeChannel);
            }
            /// <summary>
            /// Loops over the channels and queues one 4486 query per element; an empty sequence
            /// queues nothing.
            /// </summary>
            public void AddAOMaxRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOMaxRequest(item);
                }
            }
            /// <summary>
            /// Returns every double stored under id 4486, keyed by string, without needing a
            /// channel name.
            /// </summary>
            public Dictionary<string, double> GetAllAOMax()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4486);
            }
            /// <summary>
            /// Stores the double under id 4486 with flag true, then queues its query. No comparison
            /// is made here against the value held under id 4487, the one the AO Min group uses.
            /// </summary>
            public void SetAOMax(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4486, value, true, activeChannel);
                AddAOMaxRequest(activeChannel);
            }
            /// <summary>
            /// Clears id 4486 for the channel from the builder. This leaves the id 4487 entry for
            /// the same channel in place.
            /// </summary>
            public void ResetAOMax(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4486, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 4487, the counterpart of the 4486 group, for one channel.
            /// </summary>
            public void AddAOMinRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4487, activeChannel);
            }
            /// <summary>
            /// Reads id 4487 for the channel as a double, through the same generic lookup the Max
            /// group uses.
            /// </summary>
            public void GetAOMin(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4487, activeChannel);
            }
            /// <summary>
            /// Queues id 4487 for each channel by delegating element by element to the
            /// single-channel overload.
            /// </summary>
            public void AddAOMinRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOMinRequest(item);
                }
            }
            /// <summary>
            /// Returns the manager's double dictionary for id 4487.
            /// </summary>
            public Dictionary<string, double> GetAllAOMin()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4487);
            }
            /// <summary>
            /// Writes id 4487 with flag true and then queues the query. Setting both Min and Max
            /// therefore makes two builder calls and queues two queries.
            /// </summary>
            public void SetAOMin(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4487, value, true, activeChannel);
                AddAOMinRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 4487 builder entry for the channel; the id 4486 entry is separate and
            /// is not removed.
            /// </summary>
            public void ResetAOMin(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4487, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 4488, the only group in this set whose value type is string.
            /// </summary>
            public void AddAOCustomScaleNameRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4488, activeChannel);
            }
            /// <summary>
            /// Reads id 4488 for the channel as a string through the generic lookup with type
            /// argument string.
            /// </summary>
            public void GetAOCustomScaleName(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(4488, activeChannel);
            }
            /// <summary>
            /// Queues one id 4488 query per channel in the sequence, in iteration order.
            /// </summary>
            public void AddAOCustomScaleNameRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOCustomScaleNameRequest(item);
                }
            }
            /// <summary>
            /// Returns a Dictionary&lt;string, string&gt; for id 4488; both keys and values are
            /// strings.
            /// </summary>
            public Dictionary<string, string> GetAllAOCustomScaleName()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(4488);
            }
            /// <summary>
            /// Passes the string to the builder unchanged with flag true, so a null value is not
            /// intercepted here. It then queues a query for the same channel.
            /// </summary>
            public void SetAOCustomScaleName(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4488, value, true, activeChannel);
                AddAOCustomScaleNameRequest(activeChannel);
            }
            /// <summary>
            /// Drops the id 4488 entry for the channel from the builder.
            /// </summary>
            public void ResetAOCustomScaleName(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4488, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 4360, whose values are read as AOOutputChannelType.
            /// </summary>
            public void AddAOOutputTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4360, activeChannel);
            }
            /// <summary>
            /// Reads id 4360 as an AOOutputChannelType enum value through the generic lookup.
            /// </summary>
            public void GetAOOutputType(string activeChannel, out AOOutputChannelType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<AOOutputChannelType>(4360, activeChannel);
            }
            /// <summary>
            /// Delegates each channel to the single-channel request overload for id 4360.
            /// </summary>
            public void AddAOOutputTypeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOOutputTypeRequest(item);
                }
            }
            /// <summary>
            /// Returns the manager's dictionary for id 4360, with AOOutputChannelType values.
            /// </summary>
            public Dictionary<string, AOOutputChannelType> GetAllAOOutputType()
            {
                return jsonTaskQueryManager.GetAttributeValues<AOOutputChannelType>(4360);
            }
            /// <summary>
            /// Unlike most setters in this group, this one passes false as the third builder
            /// argument. It still queues a query for the channel afterward.
            /// </summary>
            public void SetAOOutputType(string activeChannel, AOOutputChannelType value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4360, value, false, activeChannel);
                AddAOOutputTypeRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 4360 entry for the channel from the builder.
            /// </summary>
            public void ResetAOOutputType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4360, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 4484, read back as VoltageUnits2.
            /// </summary>
            public void AddAOVoltageUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4484, activeChannel);
            }
            /// <summary>
            /// Reads id 4484 for the channel as VoltageUnits2. The enum type here must match the
            /// one used in Set and GetAll.
            /// </summary>
            public void GetAOVoltageUnits(string activeChannel, out VoltageUnits2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<VoltageUnits2>(4484, activeChannel);
            }
            /// <summary>
            /// Queues id 4484 for each channel, once per element, with no de-duplication.
            /// </summary>
            public void AddAOVoltageUnitsRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOVoltageUnitsRequest(item);
                }
            }
            /// <summary>
            /// Returns all id 4484 values as a dictionary of VoltageUnits2.
            /// </summary>
            public Dictionary<string, VoltageUnits2> GetAllAOVoltageUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<VoltageUnits2>(4484);
            }
            /// <summary>
            /// Writes the enum under id 4484 with flag true, then queues the read-back query.
            /// </summary>
            public void SetAOVoltageUnits(string activeChannel, VoltageUnits2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4484, value, true, activeChannel);
                AddAOVoltageUnitsRequest(activeChannel);
            }
            /// <summary>
            /// Removes only the id 4484 builder entry for this channel.
            /// </summary>
            public void ResetAOVoltageUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4484, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 10781 on one channel.
            /// </summary>
            public void AddAOVoltageCurrentLimitRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10781, activeChannel);
            }
            /// <summary>
            /// Reads id 10781 as a double for the channel.
            /// </summary>
            public void GetAOVoltageCurrentLimit(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(10781, activeChannel);
            }
            /// <summary>
            /// Fans id 10781 requests out over the given channels.
            /// </summary>
            public void AddAOVoltageCurrentLimitRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOVoltageCurrentLimitRequest(item);
                }
            }
            /// <summary>
            /// Returns the double dictionary for id 10781 from the manager.
            /// </summary>
            public Dictionary<string, double> GetAllAOVoltageCurrentLimit()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(10781);
            }
            /// <summary>
            /// Stores id 10781 with flag true, then queues the query so Get can follow directly.
            /// </summary>
            public void SetAOVoltageCurrentLimit(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10781, value, true, activeChannel);
                AddAOVoltageCurrentLimitRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 10781 builder entry for the channel.
            /// </summary>
            public void ResetAOVoltageCurrentLimit(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10781, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 6185 on one channel. This is the only way in this group to
            /// queue id 6185, because SetAOVoltagePwrOnVal does not queue one.
            /// </summary>
            public void AddAOVoltagePwrOnValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6185, activeChannel);
            }
            /// <summary>
            /// Reads id 6185 as a double. A read after Set alone has no query queued by Set, so it
            /// relies on an explicit AddAOVoltagePwrOnValRequest call.
            /// </summary>
            public void GetAOVoltagePwrOnVal(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6185, activeChannel);
            }
            /// <summary>
            /// Queues id 6185 for every listed channel by delegating to the single-channel
            /// overload.
            /// </summary>
            public void AddAOVoltagePwrOnValRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOVoltagePwrOnValRequest(item);
                }
            }
            /// <summary>
            /// Returns the manager's double dictionary for id 6185.
            /// </summary>
            public Dictionary<string, double> GetAllAOVoltagePwrOnVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6185);
            }
            /// <summary>
            /// Writes id 6185 with flag true. Unlike most setters here, it makes only the builder
            /// call and queues no query.
            /// </summary>
            public void SetAOVoltagePwrOnVal(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6185, value, true, activeChannel);
            }
            /// <summary>
            /// Removes the id 6185 builder entry; because Set queued nothing, no query follows from
            /// the Set/Reset pair.
            /// </summary>
            public void ResetAOVoltagePwrOnVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6185, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 4361, whose values are CurrentUnits1.
            /// </summary>
            public void AddAOCurrentUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4361, activeChannel);
            }
            /// <summary>
            /// Reads id 4361 for the channel as CurrentUnits1.
            /// </summary>
            public void GetAOCurrentUnits(string activeChannel, out CurrentUnits1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<CurrentUnits1>(4361, activeChannel);
            }
            /// <summary>
            /// Queues one id 4361 query per channel in the sequence.
            /// </summary>
            public void AddAOCurrentUnitsRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOCurrentUnitsRequest(item);
                }
            }
            /// <summary>
            /// Returns every CurrentUnits1 value held for id 4361.
            /// </summary>
            public Dictionary<string, CurrentUnits1> GetAllAOCurrentUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<CurrentUnits1>(4361);
            }
            /// <summary>
            /// Writes the enum under id 4361 with flag true and then queues its query.
            /// </summary>
            public void SetAOCurrentUnits(string activeChannel, CurrentUnits1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4361, value, true, activeChannel);
                AddAOCurrentUnitsRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 4361 entry for the channel from the builder.
            /// </summary>
            public void ResetAOCurrentUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4361, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 6285. As with id 6185, the setter for this id does not queue
            /// one.
            /// </summary>
            public void AddAOCurrentPwrOnValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6285, activeChannel);
            }
            /// <summary>
            /// Reads id 6285 as a double for the channel.
            /// </summary>
            public void GetAOCurrentPwrOnVal(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6285, activeChannel);
            }
            /// <summary>
            /// Delegates id 6285 requests channel by channel.
            /// </summary>
            public void AddAOCurrentPwrOnValRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOCurrentPwrOnValRequest(item);
                }
            }
            /// <summary>
            /// Returns the id 6285 double dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllAOCurrentPwrOnVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6285);
            }
            /// <summary>
            /// Makes only the builder call with flag true. A read-back needs a separate
            /// AddAOCurrentPwrOnValRequest.
            /// </summary>
            public void SetAOCurrentPwrOnVal(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6285, value, true, activeChannel);
            }
            /// <summary>
            /// Removes the id 6285 builder entry for the channel.
            /// </summary>
            public void ResetAOCurrentPwrOnVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6285, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 10776, typed as FuncGenType. This starts a run of groups that
            /// use ids 10776 to 10780 and 10786 to 10787.
            /// </summary>
            public void AddAOFuncGenTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10776, activeChannel);
            }
            /// <summary>
            /// Reads id 10776 for the channel as FuncGenType.
            /// </summary>
            public void GetAOFuncGenType(string activeChannel, out FuncGenType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<FuncGenType>(10776, activeChannel);
            }
            /// <summary>
            /// Queues id 10776 for each channel in order.
            /// </summary>
            public void AddAOFuncGenTypeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOFuncGenTypeRequest(item);
                }
            }
            /// <summary>
            /// Returns the FuncGenType dictionary for id 10776.
            /// </summary>
            public Dictionary<string, FuncGenType> GetAllAOFuncGenType()
            {
                return jsonTaskQueryManager.GetAttributeValues<FuncGenType>(10776);
            }
            /// <summary>
            /// Writes id 10776 with flag true and queues the matching query.
            /// </summary>
            public void SetAOFuncGenType(string activeChannel, FuncGenType value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10776, value, true, activeChannel);
                AddAOFuncGenTypeRequest(activeChannel);
            }
            /// <summary>
            /// Removes id 10776 for the channel from the builder.
            /// </summary>
            public void ResetAOFuncGenType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10776, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 10777 on one channel.
            /// </summary>
            public void AddAOFuncGenFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10777, activeChannel);
            }
            /// <summary>
            /// Reads id 10777 as a double.
            /// </summary>
            public void GetAOFuncGenFreq(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(10777, activeChannel);
            }
            /// <summary>
            /// Queues id 10777 once per listed channel.
            /// </summary>
            public void AddAOFuncGenFreqRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOFuncGenFreqRequest(item);
                }
            }
            /// <summary>
            /// Returns the id 10777 double dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllAOFuncGenFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(10777);
            }
            /// <summary>
            /// Writes id 10777, then queues its query for the same channel.
            /// </summary>
            public void SetAOFuncGenFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10777, value, true, activeChannel);
                AddAOFuncGenFreqRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 10777 builder entry.
            /// </summary>
            public void ResetAOFuncGenFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10777, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 10778.
            /// </summary>
            public void AddAOFuncGenAmplitudeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10778, activeChannel);
            }
            /// <summary>
            /// Reads id 10778 for the channel as a double.
            /// </summary>
            public void GetAOFuncGenAmplitude(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(10778, activeChannel);
            }
            /// <summary>
            /// Fans id 10778 requests over the channel sequence.
            /// </summary>
            public void AddAOFuncGenAmplitudeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOFuncGenAmplitudeRequest(item);
                }
            }
            /// <summary>
            /// Returns all id 10778 values.
            /// </summary>
            public Dictionary<string, double> GetAllAOFuncGenAmplitude()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(10778);
            }
            /// <summary>
            /// Writes id 10778 with flag true and queues the read-back.
            /// </summary>
            public void SetAOFuncGenAmplitude(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10778, value, true, activeChannel);
                AddAOFuncGenAmplitudeRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 10778 builder entry for this channel.
            /// </summary>
            public void ResetAOFuncGenAmplitude(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10778, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 10779.
            /// </summary>
            public void AddAOFuncGenOffsetRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10779, activeChannel);
            }
            /// <summary>
            /// Reads id 10779 as a double for the channel.
            /// </summary>
            public void GetAOFuncGenOffset(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(10779, activeChannel);
            }
            /// <summary>
            /// Queues id 10779 per channel via the single-channel overload.
            /// </summary>
            public void AddAOFuncGenOffsetRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOFuncGenOffsetRequest(item);
                }
            }
            /// <summary>
            /// Returns the id 10779 dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllAOFuncGenOffset()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(10779);
            }
            /// <summary>
            /// Writes id 10779 and then queues its query.
            /// </summary>
            public void SetAOFuncGenOffset(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10779, value, true, activeChannel);
                AddAOFuncGenOffsetRequest(activeChannel);
            }
            /// <summary>
            /// Removes id 10779 for the channel from the builder.
            /// </summary>
            public void ResetAOFuncGenOffset(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10779, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 10780.
            /// </summary>
            public void AddAOFuncGenSquareDutyCycleRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10780, activeChannel);
            }
            /// <summary>
            /// Reads id 10780 as a double.
            /// </summary>
            public void GetAOFuncGenSquareDutyCycle(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(10780, activeChannel);
            }
            /// <summary>
            /// Queues id 10780 for each channel in the sequence.
            /// </summary>
            public void AddAOFuncGenSquareDutyCycleRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOFuncGenSquareDutyCycleRequest(item);
                }
            }
            /// <summary>
            /// Returns the id 10780 double dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllAOFuncGenSquareDutyCycle()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(10780);
            }
            /// <summary>
            /// Passes the double to the builder as given, with no range check in this method, and
            /// then queues the query.
            /// </summary>
            public void SetAOFuncGenSquareDutyCycle(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10780, value, true, activeChannel);
                AddAOFuncGenSquareDutyCycleRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 10780 builder entry.
            /// </summary>
            public void ResetAOFuncGenSquareDutyCycle(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10780, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 10786, typed as ModulationType.
            /// </summary>
            public void AddAOFuncGenModulationTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10786, activeChannel);
            }
            /// <summary>
            /// Reads id 10786 as ModulationType for the channel.
            /// </summary>
            public void GetAOFuncGenModulationType(string activeChannel, out ModulationType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ModulationType>(10786, activeChannel);
            }
            /// <summary>
            /// Delegates id 10786 requests per channel.
            /// </summary>
            public void AddAOFuncGenModulationTypeRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOFuncGenModulationTypeRequest(item);
                }
            }
            /// <summary>
            /// Returns the ModulationType dictionary for id 10786.
            /// </summary>
            public Dictionary<string, ModulationType> GetAllAOFuncGenModulationType()
            {
                return jsonTaskQueryManager.GetAttributeValues<ModulationType>(10786);
            }
            /// <summary>
            /// Writes id 10786 with flag true and queues its query.
            /// </summary>
            public void SetAOFuncGenModulationType(string activeChannel, ModulationType value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10786, value, true, activeChannel);
                AddAOFuncGenModulationTypeRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 10786 builder entry.
            /// </summary>
            public void ResetAOFuncGenModulationType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10786, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 10787.
            /// </summary>
            public void AddAOFuncGenFMDeviationRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10787, activeChannel);
            }
            /// <summary>
            /// Reads id 10787 as a double.
            /// </summary>
            public void GetAOFuncGenFMDeviation(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(10787, activeChannel);
            }
            /// <summary>
            /// Queues id 10787 once per channel.
            /// </summary>
            public void AddAOFuncGenFMDeviationRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOFuncGenFMDeviationRequest(item);
                }
            }
            /// <summary>
            /// Returns all id 10787 values.
            /// </summary>
            public Dictionary<string, double> GetAllAOFuncGenFMDeviation()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(10787);
            }
            /// <summary>
            /// Writes id 10787, then queues the same-channel query.
            /// </summary>
            public void SetAOFuncGenFMDeviation(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10787, value, true, activeChannel);
                AddAOFuncGenFMDeviationRequest(activeChannel);
            }
            /// <summary>
            /// Removes id 10787 for the channel from the builder.
            /// </summary>
            public void ResetAOFuncGenFMDeviation(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10787, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 273, read as an int.
            /// </summary>
            public void AddAOOutputEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(273, activeChannel);
            }
            /// <summary>
            /// Reads id 273 for the channel as an int.
            /// </summary>
            public void GetAOOutputEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(273, activeChannel);
            }
            /// <summary>
            /// Queues id 273 for each listed channel.
            /// </summary>
            public void AddAOOutputEnableRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOOutputEnableRequest(item);
                }
            }
            /// <summary>
            /// Returns the int dictionary for id 273.
            /// </summary>
            public Dictionary<string, int> GetAllAOOutputEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(273);
            }
            /// <summary>
            /// This setter makes only the builder call and queues no query, so reading the value
            /// back needs AddAOOutputEnableRequest first.
            /// </summary>
            public void SetAOOutputEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(273, value, true, activeChannel);
            }
            /// <summary>
            /// Removes the id 273 builder entry for the channel.
            /// </summary>
            public void ResetAOOutputEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(273, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 5264.
            /// </summary>
            public void AddAOOutputImpedanceRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(5264, activeChannel);
            }
            /// <summary>
            /// Reads id 5264 as a double.
            /// </summary>
            public void GetAOOutputImpedance(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(5264, activeChannel);
            }
            /// <summary>
            /// Queues id 5264 per channel.
            /// </summary>
            public void AddAOOutputImpedanceRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOOutputImpedanceRequest(item);
                }
            }
            /// <summary>
            /// Returns the id 5264 dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllAOOutputImpedance()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(5264);
            }
            /// <summary>
            /// Writes id 5264 and queues its query.
            /// </summary>
            public void SetAOOutputImpedance(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(5264, value, true, activeChannel);
                AddAOOutputImpedanceRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 5264 builder entry.
            /// </summary>
            public void ResetAOOutputImpedance(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(5264, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 289. This id is separate from id 5264, so queuing one does not
            /// queue the other.
            /// </summary>
            public void AddAOLoadImpedanceRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(289, activeChannel);
            }
            /// <summary>
            /// Reads id 289 as a double.
            /// </summary>
            public void GetAOLoadImpedance(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(289, activeChannel);
            }
            /// <summary>
            /// Queues id 289 once per channel in the sequence.
            /// </summary>
            public void AddAOLoadImpedanceRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOLoadImpedanceRequest(item);
                }
            }
            /// <summary>
            /// Returns the id 289 double dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllAOLoadImpedance()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(289);
            }
            /// <summary>
            /// Writes id 289 with flag true and queues the query.
            /// </summary>
            public void SetAOLoadImpedance(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(289, value, true, activeChannel);
                AddAOLoadImpedanceRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 289 builder entry for the channel.
            /// </summary>
            public void ResetAOLoadImpedance(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(289, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 8768, typed as AOIdleOutputBehavior.
            /// </summary>
            public void AddAOIdleOutputBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8768, activeChannel);
            }
            /// <summary>
            /// Reads id 8768 as AOIdleOutputBehavior.
            /// </summary>
            public void GetAOIdleOutputBehavior(string activeChannel, out AOIdleOutputBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<AOIdleOutputBehavior>(8768, activeChannel);
            }
            /// <summary>
            /// Delegates id 8768 requests per channel.
            /// </summary>
            public void AddAOIdleOutputBehaviorRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOIdleOutputBehaviorRequest(item);
                }
            }
            /// <summary>
            /// Returns the AOIdleOutputBehavior dictionary for id 8768.
            /// </summary>
            public Dictionary<string, AOIdleOutputBehavior> GetAllAOIdleOutputBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<AOIdleOutputBehavior>(8768);
            }
            /// <summary>
            /// Writes id 8768 and then queues its query.
            /// </summary>
            public void SetAOIdleOutputBehavior(string activeChannel, AOIdleOutputBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8768, value, true, activeChannel);
                AddAOIdleOutputBehaviorRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 8768 builder entry.
            /// </summary>
            public void ResetAOIdleOutputBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8768, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 6286, typed as OutputTermCfg.
            /// </summary>
            public void AddAOTermCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6286, activeChannel);
            }
            /// <summary>
            /// Reads id 6286 for the channel as OutputTermCfg.
            /// </summary>
            public void GetAOTermCfg(string activeChannel, out OutputTermCfg data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<OutputTermCfg>(6286, activeChannel);
            }
            /// <summary>
            /// Queues id 6286 for each channel.
            /// </summary>
            public void AddAOTermCfgRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOTermCfgRequest(item);
                }
            }
            /// <summary>
            /// Returns the OutputTermCfg dictionary for id 6286.
            /// </summary>
            public Dictionary<string, OutputTermCfg> GetAllAOTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<OutputTermCfg>(6286);
            }
            /// <summary>
            /// Writes id 6286 with flag true and queues the matching query.
            /// </summary>
            public void SetAOTermCfg(string activeChannel, OutputTermCfg value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6286, value, true, activeChannel);
                AddAOTermCfgRequest(activeChannel);
            }
            /// <summary>
            /// Removes id 6286 for the channel from the builder.
            /// </summary>
            public void ResetAOTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6286, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 6187, typed as ResolutionType1.
            /// </summary>
            public void AddAOResolutionUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6187, activeChannel);
            }
            /// <summary>
            /// Reads id 6187 as ResolutionType1.
            /// </summary>
            public void GetAOResolutionUnits(string activeChannel, out ResolutionType1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ResolutionType1>(6187, activeChannel);
            }
            /// <summary>
            /// Queues id 6187 once per listed channel.
            /// </summary>
            public void AddAOResolutionUnitsRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOResolutionUnitsRequest(item);
                }
            }
            /// <summary>
            /// Returns the ResolutionType1 dictionary for id 6187.
            /// </summary>
            public Dictionary<string, ResolutionType1> GetAllAOResolutionUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<ResolutionType1>(6187);
            }
            /// <summary>
            /// Writes id 6187 with flag true, then queues its query.
            /// </summary>
            public void SetAOResolutionUnits(string activeChannel, ResolutionType1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6187, value, true, activeChannel);
                AddAOResolutionUnitsRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 6187 builder entry.
            /// </summary>
            public void ResetAOResolutionUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6187, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 6188, read as a double.
            /// </summary>
            public void AddAOResolutionRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6188, activeChannel);
            }
            /// <summary>
            /// Reads id 6188 for the channel as a double.
            /// </summary>
            public void GetAOResolution(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6188, activeChannel);
            }
            /// <summary>
            /// Queues id 6188 per channel via the single-channel overload.
            /// </summary>
            public void AddAOResolutionRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAOResolutionRequest(item);
                }
            }
            /// <summary>
            /// Returns the id 6188 double dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllAOResolution()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6188);
            }
            /// <summary>
            /// Like SetAOOutputType, this setter passes false as the third builder argument, where
            /// the other setters pass true. It still queues the read-back query.
            /// </summary>
            public void SetAOResolution(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6188, value, false, activeChannel);
                AddAOResolutionRequest(activeChannel);
            }
            /// <summary>
            /// Removes the id 6188 builder entry for the channel.
            /// </summary>
            public void ResetAOResolution(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6188, activeChannel);
            }
            /// <summary>
            /// Queues a query for id 6190. Id 6190 has request and read methods but no setter or
            /// reset in this group, so it can only be queried.
            /// </summary>
            public void AddAODACRngHighRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6190, activeChannel);
            }
            /// <summary>
            /// Reads id 6190 as a double for the channel; the value cannot have come from a setter
            /// in this group.
            /// </summary>
            public void GetAODACRngHigh(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6190, activeChannel);
            }
            /// <summary>
            /// Queues id 6190 for each channel in the sequence; a null sequence throws at the
            /// foreach.
            /// </summary>
            public void AddAODACRngHighRequest(System.Collections.Generic.IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAODACRngHighRequest(item);
                }
            }
            /// <summary>
            /// Returns the manager's double dictionary for id 6190.
            /// </summary>
            public Dictionary<string, double> GetAllAODACRngHigh()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6190);
            }
        }
	}
}
