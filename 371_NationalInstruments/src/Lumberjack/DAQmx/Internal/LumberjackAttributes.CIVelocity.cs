/*
 * Exposes counter-input velocity and GPS sync channel attributes as thin wrappers over two shared
 * members, jsonTaskQueryManager for reads and jsonTaskConfigurationBuilder for writes, with each
 * attribute named by one numeric id literal. For an attribute, Add...Request queues a query for
 * one channel or for each name in a sequence. Get reads one channel's value through an out
 * parameter, and GetAll returns a dictionary of every value the query manager holds for that id.
 * Set writes the value into the builder and then queues a query for the same id and channel, while
 * Reset removes that channel's entry from the builder.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Internal;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
        internal partial class LumberjackAttributes
        {
        public partial class ChannelAttributes
        {
            /// <summary>
            /// Calls the single-channel overload of AddCIGPSSyncMethodRequest once per name, in
            /// enumeration order, so a sequence of three names makes three calls for id 4242. An
            /// empty sequence makes no call, and a null sequence throws NullReferenceException from
            /// the foreach. A lone string never binds here, because string implements
            /// IEnumerable&lt;char&gt; and not IEnumerable&lt;string&gt;.
            /// </summary>
            public void AddCIGPSSyncMethodRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIGPSSyncMethodRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns the query manager's values for id 4242 as a dictionary keyed by string and
            /// typed as GpsSignalType1. No channel is passed, so the query manager, not this
            /// method, decides which keys appear.
            /// </summary>
            public Dictionary<string, GpsSignalType1> GetAllCIGPSSyncMethod()
            {
                return jsonTaskQueryManager.GetAttributeValues<GpsSignalType1>(4242);
            }
            
            /// <summary>
            /// Works in two steps that must stay in this order. First the value goes to the builder
            /// as a channel attribute with id 4242 and the flag true. Then id 4242 is queued as a
            /// query for the same channel. Without the second step, the written value would have no
            /// matching query entry from this call.
            /// </summary>
            public void SetCIGPSSyncMethod(string activeChannel, GpsSignalType1 value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4242, value, true, activeChannel);
                // Passes the same channel string that was used for the write, so the stored
                // attribute and the queued query name one channel.
                this.AddCIGPSSyncMethodRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes only the builder entry for id 4242 on this channel. Any query request queued
            /// earlier, including the one Set added, stays queued.
            /// </summary>
            public void ResetCIGPSSyncMethod(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4242, activeChannel);
            }
            
            /// <summary>
            /// The parameter defaults to an empty string, so a call with no argument binds to this
            /// overload and forwards that string to AddQueryAttribute unchanged. This method does
            /// no check of its own on the channel name.
            /// </summary>
            public void AddCIGPSSyncSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4243, activeChannel);
            }
            
            /// <summary>
            /// Reads id 4243 for one channel as a string and returns it through the out parameter.
            /// The caller must supply a variable, and data is assigned on every path that returns
            /// normally.
            /// </summary>
            public void GetCIGPSSyncSrc(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(4243, activeChannel);
            }
            
            /// <summary>
            /// Fans out like the other sequence overloads: each name, duplicates included, causes
            /// one single-channel call for id 4243, because nothing here removes repeats.
            /// </summary>
            public void AddCIGPSSyncSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIGPSSyncSrcRequest(chan);
                }
            }
            
            /// <summary>
            /// The id literal 4243 must stay equal to the one used by the Add, Get, Set and Reset
            /// methods for the GPS sync source. Otherwise reads and writes would address different
            /// attributes, and the compiler would not catch it.
            /// </summary>
            public Dictionary<string, string> GetAllCIGPSSyncSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(4243);
            }
            
            /// <summary>
            /// Stores the string under id 4243 and then queues the matching query. For example,
            /// SetCIGPSSyncSrc("chanA", "src") adds "src" for chanA to the builder and then calls
            /// AddCIGPSSyncSrcRequest("chanA"). A null value is forwarded to the builder as given.
            /// </summary>
            public void SetCIGPSSyncSrc(string activeChannel, string value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4243, value, true, activeChannel);
                this.AddCIGPSSyncSrcRequest(activeChannel);
            }
            
            /// <summary>
            /// Touches only the builder entry for id 4243. Calling it for a channel that was never
            /// set still forwards the call, and any outcome is left to RemoveChannelAttribute.
            /// </summary>
            public void ResetCIGPSSyncSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4243, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12504 for one channel. The same literal appears in the Get, GetAll, Set
            /// and Reset methods for angular encoder units, and all of them must agree.
            /// </summary>
            public void AddCIVelocityAngEncoderUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12504, activeChannel);
            }
            
            /// <summary>
            /// The result type comes from the generic argument AngularVelocityUnits passed to
            /// GetAttributeValue. The compiler does not tie an id to a type, so this argument must
            /// be kept in step by hand with the one used in GetAll and Set for 12504.
            /// </summary>
            public void GetCIVelocityAngEncoderUnits(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits>(12504, activeChannel);
            }
            
            /// <summary>
            /// Calls the single-channel overload for each name, so passing ["chanA", "chanB"]
            /// results in AddQueryAttribute(12504, "chanA") followed by AddQueryAttribute(12504,
            /// "chanB").
            /// </summary>
            public void AddCIVelocityAngEncoderUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityAngEncoderUnitsRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns all queried values for id 12504 typed as AngularVelocityUnits and keyed by
            /// string. Unlike the Get method, this one takes no channel and has no out parameter.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits> GetAllCIVelocityAngEncoderUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits>(12504);
            }
            
            /// <summary>
            /// Writes the enum value under 12504 with the flag true, then queues a query for the
            /// same channel so that reads of this attribute have a request from this call.
            /// </summary>
            public void SetCIVelocityAngEncoderUnits(string activeChannel, NationalInstruments.DAQmx.Api.Internal.AngularVelocityUnits value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12504, value, true, activeChannel);
                this.AddCIVelocityAngEncoderUnitsRequest(activeChannel);
            }
            
            /// <summary>
            /// Withdraws the builder entry for 12504 on one channel and leaves any queued query for
            /// 12504 alone.
            /// </summary>
            public void ResetCIVelocityAngEncoderUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12504, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12505 for one channel. The pulses-per-revolution methods read and write
            /// this attribute as uint throughout.
            /// </summary>
            public void AddCIVelocityAngEncoderPulsesPerRevRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12505, activeChannel);
            }
            
            /// <summary>
            /// Because the value is read as uint, it lies between 0 and 4294967295 and can never be
            /// negative.
            /// </summary>
            public void GetCIVelocityAngEncoderPulsesPerRev(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(12505, activeChannel);
            }
            
            /// <summary>
            /// Iterates the sequence once, so a lazily built sequence is evaluated a single time,
            /// and each name costs one call for id 12505.
            /// </summary>
            public void AddCIVelocityAngEncoderPulsesPerRevRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityAngEncoderPulsesPerRevRequest(chan);
                }
            }
            
            /// <summary>
            /// The dictionary values are uint, matching the single-channel read, and the keys are
            /// whatever strings the query manager holds for 12505.
            /// </summary>
            public Dictionary<string, uint> GetAllCIVelocityAngEncoderPulsesPerRev()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(12505);
            }
            
            /// <summary>
            /// The parameter is uint, so a caller holding an int needs an explicit cast, and a
            /// negative int cannot reach the builder without one. After the write, the same channel
            /// is queued for query under 12505.
            /// </summary>
            public void SetCIVelocityAngEncoderPulsesPerRev(string activeChannel, uint value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12505, value, true, activeChannel);
                this.AddCIVelocityAngEncoderPulsesPerRevRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes only the builder entry for 12505 on the given channel.
            /// </summary>
            public void ResetCIVelocityAngEncoderPulsesPerRev(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12505, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12506 for one channel. This linear-encoder unit attribute uses
            /// VelocityUnits, while id 12504 uses AngularVelocityUnits.
            /// </summary>
            public void AddCIVelocityLinEncoderUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12506, activeChannel);
            }
            
            /// <summary>
            /// Reads 12506 as VelocityUnits. Giving AngularVelocityUnits here would still compile,
            /// since the id and type are only related through these call sites, so the two unit
            /// attributes must not be confused.
            /// </summary>
            public void GetCIVelocityLinEncoderUnits(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.VelocityUnits data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.VelocityUnits>(12506, activeChannel);
            }
            
            /// <summary>
            /// One single-channel call per name for id 12506, in the order the sequence yields
            /// them.
            /// </summary>
            public void AddCIVelocityLinEncoderUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityLinEncoderUnitsRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns every queried value for 12506 as VelocityUnits, keyed by string.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.VelocityUnits> GetAllCIVelocityLinEncoderUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.VelocityUnits>(12506);
            }
            
            /// <summary>
            /// Stores the VelocityUnits value for the channel in the builder before queueing its
            /// query. Swapping the two calls would still queue the same request, but the pattern
            /// across this class keeps write-then-request.
            /// </summary>
            public void SetCIVelocityLinEncoderUnits(string activeChannel, NationalInstruments.DAQmx.Api.Internal.VelocityUnits value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12506, value, true, activeChannel);
                this.AddCIVelocityLinEncoderUnitsRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12506 on the channel and does not change the query
            /// queue.
            /// </summary>
            public void ResetCIVelocityLinEncoderUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12506, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12507 for one channel. Distance per pulse is carried as a double in every
            /// method for this id.
            /// </summary>
            public void AddCIVelocityLinEncoderDistPerPulseRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12507, activeChannel);
            }
            
            /// <summary>
            /// Reads id 12507 as a double for the given channel and returns it through the out
            /// parameter.
            /// </summary>
            public void GetCIVelocityLinEncoderDistPerPulse(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12507, activeChannel);
            }
            
            /// <summary>
            /// Forwards each name to the single-channel overload for 12507. An empty sequence
            /// leaves the query manager untouched.
            /// </summary>
            public void AddCIVelocityLinEncoderDistPerPulseRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityLinEncoderDistPerPulseRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns the double values held for 12507 in a dictionary keyed by string.
            /// </summary>
            public Dictionary<string, double> GetAllCIVelocityLinEncoderDistPerPulse()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12507);
            }
            
            /// <summary>
            /// The double is forwarded unchanged, with no range check here, so zero, negative
            /// values, NaN or infinity reach the builder exactly as given. The query for 12507 is
            /// then queued for the same channel.
            /// </summary>
            public void SetCIVelocityLinEncoderDistPerPulse(string activeChannel, double value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12507, value, true, activeChannel);
                this.AddCIVelocityLinEncoderDistPerPulseRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12507 on this channel.
            /// </summary>
            public void ResetCIVelocityLinEncoderDistPerPulse(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12507, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12508, the velocity encoder decoding type, for one channel.
            /// </summary>
            public void AddCIVelocityEncoderDecodingTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12508, activeChannel);
            }
            
            /// <summary>
            /// Reads 12508 typed as EncoderType2. This is the only attribute here that uses that
            /// type, and Set and GetAll use the same generic argument.
            /// </summary>
            public void GetCIVelocityEncoderDecodingType(string activeChannel, out EncoderType2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<EncoderType2>(12508, activeChannel);
            }
            
            /// <summary>
            /// One single-channel call per name for id 12508. Repeated names cause repeated calls.
            /// </summary>
            public void AddCIVelocityEncoderDecodingTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderDecodingTypeRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns all values held for 12508 as EncoderType2, keyed by string.
            /// </summary>
            public Dictionary<string, EncoderType2> GetAllCIVelocityEncoderDecodingType()
            {
                return jsonTaskQueryManager.GetAttributeValues<EncoderType2>(12508);
            }
            
            /// <summary>
            /// Writes the EncoderType2 value for the channel with the flag true, then queues 12508
            /// for that channel.
            /// </summary>
            public void SetCIVelocityEncoderDecodingType(string activeChannel, EncoderType2 value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12508, value, true, activeChannel);
                this.AddCIVelocityEncoderDecodingTypeRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes only the builder entry for 12508.
            /// </summary>
            public void ResetCIVelocityEncoderDecodingType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12508, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12509 for one channel. Ids 12509 through 12515 form the A-input block in
            /// this order: term, term configuration, logic level behavior, filter enable, minimum
            /// pulse width, timebase source and timebase rate.
            /// </summary>
            public void AddCIVelocityEncoderAInputTermRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12509, activeChannel);
            }
            
            /// <summary>
            /// Reads the A-input terminal, id 12509, as a string.
            /// </summary>
            public void GetCIVelocityEncoderAInputTerm(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12509, activeChannel);
            }
            
            /// <summary>
            /// Calls the single-channel overload for 12509 once per name.
            /// </summary>
            public void AddCIVelocityEncoderAInputTermRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderAInputTermRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns the string values held for 12509, keyed by string.
            /// </summary>
            public Dictionary<string, string> GetAllCIVelocityEncoderAInputTerm()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(12509);
            }
            
            /// <summary>
            /// Stores the terminal string under 12509 and then queues its query for the same
            /// channel. The string is forwarded without trimming or validation.
            /// </summary>
            public void SetCIVelocityEncoderAInputTerm(string activeChannel, string value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12509, value, true, activeChannel);
                this.AddCIVelocityEncoderAInputTermRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12509 on this channel.
            /// </summary>
            public void ResetCIVelocityEncoderAInputTerm(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12509, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12510, the A-input terminal configuration, for one channel.
            /// </summary>
            public void AddCIVelocityEncoderAInputTermCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12510, activeChannel);
            }
            
            /// <summary>
            /// Reads 12510 as InputTermCfg2. The B-input counterpart, 12517, uses the same type.
            /// </summary>
            public void GetCIVelocityEncoderAInputTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12510, activeChannel);
            }
            
            /// <summary>
            /// Fans out over the names for id 12510, one call each.
            /// </summary>
            public void AddCIVelocityEncoderAInputTermCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderAInputTermCfgRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns every InputTermCfg2 value held for 12510.
            /// </summary>
            public Dictionary<string, InputTermCfg2> GetAllCIVelocityEncoderAInputTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12510);
            }
            
            /// <summary>
            /// Writes InputTermCfg2 under 12510, then queues the matching query for the channel.
            /// </summary>
            public void SetCIVelocityEncoderAInputTermCfg(string activeChannel, InputTermCfg2 value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12510, value, true, activeChannel);
                this.AddCIVelocityEncoderAInputTermCfgRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes only the 12510 builder entry.
            /// </summary>
            public void ResetCIVelocityEncoderAInputTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12510, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12511, the A-input logic level behavior, for one channel.
            /// </summary>
            public void AddCIVelocityEncoderAInputLogicLvlBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12511, activeChannel);
            }
            
            /// <summary>
            /// Reads 12511 as LogicLvlBehavior. The same type is used for the B-input attribute
            /// 12518.
            /// </summary>
            public void GetCIVelocityEncoderAInputLogicLvlBehavior(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>(12511, activeChannel);
            }
            
            /// <summary>
            /// Calls the single-channel overload for 12511 for each name.
            /// </summary>
            public void AddCIVelocityEncoderAInputLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderAInputLogicLvlBehaviorRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns all LogicLvlBehavior values held for 12511, keyed by string.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior> GetAllCIVelocityEncoderAInputLogicLvlBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>(12511);
            }
            
            /// <summary>
            /// Writes the LogicLvlBehavior value under 12511 and queues the same id for the
            /// channel.
            /// </summary>
            public void SetCIVelocityEncoderAInputLogicLvlBehavior(string activeChannel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12511, value, true, activeChannel);
                this.AddCIVelocityEncoderAInputLogicLvlBehaviorRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12511 on this channel.
            /// </summary>
            public void ResetCIVelocityEncoderAInputLogicLvlBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12511, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12512 for one channel. The filter-enable attributes are typed as int
            /// rather than bool in every method.
            /// </summary>
            public void AddCIVelocityEncoderAInputDigFltrEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12512, activeChannel);
            }
            
            /// <summary>
            /// The value comes back as an int, so any integer the query manager yields is returned
            /// without being narrowed to two states.
            /// </summary>
            public void GetCIVelocityEncoderAInputDigFltrEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12512, activeChannel);
            }
            
            /// <summary>
            /// Fans out for id 12512, one call per name.
            /// </summary>
            public void AddCIVelocityEncoderAInputDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderAInputDigFltrEnableRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns the int values held for 12512, keyed by string.
            /// </summary>
            public Dictionary<string, int> GetAllCIVelocityEncoderAInputDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12512);
            }
            
            /// <summary>
            /// Accepts any int and forwards it to the builder, then queues 12512 for the same
            /// channel. Values other than 0 and 1 are not rejected here.
            /// </summary>
            public void SetCIVelocityEncoderAInputDigFltrEnable(string activeChannel, int value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12512, value, true, activeChannel);
                this.AddCIVelocityEncoderAInputDigFltrEnableRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12512.
            /// </summary>
            public void ResetCIVelocityEncoderAInputDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12512, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12513, the A-input filter minimum pulse width, for one channel.
            /// </summary>
            public void AddCIVelocityEncoderAInputDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12513, activeChannel);
            }
            
            /// <summary>
            /// Reads 12513 as a double.
            /// </summary>
            public void GetCIVelocityEncoderAInputDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12513, activeChannel);
            }
            
            /// <summary>
            /// One single-channel call per name for id 12513.
            /// </summary>
            public void AddCIVelocityEncoderAInputDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderAInputDigFltrMinPulseWidthRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns the double values held for 12513.
            /// </summary>
            public Dictionary<string, double> GetAllCIVelocityEncoderAInputDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12513);
            }
            
            /// <summary>
            /// Forwards the double to the builder without checks, then queues 12513 for the
            /// channel.
            /// </summary>
            public void SetCIVelocityEncoderAInputDigFltrMinPulseWidth(string activeChannel, double value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12513, value, true, activeChannel);
                this.AddCIVelocityEncoderAInputDigFltrMinPulseWidthRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12513.
            /// </summary>
            public void ResetCIVelocityEncoderAInputDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12513, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12514, the A-input filter timebase source, for one channel. Its value is a
            /// string.
            /// </summary>
            public void AddCIVelocityEncoderAInputDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12514, activeChannel);
            }
            
            /// <summary>
            /// Reads 12514 as a string for the given channel.
            /// </summary>
            public void GetCIVelocityEncoderAInputDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12514, activeChannel);
            }
            
            /// <summary>
            /// Calls the single-channel overload for 12514 for each name.
            /// </summary>
            public void AddCIVelocityEncoderAInputDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderAInputDigFltrTimebaseSrcRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns every string held for 12514.
            /// </summary>
            public Dictionary<string, string> GetAllCIVelocityEncoderAInputDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(12514);
            }
            
            /// <summary>
            /// Stores the source string under 12514, then queues the query for the same channel.
            /// </summary>
            public void SetCIVelocityEncoderAInputDigFltrTimebaseSrc(string activeChannel, string value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12514, value, true, activeChannel);
                this.AddCIVelocityEncoderAInputDigFltrTimebaseSrcRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12514.
            /// </summary>
            public void ResetCIVelocityEncoderAInputDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12514, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12515, the last id in the A-input block, for one channel.
            /// </summary>
            public void AddCIVelocityEncoderAInputDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12515, activeChannel);
            }
            
            /// <summary>
            /// Reads the timebase rate, 12515, as a double.
            /// </summary>
            public void GetCIVelocityEncoderAInputDigFltrTimebaseRate(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12515, activeChannel);
            }
            
            /// <summary>
            /// Fans out for id 12515, one call per name.
            /// </summary>
            public void AddCIVelocityEncoderAInputDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderAInputDigFltrTimebaseRateRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns the double values held for 12515.
            /// </summary>
            public Dictionary<string, double> GetAllCIVelocityEncoderAInputDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12515);
            }
            
            /// <summary>
            /// Writes the rate under 12515 without range checks, then queues its query.
            /// </summary>
            public void SetCIVelocityEncoderAInputDigFltrTimebaseRate(string activeChannel, double value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12515, value, true, activeChannel);
                this.AddCIVelocityEncoderAInputDigFltrTimebaseRateRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12515.
            /// </summary>
            public void ResetCIVelocityEncoderAInputDigFltrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12515, activeChannel);
            }
            
            /// <summary>
            /// Starts the B-input block, ids 12516 through 12522, which mirrors the A-input block
            /// at an offset of 7 with the same value types. For example, A terminal 12509 + 7 =
            /// 12516 here, and A timebase rate 12515 + 7 = 12522.
            /// </summary>
            public void AddCIVelocityEncoderBInputTermRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12516, activeChannel);
            }
            
            /// <summary>
            /// Reads the B-input terminal, 12516, as a string.
            /// </summary>
            public void GetCIVelocityEncoderBInputTerm(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12516, activeChannel);
            }
            
            /// <summary>
            /// One single-channel call per name for id 12516.
            /// </summary>
            public void AddCIVelocityEncoderBInputTermRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderBInputTermRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns the string values held for 12516.
            /// </summary>
            public Dictionary<string, string> GetAllCIVelocityEncoderBInputTerm()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(12516);
            }
            
            /// <summary>
            /// Stores the terminal string under 12516, then queues 12516 for the channel.
            /// </summary>
            public void SetCIVelocityEncoderBInputTerm(string activeChannel, string value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12516, value, true, activeChannel);
                this.AddCIVelocityEncoderBInputTermRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12516.
            /// </summary>
            public void ResetCIVelocityEncoderBInputTerm(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12516, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12517, the B-input terminal configuration.
            /// </summary>
            public void AddCIVelocityEncoderBInputTermCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12517, activeChannel);
            }
            
            /// <summary>
            /// Reads 12517 as InputTermCfg2, the same type as the A-input configuration 12510.
            /// </summary>
            public void GetCIVelocityEncoderBInputTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12517, activeChannel);
            }
            
            public void AddCIVelocityEncoderBInputTermCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderBInputTermCfgRequest(chan);
                }
            }
            
            /// <summary>
            /// Returns the InputTermCfg2 values held for 12517.
            /// </summary>
            public Dictionary<string, InputTermCfg2> GetAllCIVelocityEncoderBInputTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12517);
            }
            
            /// <summary>
            /// Writes under 12517, then queues the matching query for the same channel.
            /// </summary>
            public void SetCIVelocityEncoderBInputTermCfg(string activeChannel, InputTermCfg2 value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12517, value, true, activeChannel);
                this.AddCIVelocityEncoderBInputTermCfgRequest(activeChannel);
            }
            
            public void ResetCIVelocityEncoderBInputTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12517, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12518, the B-input logic level behavior.
            /// </summary>
            public void AddCIVelocityEncoderBInputLogicLvlBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12518, activeChannel);
            }
            
            /// <summary>
            /// Reads 12518 as LogicLvlBehavior.
            /// </summary>
            public void GetCIVelocityEncoderBInputLogicLvlBehavior(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>(12518, activeChannel);
            }
            
            public void AddCIVelocityEncoderBInputLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderBInputLogicLvlBehaviorRequest(chan);
                }
            }
            
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior> GetAllCIVelocityEncoderBInputLogicLvlBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior>(12518);
            }
            
            /// <summary>
            /// Writes LogicLvlBehavior under 12518 and queues the same id for the channel.
            /// </summary>
            public void SetCIVelocityEncoderBInputLogicLvlBehavior(string activeChannel, NationalInstruments.DAQmx.Api.Internal.LogicLvlBehavior value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12518, value, true, activeChannel);
                this.AddCIVelocityEncoderBInputLogicLvlBehaviorRequest(activeChannel);
            }
            
            public void ResetCIVelocityEncoderBInputLogicLvlBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12518, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12519. Like 12512, this filter enable is an int.
            /// </summary>
            public void AddCIVelocityEncoderBInputDigFltrEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12519, activeChannel);
            }
            
            /// <summary>
            /// Returns the raw int for 12519 without mapping it to a bool.
            /// </summary>
            public void GetCIVelocityEncoderBInputDigFltrEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12519, activeChannel);
            }
            
            public void AddCIVelocityEncoderBInputDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderBInputDigFltrEnableRequest(chan);
                }
            }
            
            public Dictionary<string, int> GetAllCIVelocityEncoderBInputDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12519);
            }
            
            /// <summary>
            /// Accepts any int for 12519 and forwards it, then queues the query.
            /// </summary>
            public void SetCIVelocityEncoderBInputDigFltrEnable(string activeChannel, int value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12519, value, true, activeChannel);
                this.AddCIVelocityEncoderBInputDigFltrEnableRequest(activeChannel);
            }
            
            public void ResetCIVelocityEncoderBInputDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12519, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12520, the B-input filter minimum pulse width, as a double attribute.
            /// </summary>
            public void AddCIVelocityEncoderBInputDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12520, activeChannel);
            }
            
            public void GetCIVelocityEncoderBInputDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12520, activeChannel);
            }
            
            public void AddCIVelocityEncoderBInputDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderBInputDigFltrMinPulseWidthRequest(chan);
                }
            }
            
            public Dictionary<string, double> GetAllCIVelocityEncoderBInputDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12520);
            }
            
            /// <summary>
            /// Forwards the double for 12520 unchecked, then queues its query.
            /// </summary>
            public void SetCIVelocityEncoderBInputDigFltrMinPulseWidth(string activeChannel, double value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12520, value, true, activeChannel);
                this.AddCIVelocityEncoderBInputDigFltrMinPulseWidthRequest(activeChannel);
            }
            
            public void ResetCIVelocityEncoderBInputDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12520, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12521, the B-input filter timebase source, as a string attribute.
            /// </summary>
            public void AddCIVelocityEncoderBInputDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12521, activeChannel);
            }
            
            public void GetCIVelocityEncoderBInputDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12521, activeChannel);
            }
            
            public void AddCIVelocityEncoderBInputDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderBInputDigFltrTimebaseSrcRequest(chan);
                }
            }
            
            public Dictionary<string, string> GetAllCIVelocityEncoderBInputDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(12521);
            }
            
            /// <summary>
            /// Stores the string under 12521, then queues 12521 for the same channel.
            /// </summary>
            public void SetCIVelocityEncoderBInputDigFltrTimebaseSrc(string activeChannel, string value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12521, value, true, activeChannel);
                this.AddCIVelocityEncoderBInputDigFltrTimebaseSrcRequest(activeChannel);
            }
            
            public void ResetCIVelocityEncoderBInputDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12521, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12522, the last id in the B-input block.
            /// </summary>
            public void AddCIVelocityEncoderBInputDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12522, activeChannel);
            }
            
            public void GetCIVelocityEncoderBInputDigFltrTimebaseRate(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12522, activeChannel);
            }
            
            public void AddCIVelocityEncoderBInputDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityEncoderBInputDigFltrTimebaseRateRequest(chan);
                }
            }
            
            public Dictionary<string, double> GetAllCIVelocityEncoderBInputDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12522);
            }
            
            /// <summary>
            /// Writes the rate under 12522 without checks, then queues its query.
            /// </summary>
            public void SetCIVelocityEncoderBInputDigFltrTimebaseRate(string activeChannel, double value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12522, value, true, activeChannel);
                this.AddCIVelocityEncoderBInputDigFltrTimebaseRateRequest(activeChannel);
            }
            
            public void ResetCIVelocityEncoderBInputDigFltrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12522, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12523, the velocity measurement time, for one channel.
            /// </summary>
            public void AddCIVelocityMeasTimeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12523, activeChannel);
            }
            
            /// <summary>
            /// Reads 12523 as a double.
            /// </summary>
            public void GetCIVelocityMeasTime(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12523, activeChannel);
            }
            
            public void AddCIVelocityMeasTimeRequest(IEnumerable<string> activeChannel)
            {
                foreach(var chan in activeChannel)
                {
                    this.AddCIVelocityMeasTimeRequest(chan);
                }
            }
            
            public Dictionary<string, double> GetAllCIVelocityMeasTime()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12523);
            }
            
            /// <summary>
            /// Stores the double under 12523, then queues the query. For example,
            /// SetCIVelocityMeasTime("chanA", 0.5) adds 0.5 for chanA and then calls
            /// AddCIVelocityMeasTimeRequest("chanA").
            /// </summary>
            public void SetCIVelocityMeasTime(string activeChannel, double value
                )
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12523, value, true, activeChannel);
                this.AddCIVelocityMeasTimeRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the builder entry for 12523.
            /// </summary>
            public void ResetCIVelocityMeasTime(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12523, activeChannel);
            }
            
            /// <summary>
            /// Queues id 12524 for one channel. The name passed is forwarded to AddQueryAttribute
            /// as given.
            /// </summary>
            public void AddCIVelocityDivRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12524, activeChannel);
            }
            
            /// <summary>
            /// Reads 12524 as a uint, so the returned value is never negative and at most
            /// 4294967295.
            /// </summary>
            public void GetCIVelocityDiv(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(12524, activeChannel);
            }
        }
    }
}
