/*
 * Exposes a set of counter-input encoder channel attributes, each keyed by a fixed integer
 * attribute number, through two shared collaborators: jsonTaskQueryManager queues reads and
 * returns typed values, and jsonTaskConfigurationBuilder adds or removes attribute entries in the
 * task configuration. Each attribute has the same group of methods: queue a read for one channel
 * or a sequence of channels, fetch one channel's value through an out parameter, fetch every value
 * for that number as a dictionary, set a value and queue its read-back, and remove the configured
 * entry. Within a group, each method uses the same attribute number, which is what ties a queued
 * request to the later Get and GetAll calls. Set touches both collaborators, while Reset touches
 * only the configuration builder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.DAQmx.Api.Internal;
using Newtonsoft.Json.Linq;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    using TaskConfiguration = JObject;

#pragma warning disable S101 // Types should be named in camel case
#pragma warning disable S109 // Magic numbers should not be used
#pragma warning disable S1075 // URIs should not be hardcoded
    /// <summary>
    /// Attributes that can be viewed, written and edited as raw JSON.
    /// </summary>
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            /// <summary>
            /// Queues a read of attribute 6310 for one channel by passing the number and channel
            /// straight to the query manager. The parameter defaults to an empty string, so callers
            /// may leave the channel out. This overload is also the single path used by the
            /// sequence overload and by SetCIAngEncoderUnits, so any change here applies to all
            /// three.
            /// </summary>
            public void AddCIAngEncoderUnitsRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6310, activeChannel);
            }

            /// <summary>
            /// Fetches the value for attribute 6310 and the given channel, converted by the query
            /// manager to AngleUnits2. The result comes through an out parameter instead of a
            /// return value. The channel string has to match the one used when the read was queued,
            /// because the number and channel are the only lookup key passed.
            /// </summary>
            public void GetCIAngEncoderUnits(String activeChannel, out AngleUnits2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<AngleUnits2>(6310, activeChannel);  
            }

            /// <summary>
            /// Queues one read per element by calling the single-channel overload in order. An
            /// empty sequence queues nothing. Duplicate channel names are not filtered, so each
            /// copy is passed on separately. A null sequence makes the foreach throw a
            /// NullReferenceException before any request is added.
            /// </summary>
            public void AddCIAngEncoderUnitsRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIAngEncoderUnitsRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns every value the query manager holds for attribute 6310 as a dictionary of
            /// String keys to AngleUnits2. No channel is passed here, so the result covers all
            /// channels for this number, not only the ones a single call queued.
            /// </summary>
            public Dictionary<String, AngleUnits2> GetAllCIAngEncoderUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<AngleUnits2>(6310);
            }
                                   
            /// <summary>
            /// Writes the value in two steps. It first adds the attribute to the configuration for
            /// the channel, then queues a read of the same number and channel. Because of the
            /// second step, a following GetCIAngEncoderUnits or GetAllCIAngEncoderUnits can find an
            /// entry for that channel without a separate Add call.
            /// </summary>
            public void SetCIAngEncoderUnits(String activeChannel, AngleUnits2 value)
            {
                // The value is passed as AngleUnits2 and marked with isValueMutable true. Every
                // setter in this file passes that same flag.
                jsonTaskConfigurationBuilder.AddChannelAttribute(6310, value, isValueMutable: true, channel: activeChannel);
                
                AddCIAngEncoderUnitsRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the configured entry for attribute 6310 on this channel. Unlike Set, it does
            /// not call the query manager, so a read already queued for this number and channel is
            /// left as it was.
            /// </summary>
            public void ResetCIAngEncoderUnits(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6310, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 2165 for one channel. The sequence overload and
            /// SetCIAngEncoderPulsesPerRev both route through this method.
            /// </summary>
            public void AddCIAngEncoderPulsesPerRevRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(2165, activeChannel);
            }

            /// <summary>
            /// Fetches attribute 2165 for the channel as UInt32 through the out parameter, using
            /// the same number as the request above.
            /// </summary>
            public void GetCIAngEncoderPulsesPerRev(String activeChannel, out UInt32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<UInt32>(2165, activeChannel);  
            }

            /// <summary>
            /// Loops over the channels in order and queues each through the single-channel
            /// overload. Empty input adds nothing, and null input throws in the foreach.
            /// </summary>
            public void AddCIAngEncoderPulsesPerRevRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIAngEncoderPulsesPerRevRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all values held for attribute 2165, typed as UInt32 and keyed by String.
            /// </summary>
            public Dictionary<String, UInt32> GetAllCIAngEncoderPulsesPerRev()
            {
                return jsonTaskQueryManager.GetAttributeValues<UInt32>(2165);
            }
                                   
            /// <summary>
            /// Adds attribute 2165 with a UInt32 value to the channel's configuration, then queues
            /// its read-back so the value can be fetched with the matching Get methods.
            /// </summary>
            public void SetCIAngEncoderPulsesPerRev(String activeChannel, UInt32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2165, value, isValueMutable: true, channel: activeChannel);
                
                AddCIAngEncoderPulsesPerRevRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes only the configuration entry for 2165 on this channel and leaves any queued
            /// read in place.
            /// </summary>
            public void ResetCIAngEncoderPulsesPerRev(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2165, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 2177 for one channel. The value type for this attribute
            /// throughout the group is Double.
            /// </summary>
            public void AddCIAngEncoderInitialAngleRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(2177, activeChannel);
            }

            /// <summary>
            /// Reads attribute 2177 for the channel as Double. The channel must be the same string
            /// that was used when the read was queued.
            /// </summary>
            public void GetCIAngEncoderInitialAngle(String activeChannel, out Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Double>(2177, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 2177 for each channel in the sequence, one call per element with no
            /// de-duplication.
            /// </summary>
            public void AddCIAngEncoderInitialAngleRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIAngEncoderInitialAngleRequest(channel);
                }
            }
            
            /// <summary>
            /// Collects every Double value held for attribute 2177 into a dictionary keyed by
            /// String.
            /// </summary>
            public Dictionary<String, Double> GetAllCIAngEncoderInitialAngle()
            {
                return jsonTaskQueryManager.GetAttributeValues<Double>(2177);
            }
                                   
            /// <summary>
            /// Adds the Double value for attribute 2177, then queues the read. The order is
            /// configuration first, request second, as in every setter here.
            /// </summary>
            public void SetCIAngEncoderInitialAngle(String activeChannel, Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2177, value, isValueMutable: true, channel: activeChannel);
                
                AddCIAngEncoderInitialAngleRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 2177 entry for this channel from the configuration builder. It does not
            /// touch the query manager.
            /// </summary>
            public void ResetCIAngEncoderInitialAngle(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2177, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 6313. This attribute is typed as LengthUnits3, unlike the
            /// AngleUnits2 used by attribute 6310 above.
            /// </summary>
            public void AddCILinEncoderUnitsRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6313, activeChannel);
            }

            /// <summary>
            /// Fetches attribute 6313 for the channel, converted to LengthUnits3 by the generic
            /// query call.
            /// </summary>
            public void GetCILinEncoderUnits(String activeChannel, out LengthUnits3 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<LengthUnits3>(6313, activeChannel);  
            }

            /// <summary>
            /// Forwards each channel to the single-channel request for 6313, in sequence order.
            /// </summary>
            public void AddCILinEncoderUnitsRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCILinEncoderUnitsRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all LengthUnits3 values held for attribute 6313.
            /// </summary>
            public Dictionary<String, LengthUnits3> GetAllCILinEncoderUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<LengthUnits3>(6313);
            }
                                   
            /// <summary>
            /// Stores the LengthUnits3 value under attribute 6313 for the channel, then queues its
            /// read-back through the single-channel request.
            /// </summary>
            public void SetCILinEncoderUnits(String activeChannel, LengthUnits3 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6313, value, isValueMutable: true, channel: activeChannel);
                
                AddCILinEncoderUnitsRequest(activeChannel);
            }

            
            /// <summary>
            /// Drops the 6313 configuration entry for the channel and issues no query.
            /// </summary>
            public void ResetCILinEncoderUnits(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6313, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 2321, a Double-valued attribute, for one channel.
            /// </summary>
            public void AddCILinEncoderDistPerPulseRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(2321, activeChannel);
            }

            /// <summary>
            /// Reads attribute 2321 as Double for the given channel through the out parameter.
            /// </summary>
            public void GetCILinEncoderDistPerPulse(String activeChannel, out Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Double>(2321, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 2321 for every channel yielded by the sequence. Because the
            /// sequence is enumerated once here, a lazily built sequence runs its query at this
            /// point.
            /// </summary>
            public void AddCILinEncoderDistPerPulseRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCILinEncoderDistPerPulseRequest(channel);
                }
            }
            
            /// <summary>
            /// Dictionary of all Double values the query manager returns for attribute 2321.
            /// </summary>
            public Dictionary<String, Double> GetAllCILinEncoderDistPerPulse()
            {
                return jsonTaskQueryManager.GetAttributeValues<Double>(2321);
            }
                                   
            /// <summary>
            /// Adds the Double value for 2321 to the channel configuration, then queues the same
            /// attribute for reading.
            /// </summary>
            public void SetCILinEncoderDistPerPulse(String activeChannel, Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2321, value, isValueMutable: true, channel: activeChannel);
                
                AddCILinEncoderDistPerPulseRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes attribute 2321 from the channel's configuration without changing queued
            /// reads.
            /// </summary>
            public void ResetCILinEncoderDistPerPulse(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2321, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 2325 for one channel. It shares the Double type with 2321
            /// but uses a separate number, so its values are kept apart from 2321's.
            /// </summary>
            public void AddCILinEncoderInitialPosRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(2325, activeChannel);
            }

            /// <summary>
            /// Reads attribute 2325 as Double for the channel.
            /// </summary>
            public void GetCILinEncoderInitialPos(String activeChannel, out Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Double>(2325, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 2325 once per element of the sequence.
            /// </summary>
            public void AddCILinEncoderInitialPosRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCILinEncoderInitialPosRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns every Double value held for attribute 2325, keyed by String.
            /// </summary>
            public Dictionary<String, Double> GetAllCILinEncoderInitialPos()
            {
                return jsonTaskQueryManager.GetAttributeValues<Double>(2325);
            }
                                   
            /// <summary>
            /// Writes the value for 2325 and then queues its read-back. Removing the second call
            /// would leave Get with no queued request for this channel unless the caller adds one.
            /// </summary>
            public void SetCILinEncoderInitialPos(String activeChannel, Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2325, value, isValueMutable: true, channel: activeChannel);
                
                AddCILinEncoderInitialPosRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the configured value of 2325 for the channel.
            /// </summary>
            public void ResetCILinEncoderInitialPos(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2325, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 8678 for one channel. Its values are typed as
            /// EncoderType2.
            /// </summary>
            public void AddCIEncoderDecodingTypeRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8678, activeChannel);
            }

            /// <summary>
            /// Fetches attribute 8678 for the channel, converted to EncoderType2.
            /// </summary>
            public void GetCIEncoderDecodingType(String activeChannel, out EncoderType2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<EncoderType2>(8678, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8678 for each channel in turn.
            /// </summary>
            public void AddCIEncoderDecodingTypeRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderDecodingTypeRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all EncoderType2 values held for attribute 8678.
            /// </summary>
            public Dictionary<String, EncoderType2> GetAllCIEncoderDecodingType()
            {
                return jsonTaskQueryManager.GetAttributeValues<EncoderType2>(8678);
            }
                                   
            /// <summary>
            /// Adds the EncoderType2 value for 8678 to the configuration, then queues the matching
            /// read.
            /// </summary>
            public void SetCIEncoderDecodingType(String activeChannel, EncoderType2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8678, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderDecodingTypeRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8678 entry for the channel from the configuration builder.
            /// </summary>
            public void ResetCIEncoderDecodingType(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8678, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 8605. Its value is a String, so in the GetAll dictionary
            /// both keys and values are strings.
            /// </summary>
            public void AddCIEncoderAInputTermRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8605, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8605 for the channel as a String.
            /// </summary>
            public void GetCIEncoderAInputTerm(String activeChannel, out String data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<String>(8605, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8605 for each channel of the sequence.
            /// </summary>
            public void AddCIEncoderAInputTermRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderAInputTermRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns a String-to-String dictionary of every value held for attribute 8605.
            /// </summary>
            public Dictionary<String, String> GetAllCIEncoderAInputTerm()
            {
                return jsonTaskQueryManager.GetAttributeValues<String>(8605);
            }
                                   
            /// <summary>
            /// Adds the String value for 8605 and queues its read-back. The value is passed on as
            /// given, with no check for null or empty text in this method.
            /// </summary>
            public void SetCIEncoderAInputTerm(String activeChannel, String value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8605, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderAInputTermRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the configured String value of 8605 for the channel.
            /// </summary>
            public void ResetCIEncoderAInputTerm(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8605, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 12451, typed as InputTermCfg2. The B-input group below
            /// uses the same type under a different number, 12453.
            /// </summary>
            public void AddCIEncoderAInputTermCfgRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12451, activeChannel);
            }

            /// <summary>
            /// Reads attribute 12451 for the channel as InputTermCfg2.
            /// </summary>
            public void GetCIEncoderAInputTermCfg(String activeChannel, out InputTermCfg2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12451, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 12451 per channel, preserving sequence order.
            /// </summary>
            public void AddCIEncoderAInputTermCfgRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderAInputTermCfgRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all InputTermCfg2 values held for attribute 12451.
            /// </summary>
            public Dictionary<String, InputTermCfg2> GetAllCIEncoderAInputTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12451);
            }
                                   
            /// <summary>
            /// Writes the InputTermCfg2 value for 12451, then queues the read of the same number
            /// and channel.
            /// </summary>
            public void SetCIEncoderAInputTermCfg(String activeChannel, InputTermCfg2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12451, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderAInputTermCfgRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 12451 configuration entry for the channel.
            /// </summary>
            public void ResetCIEncoderAInputTermCfg(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12451, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 12452, typed as LogicLvlBehavior.
            /// </summary>
            public void AddCIEncoderAInputLogicLvlBehaviorRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12452, activeChannel);
            }

            /// <summary>
            /// Reads attribute 12452 for the channel as LogicLvlBehavior.
            /// </summary>
            public void GetCIEncoderAInputLogicLvlBehavior(String activeChannel, out LogicLvlBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12452, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 12452 for each channel.
            /// </summary>
            public void AddCIEncoderAInputLogicLvlBehaviorRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderAInputLogicLvlBehaviorRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns every LogicLvlBehavior value held for attribute 12452.
            /// </summary>
            public Dictionary<String, LogicLvlBehavior> GetAllCIEncoderAInputLogicLvlBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12452);
            }
                                   
            /// <summary>
            /// Adds the LogicLvlBehavior value for 12452 and queues its read-back.
            /// </summary>
            public void SetCIEncoderAInputLogicLvlBehavior(String activeChannel, LogicLvlBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12452, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderAInputLogicLvlBehaviorRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the configured 12452 value for the channel.
            /// </summary>
            public void ResetCIEncoderAInputLogicLvlBehavior(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12452, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 8699, whose value is handled as Int32 throughout this
            /// group.
            /// </summary>
            public void AddCIEncoderAInputDigFltrEnableRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8699, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8699 as Int32 for the channel.
            /// </summary>
            public void GetCIEncoderAInputDigFltrEnable(String activeChannel, out Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(8699, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8699 for each channel in the sequence.
            /// </summary>
            public void AddCIEncoderAInputDigFltrEnableRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderAInputDigFltrEnableRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all Int32 values held for attribute 8699.
            /// </summary>
            public Dictionary<String, Int32> GetAllCIEncoderAInputDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<Int32>(8699);
            }
                                   
            /// <summary>
            /// Stores the Int32 value for 8699 exactly as passed, with no range check here, then
            /// queues the read.
            /// </summary>
            public void SetCIEncoderAInputDigFltrEnable(String activeChannel, Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8699, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderAInputDigFltrEnableRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8699 configuration entry for this channel.
            /// </summary>
            public void ResetCIEncoderAInputDigFltrEnable(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8699, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 8700, typed as Double.
            /// </summary>
            public void AddCIEncoderAInputDigFltrMinPulseWidthRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8700, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8700 for the channel as Double.
            /// </summary>
            public void GetCIEncoderAInputDigFltrMinPulseWidth(String activeChannel, out Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Double>(8700, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8700 once for each element.
            /// </summary>
            public void AddCIEncoderAInputDigFltrMinPulseWidthRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderAInputDigFltrMinPulseWidthRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns every Double value held for attribute 8700.
            /// </summary>
            public Dictionary<String, Double> GetAllCIEncoderAInputDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<Double>(8700);
            }
                                   
            /// <summary>
            /// Adds the Double value for 8700 without validating it, then queues its read-back.
            /// </summary>
            public void SetCIEncoderAInputDigFltrMinPulseWidth(String activeChannel, Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8700, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderAInputDigFltrMinPulseWidthRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8700 entry from the channel's configuration.
            /// </summary>
            public void ResetCIEncoderAInputDigFltrMinPulseWidth(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8700, activeChannel);
            }
            /// <summary>
            /// Queues a read of String-valued attribute 8701 for one channel.
            /// </summary>
            public void AddCIEncoderAInputDigFltrTimebaseSrcRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8701, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8701 as a String for the channel.
            /// </summary>
            public void GetCIEncoderAInputDigFltrTimebaseSrc(String activeChannel, out String data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<String>(8701, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8701 for every channel in the sequence.
            /// </summary>
            public void AddCIEncoderAInputDigFltrTimebaseSrcRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderAInputDigFltrTimebaseSrcRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all String values held for attribute 8701.
            /// </summary>
            public Dictionary<String, String> GetAllCIEncoderAInputDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<String>(8701);
            }
                                   
            /// <summary>
            /// Adds the String value for 8701 and queues the matching read.
            /// </summary>
            public void SetCIEncoderAInputDigFltrTimebaseSrc(String activeChannel, String value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8701, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderAInputDigFltrTimebaseSrcRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the configured value of 8701 for the channel.
            /// </summary>
            public void ResetCIEncoderAInputDigFltrTimebaseSrc(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8701, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 8702, a Double.
            /// </summary>
            public void AddCIEncoderAInputDigFltrTimebaseRateRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8702, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8702 as Double for the channel.
            /// </summary>
            public void GetCIEncoderAInputDigFltrTimebaseRate(String activeChannel, out Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Double>(8702, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8702 per channel.
            /// </summary>
            public void AddCIEncoderAInputDigFltrTimebaseRateRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderAInputDigFltrTimebaseRateRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all Double values held for attribute 8702.
            /// </summary>
            public Dictionary<String, Double> GetAllCIEncoderAInputDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<Double>(8702);
            }
                                   
            /// <summary>
            /// Writes the Double value for 8702, then queues its read-back.
            /// </summary>
            public void SetCIEncoderAInputDigFltrTimebaseRate(String activeChannel, Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8702, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderAInputDigFltrTimebaseRateRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8702 configuration entry for the channel.
            /// </summary>
            public void ResetCIEncoderAInputDigFltrTimebaseRate(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8702, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 8703, handled as Int32.
            /// </summary>
            public void AddCIEncoderAInputDigSyncEnableRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8703, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8703 as Int32 for the channel.
            /// </summary>
            public void GetCIEncoderAInputDigSyncEnable(String activeChannel, out Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(8703, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8703 for each channel in order.
            /// </summary>
            public void AddCIEncoderAInputDigSyncEnableRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderAInputDigSyncEnableRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns every Int32 value held for attribute 8703.
            /// </summary>
            public Dictionary<String, Int32> GetAllCIEncoderAInputDigSyncEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<Int32>(8703);
            }
                                   
            /// <summary>
            /// Adds the Int32 value for 8703 and queues its read.
            /// </summary>
            public void SetCIEncoderAInputDigSyncEnable(String activeChannel, Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8703, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderAInputDigSyncEnableRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8703 entry; the query manager is not called.
            /// </summary>
            public void ResetCIEncoderAInputDigSyncEnable(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8703, activeChannel);
            }
            /// <summary>
            /// Starts the B-input group, which repeats the A-input layout under its own numbers.
            /// This method queues a read of String attribute 8606.
            /// </summary>
            public void AddCIEncoderBInputTermRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8606, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8606 as a String for the channel.
            /// </summary>
            public void GetCIEncoderBInputTerm(String activeChannel, out String data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<String>(8606, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8606 for each channel.
            /// </summary>
            public void AddCIEncoderBInputTermRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderBInputTermRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns the String-to-String dictionary of all values held for attribute 8606.
            /// </summary>
            public Dictionary<String, String> GetAllCIEncoderBInputTerm()
            {
                return jsonTaskQueryManager.GetAttributeValues<String>(8606);
            }
                                   
            /// <summary>
            /// Adds the String value for 8606, then queues the read-back.
            /// </summary>
            public void SetCIEncoderBInputTerm(String activeChannel, String value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8606, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderBInputTermRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the configured value of 8606 for the channel.
            /// </summary>
            public void ResetCIEncoderBInputTerm(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8606, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 12453, typed as InputTermCfg2 like 12451 but stored and
            /// read separately.
            /// </summary>
            public void AddCIEncoderBInputTermCfgRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12453, activeChannel);
            }

            /// <summary>
            /// Reads attribute 12453 as InputTermCfg2.
            /// </summary>
            public void GetCIEncoderBInputTermCfg(String activeChannel, out InputTermCfg2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12453, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 12453 per channel.
            /// </summary>
            public void AddCIEncoderBInputTermCfgRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderBInputTermCfgRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all InputTermCfg2 values held for attribute 12453.
            /// </summary>
            public Dictionary<String, InputTermCfg2> GetAllCIEncoderBInputTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12453);
            }
                                   
            /// <summary>
            /// Writes the InputTermCfg2 value for 12453 and queues the matching read.
            /// </summary>
            public void SetCIEncoderBInputTermCfg(String activeChannel, InputTermCfg2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12453, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderBInputTermCfgRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 12453 entry for the channel.
            /// </summary>
            public void ResetCIEncoderBInputTermCfg(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12453, activeChannel);
            }
            /// <summary>
            /// Queues a read of attribute 12454, typed as LogicLvlBehavior.
            /// </summary>
            public void AddCIEncoderBInputLogicLvlBehaviorRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12454, activeChannel);
            }

            /// <summary>
            /// Reads attribute 12454 as LogicLvlBehavior.
            /// </summary>
            public void GetCIEncoderBInputLogicLvlBehavior(String activeChannel, out LogicLvlBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12454, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 12454 for each channel in the sequence.
            /// </summary>
            public void AddCIEncoderBInputLogicLvlBehaviorRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderBInputLogicLvlBehaviorRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns every LogicLvlBehavior value held for attribute 12454.
            /// </summary>
            public Dictionary<String, LogicLvlBehavior> GetAllCIEncoderBInputLogicLvlBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12454);
            }
                                   
            /// <summary>
            /// Adds the value for 12454, then queues its read-back.
            /// </summary>
            public void SetCIEncoderBInputLogicLvlBehavior(String activeChannel, LogicLvlBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12454, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderBInputLogicLvlBehaviorRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the configured 12454 value for the channel.
            /// </summary>
            public void ResetCIEncoderBInputLogicLvlBehavior(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12454, activeChannel);
            }
            /// <summary>
            /// Queues a read of Int32 attribute 8704.
            /// </summary>
            public void AddCIEncoderBInputDigFltrEnableRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8704, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8704 as Int32 for the channel.
            /// </summary>
            public void GetCIEncoderBInputDigFltrEnable(String activeChannel, out Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(8704, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8704 once per element.
            /// </summary>
            public void AddCIEncoderBInputDigFltrEnableRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderBInputDigFltrEnableRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all Int32 values held for attribute 8704.
            /// </summary>
            public Dictionary<String, Int32> GetAllCIEncoderBInputDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<Int32>(8704);
            }
                                   
            /// <summary>
            /// Stores the Int32 value for 8704 and queues the read.
            /// </summary>
            public void SetCIEncoderBInputDigFltrEnable(String activeChannel, Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8704, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderBInputDigFltrEnableRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8704 configuration entry for the channel.
            /// </summary>
            public void ResetCIEncoderBInputDigFltrEnable(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8704, activeChannel);
            }
            /// <summary>
            /// Queues a read of Double attribute 8705.
            /// </summary>
            public void AddCIEncoderBInputDigFltrMinPulseWidthRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8705, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8705 as Double.
            /// </summary>
            public void GetCIEncoderBInputDigFltrMinPulseWidth(String activeChannel, out Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Double>(8705, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8705 for each channel.
            /// </summary>
            public void AddCIEncoderBInputDigFltrMinPulseWidthRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderBInputDigFltrMinPulseWidthRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all Double values held for attribute 8705.
            /// </summary>
            public Dictionary<String, Double> GetAllCIEncoderBInputDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<Double>(8705);
            }
                                   
            /// <summary>
            /// Adds the Double value for 8705, then queues its read-back.
            /// </summary>
            public void SetCIEncoderBInputDigFltrMinPulseWidth(String activeChannel, Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8705, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderBInputDigFltrMinPulseWidthRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8705 entry for the channel.
            /// </summary>
            public void ResetCIEncoderBInputDigFltrMinPulseWidth(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8705, activeChannel);
            }
            /// <summary>
            /// Queues a read of String attribute 8706.
            /// </summary>
            public void AddCIEncoderBInputDigFltrTimebaseSrcRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8706, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8706 as a String.
            /// </summary>
            public void GetCIEncoderBInputDigFltrTimebaseSrc(String activeChannel, out String data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<String>(8706, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8706 for every channel in the sequence.
            /// </summary>
            public void AddCIEncoderBInputDigFltrTimebaseSrcRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderBInputDigFltrTimebaseSrcRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all String values held for attribute 8706.
            /// </summary>
            public Dictionary<String, String> GetAllCIEncoderBInputDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<String>(8706);
            }
                                   
            /// <summary>
            /// Adds the String value for 8706 and queues the read.
            /// </summary>
            public void SetCIEncoderBInputDigFltrTimebaseSrc(String activeChannel, String value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8706, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderBInputDigFltrTimebaseSrcRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the configured value of 8706.
            /// </summary>
            public void ResetCIEncoderBInputDigFltrTimebaseSrc(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8706, activeChannel);
            }
            /// <summary>
            /// Queues a read of Double attribute 8707.
            /// </summary>
            public void AddCIEncoderBInputDigFltrTimebaseRateRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8707, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8707 as Double for the channel.
            /// </summary>
            public void GetCIEncoderBInputDigFltrTimebaseRate(String activeChannel, out Double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Double>(8707, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8707 per channel.
            /// </summary>
            public void AddCIEncoderBInputDigFltrTimebaseRateRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderBInputDigFltrTimebaseRateRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns every Double value held for attribute 8707.
            /// </summary>
            public Dictionary<String, Double> GetAllCIEncoderBInputDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<Double>(8707);
            }
                                   
            /// <summary>
            /// Writes the Double value for 8707, then queues its read-back.
            /// </summary>
            public void SetCIEncoderBInputDigFltrTimebaseRate(String activeChannel, Double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8707, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderBInputDigFltrTimebaseRateRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8707 entry for the channel.
            /// </summary>
            public void ResetCIEncoderBInputDigFltrTimebaseRate(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8707, activeChannel);
            }
            /// <summary>
            /// Queues a read of Int32 attribute 8708.
            /// </summary>
            public void AddCIEncoderBInputDigSyncEnableRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8708, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8708 as Int32.
            /// </summary>
            public void GetCIEncoderBInputDigSyncEnable(String activeChannel, out Int32 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Int32>(8708, activeChannel);  
            }

            /// <summary>
            /// Queues attribute 8708 for each channel.
            /// </summary>
            public void AddCIEncoderBInputDigSyncEnableRequest(IEnumerable<String> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCIEncoderBInputDigSyncEnableRequest(channel);
                }
            }
            
            /// <summary>
            /// Returns all Int32 values held for attribute 8708.
            /// </summary>
            public Dictionary<String, Int32> GetAllCIEncoderBInputDigSyncEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<Int32>(8708);
            }
                                   
            /// <summary>
            /// Adds the Int32 value for 8708 and queues its read.
            /// </summary>
            public void SetCIEncoderBInputDigSyncEnable(String activeChannel, Int32 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8708, value, isValueMutable: true, channel: activeChannel);
                
                AddCIEncoderBInputDigSyncEnableRequest(activeChannel);
            }

            
            /// <summary>
            /// Removes the 8708 configuration entry for the channel.
            /// </summary>
            public void ResetCIEncoderBInputDigSyncEnable(String activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8708, activeChannel);
            }
            /// <summary>
            /// Queues a read of String attribute 8607 for one channel. The default empty channel
            /// argument works the same way as in every other single-channel request.
            /// </summary>
            public void AddCIEncoderZInputTermRequest(String activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8607, activeChannel);
            }

            /// <summary>
            /// Reads attribute 8607 as a String for the channel, using the same number as the
            /// request above. This attribute offers only this single-channel request and read, with
            /// no sequence overload, GetAll, Set or Reset.
            /// </summary>
            public void GetCIEncoderZInputTerm(String activeChannel, out String data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<String>(8607, activeChannel);  
            }
        }
        
    }
}
