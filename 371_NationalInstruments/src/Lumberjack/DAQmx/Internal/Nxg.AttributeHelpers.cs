using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;
using LogicLvlBehavior = NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior;
using TaskAttributeId = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
    	/// <summary>
    	/// Contains definitions for attributes that are valid at the channel level.
    	/// </summary>
    	public partial class ChannelAttributes
    	{
            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Dig Fltr Timebase Rate attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Double> GetAllCICountEdgesDigFltrTimebaseRate()
            {
                // The dictionary is keyed by channel name. It holds only the channels the query
                // manager reports for this attribute, so a missing key means no value was
                // retrieved for that channel, not that the value is zero.
                return jsonTaskQueryManager.GetAttributeValues<Double>(TaskAttributeId.CICountEdgesDigFltrTimebaseRate);
            }
            /// <summary>
            /// Specifies the frequency of the digital filter timebase.
            ///
            /// Use this property only when DAQmx Attribute_CI_Count_Edges_Dig_Fltr_Enable is true. Specifying a
            /// timebase with a high frequency allows you to create a filter with a wide range and high
            /// resolution. A filter with a high resolution can distinguish between pulses that are very close
            /// together. However, a high timebase frequency has a small range, so it cannot create the long filter
            /// delays that a lower timebase frequency can. The largest time interval that the filter can
            /// distinguish is calculated by the following equation, in which range is the range of the filter and
            /// timebase is the value of Attribute_CI_Count_Edges_Dig_Fltr_TimeBase_Rate:
            ///
            /// Range = 2^32 / timebase
            ///
            /// Usable Range
            /// Timebase				Range
            /// 20 MHz			214 s
            /// 100 MHz					42.9 s
            /// </summary>
            public void SetCICountEdgesDigFltrTimebaseRate(String activeChannel, Double value)
            {
                // The filter range follows from the timebase as 2^32 / rate. For example, 2^32 =
                // 4294967296 ticks at 20e6 Hz gives about 214.7 s, and at 100e6 Hz gives about
                // 42.9 s. Raising this rate shortens the longest interval the filter can tell
                // apart, even though it sharpens resolution. The value is stored as given and is
                // not checked against that range here.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesDigFltrTimebaseRate,value, true, activeChannel);
                // Each setter stores the value and then queues a read-back for the same channel.
                // This means a later GetCICountEdgesDigFltrTimebaseRate or GetAll call can see the
                // applied value without a separate Add...Request call.
                AddCICountEdgesDigFltrTimebaseRateRequest(activeChannel);
            }

            /// <summary>
            /// Specifies the frequency of the digital filter timebase.
            ///
            /// Use this property only when DAQmx Attribute_CI_Count_Edges_Dig_Fltr_Enable is true. Specifying a
            /// timebase with a high frequency allows you to create a filter with a wide range and high
            /// resolution. A filter with a high resolution can distinguish between pulses that are very close
            /// together. However, a high timebase frequency has a small range, so it cannot create the long filter
            /// delays that a lower timebase frequency can. The largest time interval that the filter can
            /// distinguish is calculated by the following equation, in which range is the range of the filter and
            /// timebase is the value of Attribute_CI_Count_Edges_Dig_Fltr_TimeBase_Rate:
            ///
            /// Range = 2^32 / timebase
            ///
            /// Usable Range
            /// Timebase				Range
            /// 20 MHz			214 s
            /// 100 MHz					42.9 s
            /// </summary>
            public void ResetCICountEdgesDigFltrTimebaseRate(String activeChannel)
            {
                 // Reset removes the stored value but leaves any read-back queued earlier by the
                 // setter in place. A later Get may therefore still ask for this attribute on this
                 // channel.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesDigFltrTimebaseRate, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Dig Sync Enable attribute.
            /// </summary>
            public void AddCICountEdgesDigSyncEnableRequest(String activeChannel = "")
            {
                // The default argument passes an empty string as the channel. A call with no
                // argument therefore queues exactly what an explicit empty channel would queue.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesDigSyncEnable, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Dig Sync Enable attribute.
            /// </summary>
            public void GetCICountEdgesDigSyncEnable(String activeChannel, out Int32 data)
            {
                // The out value comes straight from the query manager as an Int32 flag. Call
                // AddCICountEdgesDigSyncEnableRequest or the setter first, so that a request
                // exists for this channel.
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(TaskAttributeId.CICountEdgesDigSyncEnable, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Dig Sync Enable attribute.
            /// </summary>
            public void AddCICountEdgesDigSyncEnableRequest(IEnumerable<String> activeChannel)
            {
    			// This enumerates the sequence once and queues one request per element, in order.
    			// An empty sequence queues nothing, and a null sequence throws before any request
    			// is queued. If a channel appears twice, it is passed on twice, and whether that
    			// yields one or two queued requests depends on AddQueryAttribute.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesDigSyncEnableRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Dig Sync Enable attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Int32> GetAllCICountEdgesDigSyncEnable()
            {
                // This returns Int32 flags keyed by channel. Channels with no retrieved value are
                // absent from the dictionary rather than present with 0.
                return jsonTaskQueryManager.GetAttributeValues<Int32>(TaskAttributeId.CICountEdgesDigSyncEnable);
            }
            /// <summary>
            /// Specifies whether to synchronize recognition of transitions in the signal with the maximum
            /// frequency in the system.
            ///
            /// DAQmx accepts the following combination of Attribute_CI_Count_Edges_Dig_Fltr_Enable and
            /// Attribute_CI_Count_Edges_Dig_Sync_Enable as valid:
            ///
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 0 Attribute_CI_Count_Edges_Dig_Sync_Enable = 0
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 0 Attribute_CI_Count_Edges_Dig_Sync_Enable = 1
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 1 Attribute_CI_Count_Edges_Dig_Sync_Enable = 0
            ///
            /// The 1-1 pair of Attribute_CI_Count_Edges_Dig_Fltr_Enable and
            /// Attribute_CI_Count_Edges_Dig_Sync_Enable is not valid.
            ///
            /// Enable synchronous recognition if you are using finite sample mode on a single channel in which
            /// the source terminal and the COUNT terminal are on the same device.
            ///
            /// Disable this property when Attribute_CI_Count_Edges_Dig_Fltr_Enable is true.
            /// </summary>
            public void SetCICountEdgesDigSyncEnable(String activeChannel, Int32 value)
            {
                // The value is stored as given. Nothing here checks it against the digital filter
                // enable setting, so the invalid 1-1 pairing with the filter enable is not
                // rejected at this point. Treat the value as a 0 or 1 flag held in an Int32.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesDigSyncEnable,value, true, activeChannel);
                // Queuing the read-back right after storing ties every sync-enable write to a
                // later query of the same channel.
                AddCICountEdgesDigSyncEnableRequest(activeChannel);
            }

            /// <summary>
            /// Specifies whether to synchronize recognition of transitions in the signal with the maximum
            /// frequency in the system.
            ///
            /// DAQmx accepts the following combination of Attribute_CI_Count_Edges_Dig_Fltr_Enable and
            /// Attribute_CI_Count_Edges_Dig_Sync_Enable as valid:
            ///
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 0 Attribute_CI_Count_Edges_Dig_Sync_Enable = 0
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 0 Attribute_CI_Count_Edges_Dig_Sync_Enable = 1
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 1 Attribute_CI_Count_Edges_Dig_Sync_Enable = 0
            ///
            /// The 1-1 pair of Attribute_CI_Count_Edges_Dig_Fltr_Enable and
            /// Attribute_CI_Count_Edges_Dig_Sync_Enable is not valid.
            ///
            /// Enable synchronous recognition if you are using finite sample mode on a single channel in which
            /// the source terminal and the COUNT terminal are on the same device.
            ///
            /// Disable this property when Attribute_CI_Count_Edges_Dig_Fltr_Enable is true.
            /// </summary>
            public void ResetCICountEdgesDigSyncEnable(String activeChannel)
            {
                 // This removes only the stored sync-enable value. Any request queued earlier is
                 // not withdrawn here.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesDigSyncEnable, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the Count Direction(s) attribute.
            /// </summary>
            public void AddCICountEdgesDirRequest(String activeChannel = "")
            {
                // The default empty channel argument is passed through unchanged to the query
                // manager.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesDir, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the Count Direction(s) attribute.
            /// </summary>
            public void GetCICountEdgesDir(String activeChannel, out CountDirection1 data)
            {
                // The value is returned as CountDirection1, the same type the setter stores, so a
                // written value and a read value can be compared directly.
                data = jsonTaskQueryManager.GetAttributeValue<CountDirection1>(TaskAttributeId.CICountEdgesDir, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the Count Direction(s) attribute.
            /// </summary>
            public void AddCICountEdgesDirRequest(IEnumerable<String> activeChannel)
            {
    			// Each element is forwarded to the single-channel overload. A string argument
    			// binds to that overload, because string is not an IEnumerable of String, so the
    			// two overloads never compete.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesDirRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the Count Direction(s) attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, CountDirection1> GetAllCICountEdgesDir()
            {
                // Only channels that have a retrieved value appear as keys in the returned
                // dictionary.
                return jsonTaskQueryManager.GetAttributeValues<CountDirection1>(TaskAttributeId.CICountEdgesDir);
            }
            /// <summary>
            /// Specifies whether to count up or down. Use this property with a counter input pulse train
            /// sample clock. To use a pulse train sample clock, set Attribute_SampClk_Src to the name of the counter
            /// input channel where the pulse train is received and Attribute_SampClk_Src to Pulse Train.
            ///
            /// To use a digital signal instead of a pulse train, first set Attribute_CI_Count_Edges_Dir_Term to
            /// the terminal to be used to control the count direction. Specifying a channel in the
            /// countingDirectionSource parameter when using NI-DAQmx automatically sets
            /// Attribute_CI_Count_Edges_Dir_Term. Then you can configure the channel to use digital logic
            /// levels using Attribute_CI_Count_Edges_CountDir_LogicLvlBehavior instead of being limited to High and
            /// Low.
            /// </summary>
            public void SetCICountEdgesDir(String activeChannel, CountDirection1 value)
            {
                // Direction is stored per channel. When a digital signal controls direction, the
                // terminal is a separate attribute (CICountEdgesDirTerm) that this setter does not
                // set.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesDir,value, true, activeChannel);
                // The read-back queued here covers only the direction attribute, not the direction
                // terminal.
                AddCICountEdgesDirRequest(activeChannel);
            }

            /// <summary>
            /// Specifies whether to count up or down. Use this property with a counter input pulse train
            /// sample clock. To use a pulse train sample clock, set Attribute_SampClk_Src to the name of the counter
            /// input channel where the pulse train is received and Attribute_SampClk_Src to Pulse Train.
            ///
            /// To use a digital signal instead of a pulse train, first set Attribute_CI_Count_Edges_Dir_Term to
            /// the terminal to be used to control the count direction. Specifying a channel in the
            /// countingDirectionSource parameter when using NI-DAQmx automatically sets
            /// Attribute_CI_Count_Edges_Dir_Term. Then you can configure the channel to use digital logic
            /// levels using Attribute_CI_Count_Edges_CountDir_LogicLvlBehavior instead of being limited to High and
            /// Low.
            /// </summary>
            public void ResetCICountEdgesDir(String activeChannel)
            {
                 // Removing the direction leaves the direction terminal and its logic-level
                 // settings as they were, since each has its own Reset method.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesDir, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the Count Direction Terminal attribute.
            /// </summary>
            public void AddCICountEdgesDirTermRequest(String activeChannel = "")
            {
                // The channel string is passed through as given. No trimming or validation happens
                // at this layer.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesDirTerm, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the Count Direction Terminal attribute.
            /// </summary>
            public void GetCICountEdgesDirTerm(String activeChannel, out String data)
            {
                // The terminal is read back as a plain String, with no parsing of the name.
                data = jsonTaskQueryManager.GetAttributeValue<String>(TaskAttributeId.CICountEdgesDirTerm, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the Count Direction Terminal attribute.
            /// </summary>
            public void AddCICountEdgesDirTermRequest(IEnumerable<String> activeChannel)
            {
    			// Requests are queued in the order the sequence yields channels.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesDirTermRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the Count Direction Terminal attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, String> GetAllCICountEdgesDirTerm()
            {
                // This returns the direction terminal for each channel whose value was retrieved.
                return jsonTaskQueryManager.GetAttributeValues<String>(TaskAttributeId.CICountEdgesDirTerm);
            }
            /// <summary>
            /// Specifies the source terminal of the digital signal that controls the count direction. Use a
            /// channel name to specify this property.
            /// </summary>
            public void SetCICountEdgesDirTerm(String activeChannel, String value)
            {
                // The terminal name is stored as given, without any check that it names an
                // existing channel or terminal.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesDirTerm,value, true, activeChannel);
                // The read-back uses the same channel key as the write, so Get with that key finds
                // it.
                AddCICountEdgesDirTermRequest(activeChannel);
            }

            /// <summary>
            /// Specifies the source terminal of the digital signal that controls the count direction. Use a
            /// channel name to specify this property.
            /// </summary>
            public void ResetCICountEdgesDirTerm(String activeChannel)
            {
                 // Only the terminal entry for this channel is removed.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesDirTerm, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the Count Direction Inputs Input Term Cfg attribute.
            /// </summary>
            public void AddCICountEdgesCountDirTermCfgRequest(String activeChannel = "")
            {
                // The request targets the Count Direction input terminal configuration.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirTermCfg, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the Count Direction Inputs Input Term Cfg attribute.
            /// </summary>
            public void GetCICountEdgesCountDirTermCfg(String activeChannel, out InputTermCfg2 data)
            {
                // This uses InputTermCfg2, the same type the matching setter takes.
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(TaskAttributeId.CICountEdgesCountDirTermCfg, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the Count Direction Inputs Input Term Cfg attribute.
            /// </summary>
            public void AddCICountEdgesCountDirTermCfgRequest(IEnumerable<String> activeChannel)
            {
    			// The loop forwards each channel in turn. An exception from one call stops the
    			// loop and leaves the later channels unqueued.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirTermCfgRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the Count Direction Inputs Input Term Cfg attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, InputTermCfg2> GetAllCICountEdgesCountDirTermCfg()
            {
                // Channels without a retrieved terminal configuration are absent from the result.
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(TaskAttributeId.CICountEdgesCountDirTermCfg);
            }
            /// <summary>
            /// Specifies the input terminal configuration for Count Direction.
            /// </summary>
            public void SetCICountEdgesCountDirTermCfg(String activeChannel, InputTermCfg2 value)
            {
                // The enum value is stored unchanged for this channel.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirTermCfg,value, true, activeChannel);
                // Storing and queuing are done in sequence, so a failure in the first call skips
                // the read-back.
                AddCICountEdgesCountDirTermCfgRequest(activeChannel);
            }

            /// <summary>
            /// Specifies the input terminal configuration for Count Direction.
            /// </summary>
            public void ResetCICountEdgesCountDirTermCfg(String activeChannel)
            {
                 // This removes the terminal configuration for one channel only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirTermCfg, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the Count Direction Inputs Logic Levels behavior attribute.
            /// </summary>
            public void AddCICountEdgesCountDirLogicLvlBehaviorRequest(String activeChannel = "")
            {
                // The request covers the logic-level behaviour of the Count Direction input.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirLogicLvlBehavior, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the Count Direction Inputs Logic Levels behavior attribute.
            /// </summary>
            public void GetCICountEdgesCountDirLogicLvlBehavior(String activeChannel, out LogicLvlBehavior data)
            {
                // The value is read back as LogicLvlBehavior.
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(TaskAttributeId.CICountEdgesCountDirLogicLvlBehavior, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the Count Direction Inputs Logic Levels behavior attribute.
            /// </summary>
            public void AddCICountEdgesCountDirLogicLvlBehaviorRequest(IEnumerable<String> activeChannel)
            {
    			// Duplicate channel names are forwarded as many times as they occur.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirLogicLvlBehaviorRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the Count Direction Inputs Logic Levels behavior attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, LogicLvlBehavior> GetAllCICountEdgesCountDirLogicLvlBehavior()
            {
                // The result is keyed by channel name and holds only the retrieved entries.
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(TaskAttributeId.CICountEdgesCountDirLogicLvlBehavior);
            }
            /// <summary>
            /// Specifies the digital logic levels used on the Count Direction input. Support configuration named "Count Direction Logic Levels".
            /// </summary>
            public void SetCICountEdgesCountDirLogicLvlBehavior(String activeChannel, LogicLvlBehavior value)
            {
                // The logic-level behaviour is stored independently of the threshold voltage and
                // hysteresis. Setting one does not clear the others.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirLogicLvlBehavior,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesCountDirLogicLvlBehaviorRequest(activeChannel);
            }

            /// <summary>
            /// Specifies the digital logic levels used on the Count Direction input. Support configuration named "Count Direction Logic Levels".
            /// </summary>
            public void ResetCICountEdgesCountDirLogicLvlBehavior(String activeChannel)
            {
                 // Removal affects only the logic-level behaviour entry.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirLogicLvlBehavior, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the Ci Count Edges Count Dir Thresh Voltage attribute.
            /// </summary>
            public void AddCICountEdgesCountDirThreshVoltageRequest(String activeChannel = "")
            {
                // The threshold voltage request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirThreshVoltage, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the Ci Count Edges Count Dir Thresh Voltage attribute.
            /// </summary>
            public void GetCICountEdgesCountDirThreshVoltage(String activeChannel, out Double data)
            {
                // The threshold is returned as a Double in the units the attribute uses, and no
                // conversion happens here.
                data = jsonTaskQueryManager.GetAttributeValue<Double>(TaskAttributeId.CICountEdgesCountDirThreshVoltage, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the Ci Count Edges Count Dir Thresh Voltage attribute.
            /// </summary>
            public void AddCICountEdgesCountDirThreshVoltageRequest(IEnumerable<String> activeChannel)
            {
    			// One request is queued per element, and an empty sequence queues none.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirThreshVoltageRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the Ci Count Edges Count Dir Thresh Voltage attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Double> GetAllCICountEdgesCountDirThreshVoltage()
            {
                // Double values are keyed by channel name, and missing keys mean no value was
                // retrieved.
                return jsonTaskQueryManager.GetAttributeValues<Double>(TaskAttributeId.CICountEdgesCountDirThreshVoltage);
            }
            /// <summary>
            /// Specifies the threshold voltage level for Count Direction. Support configuration named "Count Direction Threshold Voltage".
            /// </summary>
            public void SetCICountEdgesCountDirThreshVoltage(String activeChannel, Double value)
            {
                // The voltage is stored as given, with no range check at this layer.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirThreshVoltage,value, true, activeChannel);
                // The read-back is queued right after the write.
                AddCICountEdgesCountDirThreshVoltageRequest(activeChannel);
            }

            /// <summary>
            /// Specifies the threshold voltage level for Count Direction. Support configuration named "Count Direction Threshold Voltage".
            /// </summary>
            public void ResetCICountEdgesCountDirThreshVoltage(String activeChannel)
            {
                 // This removes the threshold voltage for one channel.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirThreshVoltage, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Dir Hyst attribute.
            /// </summary>
            public void AddCICountEdgesCountDirHystRequest(String activeChannel = "")
            {
                // The hysteresis request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirHyst, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Dir Hyst attribute.
            /// </summary>
            public void GetCICountEdgesCountDirHyst(String activeChannel, out Double data)
            {
                // Hysteresis is returned as a Double, unconverted.
                data = jsonTaskQueryManager.GetAttributeValue<Double>(TaskAttributeId.CICountEdgesCountDirHyst, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Dir Hyst attribute.
            /// </summary>
            public void AddCICountEdgesCountDirHystRequest(IEnumerable<String> activeChannel)
            {
    			// Each channel is forwarded to the single-channel overload.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirHystRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Dir Hyst attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Double> GetAllCICountEdgesCountDirHyst()
            {
                // Only retrieved channels are present in the result.
                return jsonTaskQueryManager.GetAttributeValues<Double>(TaskAttributeId.CICountEdgesCountDirHyst);
            }
            /// <summary>
            /// Specifies hysteresis voltage of the end of gate input. Support configuration named "Count Direction Hysteresis".
            /// </summary>
            public void SetCICountEdgesCountDirHyst(String activeChannel, Double value)
            {
                // The hysteresis value is stored unchecked. A negative or zero value is passed on
                // as is.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirHyst,value, true, activeChannel);
                // The read-back matches the channel just written.
                AddCICountEdgesCountDirHystRequest(activeChannel);
            }

            /// <summary>
            /// Specifies hysteresis voltage of the end of gate input. Support configuration named "Count Direction Hysteresis".
            /// </summary>
            public void ResetCICountEdgesCountDirHyst(String activeChannel)
            {
                 // This removes only the hysteresis entry.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirHyst, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Dir Dig Fltr Enable attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigFltrEnableRequest(String activeChannel = "")
            {
                // The request covers the Count Direction filter enable flag.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrEnable, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Dir Dig Fltr Enable attribute.
            /// </summary>
            public void GetCICountEdgesCountDirDigFltrEnable(String activeChannel, out Int32 data)
            {
                // The value is read back as an Int32 flag, not a bool.
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(TaskAttributeId.CICountEdgesCountDirDigFltrEnable, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Dir Dig Fltr Enable attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigFltrEnableRequest(IEnumerable<String> activeChannel)
            {
    			// Requests are queued in sequence order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirDigFltrEnableRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Dir Dig Fltr Enable attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Int32> GetAllCICountEdgesCountDirDigFltrEnable()
            {
                // Int32 flags are keyed by channel, and absent keys mean nothing was retrieved.
                return jsonTaskQueryManager.GetAttributeValues<Int32>(TaskAttributeId.CICountEdgesCountDirDigFltrEnable);
            }
            /// <summary>
            /// Specifies whether to apply a digital filter to the physical Count Direction signal.
            /// DAQmx Enable this filter for signals whose expected minimum pulse width is known.
            ///
            /// Use the value of Attribute_CI_Count_Edges_Dig_Fltr_Min_Pulse_Width to select the minimum pulse
            /// width above which all input pulses are recognized. To achieve specific filter characteristics, you
            /// can specify the timebase frequency using Attribute_CI_Count_Edges_Dig_Fltr_TimeBase_Rate and the
            /// timebase source using Attribute_CI_Count_Edges_Dig_Fltr_TimeBase_Src. You can change these two
            /// settings only when Attribute_CI_Count_Edges_Dig_Fltr_Enable is True.
            ///
            /// DAQmx accepts the following combination of Attribute_CI_Count_Edges_Dig_Fltr_Enable and
            /// Attribute_CI_Count_Edges_Dig_Sync_Enable as valid:
            ///
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 0 Attribute_CI_Count_Edges_Dig_Sync_Enable = 0
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 0 Attribute_CI_Count_Edges_Dig_Sync_Enable = 1
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 1 Attribute_CI_Count_Edges_Dig_Sync_Enable = 0
            ///
            /// The 1-1 pair of Attribute_CI_Count_Edges_Dig_Fltr_Enable and
            /// Attribute_CI_Count_Edges_Dig_Sync_Enable is not valid.
            /// </summary>
            public void SetCICountEdgesCountDirDigFltrEnable(String activeChannel, Int32 value)
            {
                // This stores the Count Direction filter enable as a 0 or 1 flag in an Int32. It
                // does not touch or check CICountEdgesCountDirDigSyncEnable, so keeping the two
                // flags from both being 1 is left to the caller.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrEnable,value, true, activeChannel);
                // The read-back is queued for the same channel string that was written, so it only
                // covers that one channel.
                AddCICountEdgesCountDirDigFltrEnableRequest(activeChannel);
            }

            /// <summary>
            /// Specifies whether to apply a digital filter to the physical Count Direction signal.
            /// DAQmx Enable this filter for signals whose expected minimum pulse width is known.
            ///
            /// Use the value of Attribute_CI_Count_Edges_Dig_Fltr_Min_Pulse_Width to select the minimum pulse
            /// width above which all input pulses are recognized. To achieve specific filter characteristics, you
            /// can specify the timebase frequency using Attribute_CI_Count_Edges_Dig_Fltr_TimeBase_Rate and the
            /// timebase source using Attribute_CI_Count_Edges_Dig_Fltr_TimeBase_Src. You can change these two
            /// settings only when Attribute_CI_Count_Edges_Dig_Fltr_Enable is True.
            ///
            /// DAQmx accepts the following combination of Attribute_CI_Count_Edges_Dig_Fltr_Enable and
            /// Attribute_CI_Count_Edges_Dig_Sync_Enable as valid:
            ///
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 0 Attribute_CI_Count_Edges_Dig_Sync_Enable = 0
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 0 Attribute_CI_Count_Edges_Dig_Sync_Enable = 1
            /// Attribute_CI_Count_Edges_Dig_Fltr_Enable = 1 Attribute_CI_Count_Edges_Dig_Sync_Enable = 0
            ///
            /// The 1-1 pair of Attribute_CI_Count_Edges_Dig_Fltr_Enable and
            /// Attribute_CI_Count_Edges_Dig_Sync_Enable is not valid.
            /// </summary>
            public void ResetCICountEdgesCountDirDigFltrEnable(String activeChannel)
            {
                 // Removing the enable flag leaves the pulse width, timebase source and timebase
                 // rate entries for this channel in place.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrEnable, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Dir Dig Fltr Min Pulse Width attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigFltrMinPulseWidthRequest(String activeChannel = "")
            {
                // The minimum pulse width request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrMinPulseWidth, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Dir Dig Fltr Min Pulse Width attribute.
            /// </summary>
            public void GetCICountEdgesCountDirDigFltrMinPulseWidth(String activeChannel, out Double data)
            {
                // The pulse width is returned as a Double.
                data = jsonTaskQueryManager.GetAttributeValue<Double>(TaskAttributeId.CICountEdgesCountDirDigFltrMinPulseWidth, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Dir Dig Fltr Min Pulse Width attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigFltrMinPulseWidthRequest(IEnumerable<String> activeChannel)
            {
    			// One request is queued per channel element.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirDigFltrMinPulseWidthRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Dir Dig Fltr Min Pulse Width attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Double> GetAllCICountEdgesCountDirDigFltrMinPulseWidth()
            {
                // Only channels with a retrieved width appear in the result.
                return jsonTaskQueryManager.GetAttributeValues<Double>(TaskAttributeId.CICountEdgesCountDirDigFltrMinPulseWidth);
            }
            /// <summary>
            /// Specifies the minimum pulse width of the Count Direction signal for the filter. DAQmx does not
            /// filter the signal if it has pulses that the system recognizes and that are wider than this value. You
            /// can choose the timebase used to recognize the pulses as described in Digital Filtering.
            /// </summary>
            public void SetCICountEdgesCountDirDigFltrMinPulseWidth(String activeChannel, Double value)
            {
                // The width is stored regardless of whether the Count Direction filter enable is
                // set for this channel.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrMinPulseWidth,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesCountDirDigFltrMinPulseWidthRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Dir Dig Fltr Min Pulse Width attribute.
            /// </summary>
            public void ResetCICountEdgesCountDirDigFltrMinPulseWidth(String activeChannel)
            {
                 // This removes the pulse width entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrMinPulseWidth, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Dir Dig Fltr Timebase Src attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigFltrTimebaseSrcRequest(String activeChannel = "")
            {
                // The timebase source request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseSrc, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Dir Dig Fltr Timebase Src attribute.
            /// </summary>
            public void GetCICountEdgesCountDirDigFltrTimebaseSrc(String activeChannel, out String data)
            {
                // The source is read back as a String.
                data = jsonTaskQueryManager.GetAttributeValue<String>(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseSrc, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Dir Dig Fltr Timebase Src attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigFltrTimebaseSrcRequest(IEnumerable<String> activeChannel)
            {
    			// Each element is forwarded in order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirDigFltrTimebaseSrcRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Dir Dig Fltr Timebase Src attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, String> GetAllCICountEdgesCountDirDigFltrTimebaseSrc()
            {
                // This returns the retrieved timebase sources keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<String>(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseSrc);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Dir Dig Fltr Timebase Src attribute.
            /// </summary>
            public void SetCICountEdgesCountDirDigFltrTimebaseSrc(String activeChannel, String value)
            {
                // The source name is stored as given, without validation.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseSrc,value, true, activeChannel);
                // The read-back is queued right after the write.
                AddCICountEdgesCountDirDigFltrTimebaseSrcRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Dir Dig Fltr Timebase Src attribute.
            /// </summary>
            public void ResetCICountEdgesCountDirDigFltrTimebaseSrc(String activeChannel)
            {
                 // This removes the timebase source entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseSrc, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Dir Dig Fltr Timebase Rate attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigFltrTimebaseRateRequest(String activeChannel = "")
            {
                // This request is for the Count Direction timebase rate, which is a separate
                // attribute from CICountEdgesDigFltrTimebaseRate.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseRate, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Dir Dig Fltr Timebase Rate attribute.
            /// </summary>
            public void GetCICountEdgesCountDirDigFltrTimebaseRate(String activeChannel, out Double data)
            {
                // The rate is returned as a Double.
                data = jsonTaskQueryManager.GetAttributeValue<Double>(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseRate, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Dir Dig Fltr Timebase Rate attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigFltrTimebaseRateRequest(IEnumerable<String> activeChannel)
            {
    			// One request is queued per channel element.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirDigFltrTimebaseRateRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Dir Dig Fltr Timebase Rate attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Double> GetAllCICountEdgesCountDirDigFltrTimebaseRate()
            {
                // Only channels with a retrieved value appear in the result.
                return jsonTaskQueryManager.GetAttributeValues<Double>(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseRate);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Dir Dig Fltr Timebase Rate attribute.
            /// </summary>
            public void SetCICountEdgesCountDirDigFltrTimebaseRate(String activeChannel, Double value)
            {
                // The same 2^32 / rate range relation applies here. For example, a rate of 100e6
                // Hz gives about 42.9 s. The value is stored unchecked.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseRate,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesCountDirDigFltrTimebaseRateRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Dir Dig Fltr Timebase Rate attribute.
            /// </summary>
            public void ResetCICountEdgesCountDirDigFltrTimebaseRate(String activeChannel)
            {
                 // This removes the Count Direction timebase rate entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigFltrTimebaseRate, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Dir Dig Sync Enable attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigSyncEnableRequest(String activeChannel = "")
            {
                // The Count Direction sync enable request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountDirDigSyncEnable, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Dir Dig Sync Enable attribute.
            /// </summary>
            public void GetCICountEdgesCountDirDigSyncEnable(String activeChannel, out Int32 data)
            {
                // The value is read back as an Int32 flag.
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(TaskAttributeId.CICountEdgesCountDirDigSyncEnable, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Dir Dig Sync Enable attribute.
            /// </summary>
            public void AddCICountEdgesCountDirDigSyncEnableRequest(IEnumerable<String> activeChannel)
            {
    			// Requests are queued in sequence order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountDirDigSyncEnableRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Dir Dig Sync Enable attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Int32> GetAllCICountEdgesCountDirDigSyncEnable()
            {
                // This returns Int32 flags keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<Int32>(TaskAttributeId.CICountEdgesCountDirDigSyncEnable);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Dir Dig Sync Enable attribute.
            /// </summary>
            public void SetCICountEdgesCountDirDigSyncEnable(String activeChannel, Int32 value)
            {
                // This flag is stored without checking it against the Count Direction filter
                // enable.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigSyncEnable,value, true, activeChannel);
                // The read-back uses the same channel key.
                AddCICountEdgesCountDirDigSyncEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Dir Dig Sync Enable attribute.
            /// </summary>
            public void ResetCICountEdgesCountDirDigSyncEnable(String activeChannel)
            {
                 // This removes the Count Direction sync enable entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountDirDigSyncEnable, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Initial Cnt attribute.
            /// </summary>
            public void AddCICountEdgesInitialCntRequest(String activeChannel = "")
            {
                // The initial count request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesInitialCnt, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Initial Cnt attribute.
            /// </summary>
            public void GetCICountEdgesInitialCnt(String activeChannel, out UInt32 data)
            {
                // The count is read back as UInt32, matching the setter.
                data = jsonTaskQueryManager.GetAttributeValue<UInt32>(TaskAttributeId.CICountEdgesInitialCnt, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Initial Cnt attribute.
            /// </summary>
            public void AddCICountEdgesInitialCntRequest(IEnumerable<String> activeChannel)
            {
    			// Each element is forwarded to the single-channel overload.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesInitialCntRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Initial Cnt attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, UInt32> GetAllCICountEdgesInitialCnt()
            {
                // The UInt32 counts are keyed by channel name.
                return jsonTaskQueryManager.GetAttributeValues<UInt32>(TaskAttributeId.CICountEdgesInitialCnt);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Initial Cnt attribute.
            /// </summary>
            public void SetCICountEdgesInitialCnt(String activeChannel, UInt32 value)
            {
                // UInt32 keeps the count non-negative by type. Values from 0 to 4294967295 are
                // accepted without further checks.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesInitialCnt,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesInitialCntRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Initial Cnt attribute.
            /// </summary>
            public void ResetCICountEdgesInitialCnt(String activeChannel)
            {
                 // This removes the initial count entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesInitialCnt, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Active Edge attribute.
            /// </summary>
            public void AddCICountEdgesActiveEdgeRequest(String activeChannel = "")
            {
                // The active edge request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesActiveEdge, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Active Edge attribute.
            /// </summary>
            public void GetCICountEdgesActiveEdge(String activeChannel, out Edge1 data)
            {
                // The value is read back as Edge1.
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>(TaskAttributeId.CICountEdgesActiveEdge, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Active Edge attribute.
            /// </summary>
            public void AddCICountEdgesActiveEdgeRequest(IEnumerable<String> activeChannel)
            {
    			// Requests are queued in sequence order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesActiveEdgeRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Active Edge attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Edge1> GetAllCICountEdgesActiveEdge()
            {
                // Only retrieved channels appear in the result.
                return jsonTaskQueryManager.GetAttributeValues<Edge1>(TaskAttributeId.CICountEdgesActiveEdge);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Active Edge attribute.
            /// </summary>
            public void SetCICountEdgesActiveEdge(String activeChannel, Edge1 value)
            {
                // The edge enum is stored unchanged.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesActiveEdge,value, true, activeChannel);
                // The read-back is queued right after the write.
                AddCICountEdgesActiveEdgeRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Active Edge attribute.
            /// </summary>
            public void ResetCICountEdgesActiveEdge(String activeChannel)
            {
                 // This removes the active edge entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesActiveEdge, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Enable attribute.
            /// </summary>
            public void AddCICountEdgesCountResetEnableRequest(String activeChannel = "")
            {
                // The count reset enable request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetEnable, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Enable attribute.
            /// </summary>
            public void GetCICountEdgesCountResetEnable(String activeChannel, out Int32 data)
            {
                // The value is read back as an Int32 flag.
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(TaskAttributeId.CICountEdgesCountResetEnable, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Enable attribute.
            /// </summary>
            public void AddCICountEdgesCountResetEnableRequest(IEnumerable<String> activeChannel)
            {
    			// Each element is forwarded in order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetEnableRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Enable attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Int32> GetAllCICountEdgesCountResetEnable()
            {
                // The Int32 flags are keyed by channel name.
                return jsonTaskQueryManager.GetAttributeValues<Int32>(TaskAttributeId.CICountEdgesCountResetEnable);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Enable attribute.
            /// </summary>
            public void SetCICountEdgesCountResetEnable(String activeChannel, Int32 value)
            {
                // Only the enable flag is stored. The reset count, terminal and input settings are
                // separate attributes set by their own methods.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetEnable,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesCountResetEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Reset Enable attribute.
            /// </summary>
            public void ResetCICountEdgesCountResetEnable(String activeChannel)
            {
                 // Removing the enable flag leaves the other count reset entries in place.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountResetEnable, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Reset Count attribute.
            /// </summary>
            public void AddCICountEdgesCountResetResetCountRequest(String activeChannel = "")
            {
                // The reset count request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetResetCnt, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Reset Count attribute.
            /// </summary>
            public void GetCICountEdgesCountResetResetCount(String activeChannel, out UInt32 data)
            {
                // The reset count is read back as UInt32.
                data = jsonTaskQueryManager.GetAttributeValue<UInt32>(TaskAttributeId.CICountEdgesCountResetResetCnt, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Reset Count attribute.
            /// </summary>
            public void AddCICountEdgesCountResetResetCountRequest(IEnumerable<String> activeChannel)
            {
    			// One request is queued per element.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetResetCountRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Reset Count attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, UInt32> GetAllCICountEdgesCountResetResetCount()
            {
                // This returns UInt32 values keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<UInt32>(TaskAttributeId.CICountEdgesCountResetResetCnt);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Reset Count attribute.
            /// </summary>
            public void SetCICountEdgesCountResetResetCount(String activeChannel, UInt32 value)
            {
                // The UInt32 type keeps the reset count non-negative by type, and the value is
                // stored unchecked.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetResetCnt,value, true, activeChannel);
                // The read-back is queued right after the write.
                AddCICountEdgesCountResetResetCountRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Reset Reset Count attribute.
            /// </summary>
            public void ResetCICountEdgesCountResetResetCount(String activeChannel)
            {
                 // This removes the reset count entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountResetResetCnt, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Term attribute.
            /// </summary>
            public void AddCICountEdgesCountResetTermRequest(String activeChannel = "")
            {
                // The reset terminal request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetTerm, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Term attribute.
            /// </summary>
            public void GetCICountEdgesCountResetTerm(String activeChannel, out String data)
            {
                // The terminal is read back as a String.
                data = jsonTaskQueryManager.GetAttributeValue<String>(TaskAttributeId.CICountEdgesCountResetTerm, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Term attribute.
            /// </summary>
            public void AddCICountEdgesCountResetTermRequest(IEnumerable<String> activeChannel)
            {
    			// Requests are queued in sequence order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetTermRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Term attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, String> GetAllCICountEdgesCountResetTerm()
            {
                // Only retrieved channels appear in the result.
                return jsonTaskQueryManager.GetAttributeValues<String>(TaskAttributeId.CICountEdgesCountResetTerm);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Term attribute.
            /// </summary>
            public void SetCICountEdgesCountResetTerm(String activeChannel, String value)
            {
                // The terminal name is stored as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetTerm,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesCountResetTermRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Reset Term attribute.
            /// </summary>
            public void ResetCICountEdgesCountResetTerm(String activeChannel)
            {
                 // This removes the reset terminal entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountResetTerm, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Term Cfg attribute.
            /// </summary>
            public void AddCICountEdgesCountResetTermCfgRequest(String activeChannel = "")
            {
                // The reset terminal configuration request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetTermCfg, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Term Cfg attribute.
            /// </summary>
            public void GetCICountEdgesCountResetTermCfg(String activeChannel, out InputTermCfg2 data)
            {
                // This uses InputTermCfg2, the same type the Count Direction terminal
                // configuration uses.
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(TaskAttributeId.CICountEdgesCountResetTermCfg, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Term Cfg attribute.
            /// </summary>
            public void AddCICountEdgesCountResetTermCfgRequest(IEnumerable<String> activeChannel)
            {
    			// Each element is forwarded in order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetTermCfgRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Term Cfg attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, InputTermCfg2> GetAllCICountEdgesCountResetTermCfg()
            {
                // This returns the retrieved configurations keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(TaskAttributeId.CICountEdgesCountResetTermCfg);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Term Cfg attribute.
            /// </summary>
            public void SetCICountEdgesCountResetTermCfg(String activeChannel, InputTermCfg2 value)
            {
                // The enum value is stored unchanged.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetTermCfg,value, true, activeChannel);
                // The read-back is queued right after the write.
                AddCICountEdgesCountResetTermCfgRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Reset Term Cfg attribute.
            /// </summary>
            public void ResetCICountEdgesCountResetTermCfg(String activeChannel)
            {
                 // This removes the reset terminal configuration entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountResetTermCfg, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Logic Lvl Behavior attribute.
            /// </summary>
            public void AddCICountEdgesCountResetLogicLvlBehaviorRequest(String activeChannel = "")
            {
                // The reset logic-level request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetLogicLvlBehavior, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Logic Lvl Behavior attribute.
            /// </summary>
            public void GetCICountEdgesCountResetLogicLvlBehavior(String activeChannel, out LogicLvlBehavior data)
            {
                // The value is read back as LogicLvlBehavior.
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(TaskAttributeId.CICountEdgesCountResetLogicLvlBehavior, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Logic Lvl Behavior attribute.
            /// </summary>
            public void AddCICountEdgesCountResetLogicLvlBehaviorRequest(IEnumerable<String> activeChannel)
            {
    			// One request is queued per element.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetLogicLvlBehaviorRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Logic Lvl Behavior attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, LogicLvlBehavior> GetAllCICountEdgesCountResetLogicLvlBehavior()
            {
                // Only retrieved channels appear in the result.
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(TaskAttributeId.CICountEdgesCountResetLogicLvlBehavior);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Logic Lvl Behavior attribute.
            /// </summary>
            public void SetCICountEdgesCountResetLogicLvlBehavior(String activeChannel, LogicLvlBehavior value)
            {
                // This is stored independently of the reset threshold and hysteresis.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetLogicLvlBehavior,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesCountResetLogicLvlBehaviorRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Reset Logic Lvl Behavior attribute.
            /// </summary>
            public void ResetCICountEdgesCountResetLogicLvlBehavior(String activeChannel)
            {
                 // This removes the reset logic-level entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountResetLogicLvlBehavior, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Thresh Voltage attribute.
            /// </summary>
            public void AddCICountEdgesCountResetThreshVoltageRequest(String activeChannel = "")
            {
                // The reset threshold request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetThreshVoltage, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Thresh Voltage attribute.
            /// </summary>
            public void GetCICountEdgesCountResetThreshVoltage(String activeChannel, out Double data)
            {
                // The threshold is read back as a Double.
                data = jsonTaskQueryManager.GetAttributeValue<Double>(TaskAttributeId.CICountEdgesCountResetThreshVoltage, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Thresh Voltage attribute.
            /// </summary>
            public void AddCICountEdgesCountResetThreshVoltageRequest(IEnumerable<String> activeChannel)
            {
    			// Each element is forwarded in order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetThreshVoltageRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Thresh Voltage attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Double> GetAllCICountEdgesCountResetThreshVoltage()
            {
                // This returns Double values keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<Double>(TaskAttributeId.CICountEdgesCountResetThreshVoltage);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Thresh Voltage attribute.
            /// </summary>
            public void SetCICountEdgesCountResetThreshVoltage(String activeChannel, Double value)
            {
                // The voltage is stored without a range check.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetThreshVoltage,value, true, activeChannel);
                // The read-back is queued right after the write.
                AddCICountEdgesCountResetThreshVoltageRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Reset Thresh Voltage attribute.
            /// </summary>
            public void ResetCICountEdgesCountResetThreshVoltage(String activeChannel)
            {
                 // This removes the reset threshold entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountResetThreshVoltage, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Hyst attribute.
            /// </summary>
            public void AddCICountEdgesCountResetHystRequest(String activeChannel = "")
            {
                // The reset hysteresis request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetHyst, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Hyst attribute.
            /// </summary>
            public void GetCICountEdgesCountResetHyst(String activeChannel, out Double data)
            {
                // Hysteresis is read back as a Double.
                data = jsonTaskQueryManager.GetAttributeValue<Double>(TaskAttributeId.CICountEdgesCountResetHyst, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Hyst attribute.
            /// </summary>
            public void AddCICountEdgesCountResetHystRequest(IEnumerable<String> activeChannel)
            {
    			// One request is queued per element.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetHystRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Hyst attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Double> GetAllCICountEdgesCountResetHyst()
            {
                // Only retrieved channels appear in the result.
                return jsonTaskQueryManager.GetAttributeValues<Double>(TaskAttributeId.CICountEdgesCountResetHyst);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Hyst attribute.
            /// </summary>
            public void SetCICountEdgesCountResetHyst(String activeChannel, Double value)
            {
                // The hysteresis value is stored unchecked.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetHyst,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesCountResetHystRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Reset Hyst attribute.
            /// </summary>
            public void ResetCICountEdgesCountResetHyst(String activeChannel)
            {
                 // This removes the reset hysteresis entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountResetHyst, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Dig Fltr Enable attribute.
            /// </summary>
            public void AddCICountEdgesCountResetDigFltrEnableRequest(String activeChannel = "")
            {
                // The reset filter enable request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetDigFltrEnable, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Dig Fltr Enable attribute.
            /// </summary>
            public void GetCICountEdgesCountResetDigFltrEnable(String activeChannel, out Int32 data)
            {
                // The value is read back as an Int32 flag.
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(TaskAttributeId.CICountEdgesCountResetDigFltrEnable, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Dig Fltr Enable attribute.
            /// </summary>
            public void AddCICountEdgesCountResetDigFltrEnableRequest(IEnumerable<String> activeChannel)
            {
    			// Requests are queued in sequence order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetDigFltrEnableRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Dig Fltr Enable attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Int32> GetAllCICountEdgesCountResetDigFltrEnable()
            {
                // This returns Int32 flags keyed by channel.
                return jsonTaskQueryManager.GetAttributeValues<Int32>(TaskAttributeId.CICountEdgesCountResetDigFltrEnable);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Dig Fltr Enable attribute.
            /// </summary>
            public void SetCICountEdgesCountResetDigFltrEnable(String activeChannel, Int32 value)
            {
                // The flag is stored without touching the reset pulse width entry.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetDigFltrEnable,value, true, activeChannel);
                // The read-back is queued right after the write.
                AddCICountEdgesCountResetDigFltrEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes the value for a channel on the CI Count Edges Count Reset Dig Fltr Enable attribute.
            /// </summary>
            public void ResetCICountEdgesCountResetDigFltrEnable(String activeChannel)
            {
                 // This removes the reset filter enable entry only.
                 jsonTaskConfigurationBuilder.RemoveChannelAttribute(TaskAttributeId.CICountEdgesCountResetDigFltrEnable, activeChannel);
            }
            /// <summary>
            /// Queue retrieval of the value for a channel on the CI Count Edges Count Reset Dig Fltr Min Pulse Width attribute.
            /// </summary>
            public void AddCICountEdgesCountResetDigFltrMinPulseWidthRequest(String activeChannel = "")
            {
                // The reset pulse width request is queued per channel.
                jsonTaskQueryManager.AddQueryAttribute(TaskAttributeId.CICountEdgesCountResetDigFltrMinPulseWidth, activeChannel);
            }

            /// <summary>
            /// Retrieves the value for a channel on the CI Count Edges Count Reset Dig Fltr Min Pulse Width attribute.
            /// </summary>
            public void GetCICountEdgesCountResetDigFltrMinPulseWidth(String activeChannel, out Double data)
            {
                // The width is read back as a Double.
                data = jsonTaskQueryManager.GetAttributeValue<Double>(TaskAttributeId.CICountEdgesCountResetDigFltrMinPulseWidth, activeChannel);
            }

            /// <summary>
            /// Queue retrieval of the value for IEnumerable of Strings on the CI Count Edges Count Reset Dig Fltr Min Pulse Width attribute.
            /// </summary>
            public void AddCICountEdgesCountResetDigFltrMinPulseWidthRequest(IEnumerable<String> activeChannel)
            {
    			// Each element is forwarded in order.
    			foreach (string channel in activeChannel)
    			{
    				AddCICountEdgesCountResetDigFltrMinPulseWidthRequest(channel);
    			}
            }

            /// <summary>
            /// Gets the value for all channels on the CI Count Edges Count Reset Dig Fltr Min Pulse Width attribute. If you have not set the value for the Channel, the value will not be retrieved.
            /// </summary>
            public Dictionary<string, Double> GetAllCICountEdgesCountResetDigFltrMinPulseWidth()
            {
                // Only retrieved channels appear in the result.
                return jsonTaskQueryManager.GetAttributeValues<Double>(TaskAttributeId.CICountEdgesCountResetDigFltrMinPulseWidth);
            }
            /// <summary>
            /// Sets the value for a channel on the CI Count Edges Count Reset Dig Fltr Min Pulse Width attribute.
            /// </summary>
            public void SetCICountEdgesCountResetDigFltrMinPulseWidth(String activeChannel, Double value)
            {
                // The width is stored regardless of the reset filter enable flag.
                jsonTaskConfigurationBuilder.AddChannelAttribute(TaskAttributeId.CICountEdgesCountResetDigFltrMinPulseWidth,value, true, activeChannel);
                // The read-back is queued for the same channel.
                AddCICountEdgesCountResetDigFltrMinPulseWidthRequest(activeChannel);
            }
    	}
    }
}
