/*
 * Exposes the counter-input period and count-edges channel attributes as per-channel calls to
 * request, read, write and reset each one, with every attribute keyed by a fixed integer
 * identifier. Reads go through jsonTaskQueryManager: an Add...Request call registers an identifier
 * for a channel, and Get... or GetAll... then fetches the value as the type named in the generic
 * argument, either for one channel or as a dictionary keyed by channel. Writes go through
 * jsonTaskConfigurationBuilder: Set... adds the value for a channel and then registers the same
 * identifier for querying, while Reset... removes the channel's entry from the configuration.
 * Within each group, the identifier and value type must stay the same across all of its methods.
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
            /// Reads the units value for one channel through the out parameter. Identifier 6307
            /// must match the one used by this group's request, setter, reset and GetAll methods,
            /// or the query manager would be asked about a different attribute.
            /// </summary>
            public void GetCIPeriodUnits(string activeChannel, out TimeUnits3 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<TimeUnits3>(6307, activeChannel);
            }

            /// <summary>
            /// Registers the units query for each channel by forwarding each name to the
            /// single-channel overload. An empty sequence registers nothing, a null sequence throws
            /// as soon as the foreach starts, and a repeated name is forwarded once for each time
            /// it occurs.
            /// </summary>
            public void AddCIPeriodUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodUnitsRequest(channel);
            }

            /// <summary>
            /// Returns the queried units values as one dictionary keyed by channel name; the
            /// generic argument fixes the value type as TimeUnits3 for every entry.
            /// </summary>
            public Dictionary<string,TimeUnits3>  GetAllCIPeriodUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<TimeUnits3>(6307);
            }


            /// <summary>
            /// Writes the value into the channel configuration and then registers the same
            /// identifier as a query for that channel, so the channel just written is also among
            /// those requested for reading.
            /// </summary>
            public void SetCIPeriodUnits(string activeChannel, TimeUnits3 value)
            {
                // The builder receives the value unchanged; every setter in this file passes true
                // as the third argument.
                jsonTaskConfigurationBuilder.AddChannelAttribute(6307, value, true,  activeChannel);
                AddCIPeriodUnitsRequest(activeChannel);
            }

            /// <summary>
            /// Removes the channel's units entry from the configuration builder only. Any query
            /// already registered for the channel stays with the query manager, so later reads
            /// still request the attribute.
            /// </summary>
            public void ResetCIPeriodUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6307, activeChannel);
            }

            /// <summary>
            /// Registers the period terminal attribute, 6308, for one channel. When called with no
            /// argument, the default empty string is passed on to AddQueryAttribute unchanged.
            /// </summary>
            public void AddCIPeriodTermRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(6308, activeChannel);
            }

            /// <summary>
            /// Terminal values are read as strings, and the out parameter gets whatever
            /// GetAttributeValue&lt;string&gt; returns for this channel under identifier 6308.
            /// </summary>
            public void GetCIPeriodTerm(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6308, activeChannel);
            }

            /// <summary>
            /// Loops over the channel names in order and calls the single-channel terminal request
            /// once for each one; nothing is collected or deduplicated here.
            /// </summary>
            public void AddCIPeriodTermRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodTermRequest(channel);
            }

            /// <summary>
            /// Returns the terminal strings of all queried channels, keyed by channel name, under
            /// the same identifier 6308 that the single-channel getter uses.
            /// </summary>
            public Dictionary<string,string>  GetAllCIPeriodTerm()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(6308);
            }


            /// <summary>
            /// Writing a terminal also queues a query for the same channel through the string
            /// overload above, so the configuration and the read request always name the same
            /// channel.
            /// </summary>
            public void SetCIPeriodTerm(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6308, value, true,  activeChannel);
                AddCIPeriodTermRequest(activeChannel);
            }

            /// <summary>
            /// Drops only the configured terminal for this channel and leaves the query
            /// registration untouched.
            /// </summary>
            public void ResetCIPeriodTerm(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6308, activeChannel);
            }

            /// <summary>
            /// Registers the period terminal configuration attribute, 12441. The count-edges group
            /// uses its own identifier, 12443, for the attribute with the same type, so the two
            /// must not be swapped.
            /// </summary>
            public void AddCIPeriodTermCfgRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(12441, activeChannel);
            }

            /// <summary>
            /// The value is returned as an InputTermCfg2. This group and the count-edges terminal
            /// configuration group share that type but read different identifiers.
            /// </summary>
            public void GetCIPeriodTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12441, activeChannel);
            }

            /// <summary>
            /// Calls the single-channel request above once for each name, so a batch registers
            /// exactly what the same number of separate calls would.
            /// </summary>
            public void AddCIPeriodTermCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodTermCfgRequest(channel);
            }

            /// <summary>
            /// Collects the InputTermCfg2 values under 12441 for every channel the query manager
            /// holds, keyed by channel name.
            /// </summary>
            public Dictionary<string,InputTermCfg2>  GetAllCIPeriodTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12441);
            }


            /// <summary>
            /// Configuration is added before the query request, in the same order that every setter
            /// in this file uses.
            /// </summary>
            public void SetCIPeriodTermCfg(string activeChannel, InputTermCfg2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12441, value, true,  activeChannel);
                AddCIPeriodTermCfgRequest(activeChannel);
            }

            /// <summary>
            /// Reverts the terminal configuration for this channel on the configuration side only;
            /// it registers no query and does not read anything back.
            /// </summary>
            public void ResetCIPeriodTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12441, activeChannel);
            }

            /// <summary>
            /// Registers the logic-level behavior attribute, 12442, for the period channel; the
            /// count-edges counterpart uses 12444.
            /// </summary>
            public void AddCIPeriodLogicLvlBehaviorRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(12442, activeChannel);
            }

            /// <summary>
            /// The read is typed as LogicLvlBehavior through the generic argument, and the result
            /// is returned through the out parameter like every other getter here.
            /// </summary>
            public void GetCIPeriodLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12442, activeChannel);
            }

            /// <summary>
            /// Applies the single-channel logic-level request to each name in sequence; the loop
            /// itself never reads or changes the sequence.
            /// </summary>
            public void AddCIPeriodLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodLogicLvlBehaviorRequest(channel);
            }

            /// <summary>
            /// Dictionary form of the logic-level read, giving one LogicLvlBehavior for each
            /// queried channel name.
            /// </summary>
            public Dictionary<string,LogicLvlBehavior>  GetAllCIPeriodLogicLvlBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12442);
            }


            /// <summary>
            /// Stores the logic-level behavior for the channel and then queues identifier 12442 for
            /// that same channel.
            /// </summary>
            public void SetCIPeriodLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12442, value, true,  activeChannel);
                AddCIPeriodLogicLvlBehaviorRequest(activeChannel);
            }

            /// <summary>
            /// Removing the configured behavior does not add a query, unlike the setter.
            /// </summary>
            public void ResetCIPeriodLogicLvlBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12442, activeChannel);
            }

            /// <summary>
            /// Registers the threshold voltage attribute, 12717, for a period channel; the
            /// count-edges threshold is a separate attribute, 12719.
            /// </summary>
            public void AddCIPeriodThreshVoltageRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(12717, activeChannel);
            }

            /// <summary>
            /// Reads the threshold as a double for the given channel. The same conversion is used
            /// by the hysteresis, minimum pulse width, timebase rate and measurement time getters.
            /// </summary>
            public void GetCIPeriodThreshVoltage(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12717, activeChannel);
            }

            /// <summary>
            /// Batch form of the threshold request: one forwarded call for each channel name, made
            /// in enumeration order.
            /// </summary>
            public void AddCIPeriodThreshVoltageRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodThreshVoltageRequest(channel);
            }

            /// <summary>
            /// Returns every queried period threshold as a double, keyed by channel name.
            /// </summary>
            public Dictionary<string,double>  GetAllCIPeriodThreshVoltage()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12717);
            }


            /// <summary>
            /// No range check is made on the voltage here; the double goes to the builder as given,
            /// and identifier 12717 is then queued for reading.
            /// </summary>
            public void SetCIPeriodThreshVoltage(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12717, value, true,  activeChannel);
                AddCIPeriodThreshVoltageRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured threshold for the channel while any pending query request for
            /// it stays in place.
            /// </summary>
            public void ResetCIPeriodThreshVoltage(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12717, activeChannel);
            }

            /// <summary>
            /// Registers the hysteresis attribute, 12718, which sits next to the threshold
            /// identifier 12717 and is also read as a double.
            /// </summary>
            public void AddCIPeriodHystRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(12718, activeChannel);
            }

            /// <summary>
            /// Reads the hysteresis for one channel; a channel written with SetCIPeriodHyst has
            /// already had this query queued by the setter.
            /// </summary>
            public void GetCIPeriodHyst(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12718, activeChannel);
            }

            /// <summary>
            /// Forwards each channel to the single-channel hysteresis request; a lazily built
            /// sequence is enumerated exactly once.
            /// </summary>
            public void AddCIPeriodHystRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodHystRequest(channel);
            }

            /// <summary>
            /// Collects hysteresis values for all queried channels under identifier 12718.
            /// </summary>
            public Dictionary<string,double>  GetAllCIPeriodHyst()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12718);
            }


            /// <summary>
            /// Writes hysteresis, then queues the query so the written channel is included in later
            /// reads.
            /// </summary>
            public void SetCIPeriodHyst(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12718, value, true,  activeChannel);
                AddCIPeriodHystRequest(activeChannel);
            }

            /// <summary>
            /// Removes the hysteresis entry for this channel from the configuration builder.
            /// </summary>
            public void ResetCIPeriodHyst(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12718, activeChannel);
            }

            /// <summary>
            /// Registers the digital filter enable attribute, 8684. The filter attributes of this
            /// group run from 8684 through 8687, and the synchronization enable uses 8688.
            /// </summary>
            public void AddCIPeriodDigFltrEnableRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8684, activeChannel);
            }

            /// <summary>
            /// The enable flag is carried as an int, not a bool, so callers both receive and pass
            /// the numeric form without any conversion here.
            /// </summary>
            public void GetCIPeriodDigFltrEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8684, activeChannel);
            }

            /// <summary>
            /// Requests the filter enable attribute for each listed channel through the
            /// single-channel overload.
            /// </summary>
            public void AddCIPeriodDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodDigFltrEnableRequest(channel);
            }

            /// <summary>
            /// Returns the filter enable flags as ints keyed by channel; no mapping to bool is
            /// done.
            /// </summary>
            public Dictionary<string,int>  GetAllCIPeriodDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8684);
            }


            /// <summary>
            /// Any int is accepted and forwarded unchanged to the builder before the query is
            /// queued.
            /// </summary>
            public void SetCIPeriodDigFltrEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8684, value, true,  activeChannel);
                AddCIPeriodDigFltrEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured filter enable for the channel without touching the other
            /// filter attributes, 8685 to 8687.
            /// </summary>
            public void ResetCIPeriodDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8684, activeChannel);
            }

            /// <summary>
            /// Registers the filter minimum pulse width attribute, 8685, for one channel.
            /// </summary>
            public void AddCIPeriodDigFltrMinPulseWidthRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8685, activeChannel);
            }

            /// <summary>
            /// Reads the minimum pulse width as a double for the given channel under identifier
            /// 8685.
            /// </summary>
            public void GetCIPeriodDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8685, activeChannel);
            }

            /// <summary>
            /// Batch registration of the minimum pulse width query, one forwarded call for each
            /// channel name.
            /// </summary>
            public void AddCIPeriodDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodDigFltrMinPulseWidthRequest(channel);
            }

            /// <summary>
            /// Returns every queried minimum pulse width, keyed by channel name.
            /// </summary>
            public Dictionary<string,double>  GetAllCIPeriodDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(8685);
            }


            /// <summary>
            /// Sets the pulse width and queues its query. Setting the filter enable (8684) is a
            /// separate call that this method does not make.
            /// </summary>
            public void SetCIPeriodDigFltrMinPulseWidth(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8685, value, true,  activeChannel);
                AddCIPeriodDigFltrMinPulseWidthRequest(activeChannel);
            }

            /// <summary>
            /// Reset affects identifier 8685 only, for the named channel.
            /// </summary>
            public void ResetCIPeriodDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8685, activeChannel);
            }

            /// <summary>
            /// Registers the filter timebase source attribute, 8686, which is the only
            /// string-valued filter attribute in this group.
            /// </summary>
            public void AddCIPeriodDigFltrTimebaseSrcRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8686, activeChannel);
            }

            /// <summary>
            /// Reads the timebase source as a string with the same conversion the terminal getter
            /// uses.
            /// </summary>
            public void GetCIPeriodDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(8686, activeChannel);
            }

            /// <summary>
            /// Forwards each channel name to the timebase source request.
            /// </summary>
            public void AddCIPeriodDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodDigFltrTimebaseSrcRequest(channel);
            }

            /// <summary>
            /// Gives the timebase source strings of all queried channels.
            /// </summary>
            public Dictionary<string,string>  GetAllCIPeriodDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(8686);
            }


            /// <summary>
            /// Stores the source string as passed, then registers the query for the same channel.
            /// </summary>
            public void SetCIPeriodDigFltrTimebaseSrc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8686, value, true,  activeChannel);
                AddCIPeriodDigFltrTimebaseSrcRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured timebase source for the channel.
            /// </summary>
            public void ResetCIPeriodDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8686, activeChannel);
            }

            /// <summary>
            /// Registers the filter timebase rate attribute, 8687, read as a double.
            /// </summary>
            public void AddCIPeriodDigFltrTimebaseRateRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8687, activeChannel);
            }

            /// <summary>
            /// Reads the timebase rate for one channel through the out parameter.
            /// </summary>
            public void GetCIPeriodDigFltrTimebaseRate(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8687, activeChannel);
            }

            /// <summary>
            /// Requests the timebase rate for every channel in the sequence, in order.
            /// </summary>
            public void AddCIPeriodDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodDigFltrTimebaseRateRequest(channel);
            }

            /// <summary>
            /// Dictionary of timebase rates keyed by channel name, under identifier 8687.
            /// </summary>
            public Dictionary<string,double>  GetAllCIPeriodDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(8687);
            }


            /// <summary>
            /// Writes the rate unchanged and then queues identifier 8687 for the same channel.
            /// </summary>
            public void SetCIPeriodDigFltrTimebaseRate(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8687, value, true,  activeChannel);
                AddCIPeriodDigFltrTimebaseRateRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured rate for the channel on the builder side only.
            /// </summary>
            public void ResetCIPeriodDigFltrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8687, activeChannel);
            }

            /// <summary>
            /// Registers the digital synchronization enable attribute, 8688, which is int-valued
            /// like the filter enable.
            /// </summary>
            public void AddCIPeriodDigSyncEnableRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8688, activeChannel);
            }

            /// <summary>
            /// Reads the synchronization flag as an int for the given channel.
            /// </summary>
            public void GetCIPeriodDigSyncEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8688, activeChannel);
            }

            /// <summary>
            /// One forwarded synchronization request for each channel name; duplicates are passed
            /// on as they occur.
            /// </summary>
            public void AddCIPeriodDigSyncEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodDigSyncEnableRequest(channel);
            }

            /// <summary>
            /// Returns the synchronization flags of all queried channels as ints.
            /// </summary>
            public Dictionary<string,int>  GetAllCIPeriodDigSyncEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8688);
            }


            /// <summary>
            /// Stores the int flag and queues its query for the channel.
            /// </summary>
            public void SetCIPeriodDigSyncEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8688, value, true,  activeChannel);
                AddCIPeriodDigSyncEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes the synchronization setting for the channel.
            /// </summary>
            public void ResetCIPeriodDigSyncEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8688, activeChannel);
            }

            /// <summary>
            /// Registers the starting edge attribute, 2130, whose values are of the Edge1 type.
            /// </summary>
            public void AddCIPeriodStartingEdgeRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(2130, activeChannel);
            }

            /// <summary>
            /// Reads the starting edge, converted to Edge1 by the generic argument.
            /// </summary>
            public void GetCIPeriodStartingEdge(string activeChannel, out Edge1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<Edge1>(2130, activeChannel);
            }

            /// <summary>
            /// Forwards each channel to the starting edge request.
            /// </summary>
            public void AddCIPeriodStartingEdgeRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodStartingEdgeRequest(channel);
            }

            /// <summary>
            /// Returns Edge1 values for every queried channel, keyed by name.
            /// </summary>
            public Dictionary<string,Edge1>  GetAllCIPeriodStartingEdge()
            {
                return jsonTaskQueryManager.GetAttributeValues<Edge1>(2130);
            }


            /// <summary>
            /// Writes the edge value for the channel, then queues identifier 2130 so it is read
            /// back with the other queries.
            /// </summary>
            public void SetCIPeriodStartingEdge(string activeChannel, Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2130, value, true,  activeChannel);
                AddCIPeriodStartingEdgeRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured starting edge for the channel.
            /// </summary>
            public void ResetCIPeriodStartingEdge(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2130, activeChannel);
            }

            /// <summary>
            /// Registers the measurement method attribute, 6444. Its value type is
            /// CounterFrequencyMethod even though the group is for period, and the getter and
            /// setter below use the same type.
            /// </summary>
            public void AddCIPeriodMeasMethRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(6444, activeChannel);
            }

            /// <summary>
            /// Reads the method as a CounterFrequencyMethod for one channel.
            /// </summary>
            public void GetCIPeriodMeasMeth(string activeChannel, out CounterFrequencyMethod data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<CounterFrequencyMethod>(6444, activeChannel);
            }

            /// <summary>
            /// Forwards each name to the single-channel method request.
            /// </summary>
            public void AddCIPeriodMeasMethRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodMeasMethRequest(channel);
            }

            /// <summary>
            /// Returns CounterFrequencyMethod values keyed by channel, under 6444.
            /// </summary>
            public Dictionary<string,CounterFrequencyMethod>  GetAllCIPeriodMeasMeth()
            {
                return jsonTaskQueryManager.GetAttributeValues<CounterFrequencyMethod>(6444);
            }


            /// <summary>
            /// Stores the method and queues its query. The related measurement time (6445) and
            /// divisor (6446) have their own setters and are not set here.
            /// </summary>
            public void SetCIPeriodMeasMeth(string activeChannel, CounterFrequencyMethod value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6444, value, true,  activeChannel);
                AddCIPeriodMeasMethRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured method for the channel.
            /// </summary>
            public void ResetCIPeriodMeasMeth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6444, activeChannel);
            }

            /// <summary>
            /// Registers the averaging enable attribute, 11985, which is int-valued like the other
            /// enable flags here.
            /// </summary>
            public void AddCIPeriodEnableAveragingRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(11985, activeChannel);
            }

            /// <summary>
            /// Reads the averaging flag as an int through the out parameter.
            /// </summary>
            public void GetCIPeriodEnableAveraging(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(11985, activeChannel);
            }

            /// <summary>
            /// Requests averaging for each listed channel, in enumeration order.
            /// </summary>
            public void AddCIPeriodEnableAveragingRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodEnableAveragingRequest(channel);
            }

            /// <summary>
            /// Returns the averaging flags of all queried channels.
            /// </summary>
            public Dictionary<string,int>  GetAllCIPeriodEnableAveraging()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(11985);
            }


            /// <summary>
            /// Writes the flag unchanged before queuing its query.
            /// </summary>
            public void SetCIPeriodEnableAveraging(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(11985, value, true,  activeChannel);
                AddCIPeriodEnableAveragingRequest(activeChannel);
            }

            /// <summary>
            /// Removes the averaging setting for this channel only.
            /// </summary>
            public void ResetCIPeriodEnableAveraging(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(11985, activeChannel);
            }

            /// <summary>
            /// Registers the measurement time attribute, 6445, read as a double.
            /// </summary>
            public void AddCIPeriodMeasTimeRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(6445, activeChannel);
            }

            /// <summary>
            /// Reads the measurement time for one channel under identifier 6445.
            /// </summary>
            public void GetCIPeriodMeasTime(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6445, activeChannel);
            }

            /// <summary>
            /// Forwards each channel to the measurement time request.
            /// </summary>
            public void AddCIPeriodMeasTimeRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodMeasTimeRequest(channel);
            }

            /// <summary>
            /// Returns measurement times keyed by channel name.
            /// </summary>
            public Dictionary<string,double>  GetAllCIPeriodMeasTime()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6445);
            }


            /// <summary>
            /// The double is passed through without validation, and the query is then queued for
            /// the same channel.
            /// </summary>
            public void SetCIPeriodMeasTime(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6445, value, true,  activeChannel);
                AddCIPeriodMeasTimeRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured measurement time for the channel.
            /// </summary>
            public void ResetCIPeriodMeasTime(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6445, activeChannel);
            }

            /// <summary>
            /// Registers the divisor attribute, 6446, the only unsigned attribute in this file.
            /// </summary>
            public void AddCIPeriodDivRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(6446, activeChannel);
            }

            /// <summary>
            /// Reads the divisor as a uint, so a negative value cannot come through this signature.
            /// </summary>
            public void GetCIPeriodDiv(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(6446, activeChannel);
            }

            /// <summary>
            /// One divisor request is forwarded for each channel name.
            /// </summary>
            public void AddCIPeriodDivRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCIPeriodDivRequest(channel);
            }

            /// <summary>
            /// Returns uint divisors keyed by channel, under 6446.
            /// </summary>
            public Dictionary<string,uint>  GetAllCIPeriodDiv()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(6446);
            }


            /// <summary>
            /// Since the parameter is a uint, the builder only ever receives non-negative divisors
            /// from this method; zero is passed through unchanged.
            /// </summary>
            public void SetCIPeriodDiv(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6446, value, true,  activeChannel);
                AddCIPeriodDivRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured divisor for the channel.
            /// </summary>
            public void ResetCIPeriodDiv(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6446, activeChannel);
            }

            /// <summary>
            /// From here on the attributes belong to the count-edges channel type. This registers
            /// its terminal attribute, 6343, which is string-valued like the period terminal, 6308.
            /// </summary>
            public void AddCICountEdgesTermRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(6343, activeChannel);
            }

            /// <summary>
            /// Reads the count-edges terminal string for one channel.
            /// </summary>
            public void GetCICountEdgesTerm(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6343, activeChannel);
            }

            /// <summary>
            /// Forwards each name to the count-edges terminal request.
            /// </summary>
            public void AddCICountEdgesTermRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesTermRequest(channel);
            }

            /// <summary>
            /// Returns the count-edges terminal strings keyed by channel.
            /// </summary>
            public Dictionary<string,string>  GetAllCICountEdgesTerm()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(6343);
            }


            /// <summary>
            /// Writes the terminal and queues identifier 6343 for that channel.
            /// </summary>
            public void SetCICountEdgesTerm(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6343, value, true,  activeChannel);
                AddCICountEdgesTermRequest(activeChannel);
            }

            /// <summary>
            /// Removes the count-edges terminal entry for the channel.
            /// </summary>
            public void ResetCICountEdgesTerm(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6343, activeChannel);
            }

            /// <summary>
            /// Registers the count-edges terminal configuration attribute, 12443, for one channel.
            /// </summary>
            public void AddCICountEdgesTermCfgRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(12443, activeChannel);
            }

            /// <summary>
            /// Reads it as InputTermCfg2, the same type as the period terminal configuration but
            /// under a different identifier.
            /// </summary>
            public void GetCICountEdgesTermCfg(string activeChannel, out InputTermCfg2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputTermCfg2>(12443, activeChannel);
            }

            /// <summary>
            /// Batch form of the 12443 request, forwarding each channel in order.
            /// </summary>
            public void AddCICountEdgesTermCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesTermCfgRequest(channel);
            }

            /// <summary>
            /// Returns InputTermCfg2 values for all queried count-edges channels.
            /// </summary>
            public Dictionary<string,InputTermCfg2>  GetAllCICountEdgesTermCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputTermCfg2>(12443);
            }


            /// <summary>
            /// Stores the terminal configuration and then queues its query.
            /// </summary>
            public void SetCICountEdgesTermCfg(string activeChannel, InputTermCfg2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12443, value, true,  activeChannel);
                AddCICountEdgesTermCfgRequest(activeChannel);
            }

            /// <summary>
            /// Reverts only identifier 12443 for the channel.
            /// </summary>
            public void ResetCICountEdgesTermCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12443, activeChannel);
            }

            /// <summary>
            /// Registers the count-edges logic-level behavior attribute, 12444.
            /// </summary>
            public void AddCICountEdgesLogicLvlBehaviorRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(12444, activeChannel);
            }

            /// <summary>
            /// Reads the behavior as a LogicLvlBehavior for the given channel.
            /// </summary>
            public void GetCICountEdgesLogicLvlBehavior(string activeChannel, out LogicLvlBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<LogicLvlBehavior>(12444, activeChannel);
            }

            /// <summary>
            /// Forwards each name to the 12444 request.
            /// </summary>
            public void AddCICountEdgesLogicLvlBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesLogicLvlBehaviorRequest(channel);
            }

            /// <summary>
            /// Returns the behaviors keyed by channel name.
            /// </summary>
            public Dictionary<string,LogicLvlBehavior>  GetAllCICountEdgesLogicLvlBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<LogicLvlBehavior>(12444);
            }


            /// <summary>
            /// Writes the behavior and queues the matching query.
            /// </summary>
            public void SetCICountEdgesLogicLvlBehavior(string activeChannel, LogicLvlBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12444, value, true,  activeChannel);
                AddCICountEdgesLogicLvlBehaviorRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured behavior for the channel.
            /// </summary>
            public void ResetCICountEdgesLogicLvlBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12444, activeChannel);
            }

            /// <summary>
            /// Registers the count-edges threshold voltage attribute, 12719.
            /// </summary>
            public void AddCICountEdgesThreshVoltageRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(12719, activeChannel);
            }

            /// <summary>
            /// Reads the threshold as a double under 12719, not the period identifier 12717.
            /// </summary>
            public void GetCICountEdgesThreshVoltage(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12719, activeChannel);
            }

            /// <summary>
            /// One threshold request is forwarded for each channel name.
            /// </summary>
            public void AddCICountEdgesThreshVoltageRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesThreshVoltageRequest(channel);
            }

            /// <summary>
            /// Returns count-edges thresholds keyed by channel.
            /// </summary>
            public Dictionary<string,double>  GetAllCICountEdgesThreshVoltage()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12719);
            }


            /// <summary>
            /// Passes the voltage through unchanged, then queues its query.
            /// </summary>
            public void SetCICountEdgesThreshVoltage(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12719, value, true,  activeChannel);
                AddCICountEdgesThreshVoltageRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured count-edges threshold.
            /// </summary>
            public void ResetCICountEdgesThreshVoltage(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12719, activeChannel);
            }

            /// <summary>
            /// Registers the count-edges hysteresis attribute, 12720.
            /// </summary>
            public void AddCICountEdgesHystRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(12720, activeChannel);
            }

            /// <summary>
            /// Reads the hysteresis as a double for one channel.
            /// </summary>
            public void GetCICountEdgesHyst(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12720, activeChannel);
            }

            /// <summary>
            /// Forwards each channel to the 12720 request.
            /// </summary>
            public void AddCICountEdgesHystRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesHystRequest(channel);
            }

            /// <summary>
            /// Returns hysteresis values keyed by channel name.
            /// </summary>
            public Dictionary<string,double>  GetAllCICountEdgesHyst()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12720);
            }


            /// <summary>
            /// Stores the hysteresis and queues the same identifier for reading.
            /// </summary>
            public void SetCICountEdgesHyst(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12720, value, true,  activeChannel);
                AddCICountEdgesHystRequest(activeChannel);
            }

            /// <summary>
            /// Removes the hysteresis entry for this channel.
            /// </summary>
            public void ResetCICountEdgesHyst(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12720, activeChannel);
            }

            /// <summary>
            /// Registers the count-edges filter enable attribute, 8694. The count-edges filter
            /// attributes run from 8694 to 8697, mirroring 8684 to 8687 for period.
            /// </summary>
            public void AddCICountEdgesDigFltrEnableRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8694, activeChannel);
            }

            /// <summary>
            /// Reads the filter enable as an int.
            /// </summary>
            public void GetCICountEdgesDigFltrEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8694, activeChannel);
            }

            /// <summary>
            /// Forwards each name to the 8694 request.
            /// </summary>
            public void AddCICountEdgesDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesDigFltrEnableRequest(channel);
            }

            /// <summary>
            /// Returns the filter enable flags keyed by channel.
            /// </summary>
            public Dictionary<string,int>  GetAllCICountEdgesDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8694);
            }


            /// <summary>
            /// Writes the int flag, then queues its query.
            /// </summary>
            public void SetCICountEdgesDigFltrEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8694, value, true,  activeChannel);
                AddCICountEdgesDigFltrEnableRequest(activeChannel);
            }

            /// <summary>
            /// Clears the count-edges filter enable for the channel.
            /// </summary>
            public void ResetCICountEdgesDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8694, activeChannel);
            }

            /// <summary>
            /// Registers the count-edges minimum pulse width attribute, 8695.
            /// </summary>
            public void AddCICountEdgesDigFltrMinPulseWidthRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8695, activeChannel);
            }

            /// <summary>
            /// Reads the pulse width as a double under 8695.
            /// </summary>
            public void GetCICountEdgesDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8695, activeChannel);
            }

            /// <summary>
            /// Batch request for 8695, one forwarded call for each channel.
            /// </summary>
            public void AddCICountEdgesDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesDigFltrMinPulseWidthRequest(channel);
            }

            /// <summary>
            /// Returns the pulse widths keyed by channel name.
            /// </summary>
            public Dictionary<string,double>  GetAllCICountEdgesDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(8695);
            }


            /// <summary>
            /// Stores the pulse width unchanged and then queues its query.
            /// </summary>
            public void SetCICountEdgesDigFltrMinPulseWidth(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8695, value, true,  activeChannel);
                AddCICountEdgesDigFltrMinPulseWidthRequest(activeChannel);
            }

            /// <summary>
            /// Removes the configured pulse width for the channel.
            /// </summary>
            public void ResetCICountEdgesDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8695, activeChannel);
            }

            /// <summary>
            /// Registers the count-edges filter timebase source attribute, 8696, which is
            /// string-valued.
            /// </summary>
            public void AddCICountEdgesDigFltrTimebaseSrcRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8696, activeChannel);
            }

            /// <summary>
            /// Reads the timebase source as a string for one channel.
            /// </summary>
            public void GetCICountEdgesDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(8696, activeChannel);
            }

            /// <summary>
            /// Forwards each name to the 8696 request.
            /// </summary>
            public void AddCICountEdgesDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesDigFltrTimebaseSrcRequest(channel);
            }

            /// <summary>
            /// Returns the timebase source strings keyed by channel.
            /// </summary>
            public Dictionary<string,string>  GetAllCICountEdgesDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(8696);
            }


            /// <summary>
            /// Writes the source string, then queues identifier 8696 for the same channel.
            /// </summary>
            public void SetCICountEdgesDigFltrTimebaseSrc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8696, value, true,  activeChannel);
                AddCICountEdgesDigFltrTimebaseSrcRequest(activeChannel);
            }

            /// <summary>
            /// Clears the configured timebase source for the channel.
            /// </summary>
            public void ResetCICountEdgesDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8696, activeChannel);
            }

            /// <summary>
            /// Registers the count-edges filter timebase rate attribute, 8697, for one channel,
            /// with the default empty string forwarded unchanged when no argument is given.
            /// </summary>
            public void AddCICountEdgesDigFltrTimebaseRateRequest(string activeChannel="")
            {
                jsonTaskQueryManager.AddQueryAttribute(8697, activeChannel);
            }

            /// <summary>
            /// Reads the timebase rate as a double under 8697 through the out parameter.
            /// </summary>
            public void GetCICountEdgesDigFltrTimebaseRate(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(8697, activeChannel);
            }

            /// <summary>
            /// Calls the single-channel 8697 request once for each name, in enumeration order.
            /// </summary>
            public void AddCICountEdgesDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                    AddCICountEdgesDigFltrTimebaseRateRequest(channel);
            }
        }
    }
}
