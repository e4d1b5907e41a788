/*
 * Maps counter-output pulse and counter-timebase channel settings onto numeric attribute ids, and
 * routes each one through two shared fields. The fields are jsonTaskConfigurationBuilder, which
 * receives written or removed per-channel values, and jsonTaskQueryManager, which receives request
 * registrations and hands back values. Each attribute has the same method family. Add…Request
 * registers the id for one channel or for a sequence of channels. Get reads one channel into an
 * out parameter, and GetAll returns a string-keyed dictionary. Set writes a value and then
 * registers a request, while Reset only removes the written value. A channel's request is
 * registered, either directly or through Set, before its Get or GetAll result is read.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            #region LumberjackAttributes.ChannelAttributes

            /// <summary>
            /// Queues one read-back request per channel, in the order given. An empty sequence
            /// queues nothing, and a null sequence throws when the foreach starts. Duplicate names
            /// are passed on once for each occurrence.
            /// </summary>
            public void AddCOPulseTimeUnitsRequest(IEnumerable<string> activeChannel)
            {
                // A foreach asks the sequence for one enumerator, so a lazily built sequence is
                // evaluated here, once, when this method runs. Elements are handed on one at a
                // time in enumeration order.
                foreach (var channel in activeChannel)
                {
                    // A string argument binds to the single-channel overload, not back to this
                    // one, so this is not recursion. A string is an IEnumerable of char, not of
                    // string.
                    AddCOPulseTimeUnitsRequest(channel);
                }
            }

            /// <summary>
            /// Returns the read-back values of attribute 6358 as a dictionary keyed by string. Only
            /// values for channels that had a request queued for this same id can be expected here.
            /// </summary>
            public Dictionary<string, TimeUnits2> GetAllCOPulseTimeUnits()
            {
                // Id 6358 and the TimeUnits2 type argument have to match what SetCOPulseTimeUnits
                // writes, or the dictionary returned here will not hold the values that Set asked
                // to read back.
                return jsonTaskQueryManager.GetAttributeValues<global::NationalInstruments.DAQmx.Api.Internal.TimeUnits2>(6358);
            }

            /// <summary>
            /// Every Set method follows the same two-step order. It first records the value in the
            /// task configuration, then queues a read-back request for the same attribute id and
            /// channel. Keep the two ids identical, or the value that is read back will not be the
            /// one that was written.
            /// </summary>
            public void SetCOPulseTimeUnits(string activeChannel, global::NationalInstruments.DAQmx.Api.Internal.TimeUnits2 value)
            {
                // The third argument is true here and for most attributes in this class. It is
                // false only for 659, 660 and 6414. Copy the flag from the matching attribute when
                // adding a new one.
                jsonTaskConfigurationBuilder.AddChannelAttribute<global::NationalInstruments.DAQmx.Api.Internal.TimeUnits2>(6358, value, true, activeChannel);
                // This runs only if the write above returns normally. If AddChannelAttribute
                // throws, no read-back request is registered for this channel.
                AddCOPulseTimeUnitsRequest(activeChannel);
            }

            /// <summary>
            /// Removes only the configured value. A read-back request queued by an earlier Set
            /// stays in place, so later queries still return whatever the channel reports.
            /// </summary>
            public void ResetCOPulseTimeUnits(string activeChannel)
            {
                // The id and channel passed here are the same pair that SetCOPulseTimeUnits passed
                // to AddChannelAttribute, and that shared pair is what links this removal to that
                // write.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6358, activeChannel);
            }

            /// <summary>
            /// The empty-string default passes an empty channel name through unchanged. The query
            /// manager decides what an empty name selects.
            /// </summary>
            public void AddCOPulseHighTimeRequest(string activeChannel = "")
            {
                // Registering a request writes nothing to the configuration. Calling this twice
                // for the same channel makes two identical calls, and the query manager decides
                // whether they count once or twice.
                jsonTaskQueryManager.AddQueryAttribute(6330, activeChannel);
            }

            /// <summary>
            /// Reads one channel's value for the id queued in AddCOPulseHighTimeRequest. The out
            /// parameter is always assigned from the query manager's result.
            /// </summary>
            public void GetCOPulseHighTime(string activeChannel, out double data)
            {
                // The double type argument has to agree with the double written by
                // SetCOPulseHighTime and returned by GetAllCOPulseHighTime for 6330.
                data = jsonTaskQueryManager.GetAttributeValue<double>(6330, activeChannel);
            }

            /// <summary>
            /// Expands to one single-channel request per element. Behavior for null, empty and
            /// duplicate input is the same as for the other sequence overloads.
            /// </summary>
            public void AddCOPulseHighTimeRequest(IEnumerable<string> activeChannel)
            {
                // Passing a List of string or a string array selects this overload. Passing a
                // single string selects the single-channel one, even though a string is itself
                // enumerable.
                foreach (var channel in activeChannel)
                {
                    // For ["ctr0", "ctr1"], this makes AddQueryAttribute(6330, "ctr0") and then
                    // AddQueryAttribute(6330, "ctr1") through the single-channel overload.
                    AddCOPulseHighTimeRequest(channel);
                }
            }

            /// <summary>
            /// Attribute 6330 must stay the same across the Add, Get, GetAll, Set and Reset methods
            /// for pulse high time.
            /// </summary>
            public Dictionary<string, double> GetAllCOPulseHighTime()
            {
                // The query manager's dictionary for 6330 is returned as received. Nothing here
                // filters it by channel or inspects the values.
                return jsonTaskQueryManager.GetAttributeValues<double>(6330);
            }

            /// <summary>
            /// Writes the value, then requests it back, so that GetCOPulseHighTime can later return
            /// the value the channel actually holds.
            /// </summary>
            public void SetCOPulseHighTime(string activeChannel, double value)
            {
                // Example: SetCOPulseHighTime("ctr0", 0.5) records 0.5 under 6330 for ctr0 with
                // the flag true, and the next line then registers 6330 for ctr0.
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6330, value, true, activeChannel);
                // The same channel string goes to the request, including an empty one. The
                // read-back is therefore keyed exactly as the write was.
                AddCOPulseHighTimeRequest(activeChannel);
            }

            /// <summary>
            /// Undoes only the AddChannelAttribute half of SetCOPulseHighTime. A later
            /// GetCOPulseHighTime for this channel still goes to the query manager with 6330.
            /// </summary>
            public void ResetCOPulseHighTime(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6330, activeChannel);
            }

            /// <summary>
            /// Low time uses 6331, next to high time at 6330. The two are requested, written and
            /// read independently, and no code here keeps them consistent with frequency 4472 or
            /// duty cycle 4470.
            /// </summary>
            public void AddCOPulseLowTimeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6331, activeChannel);
            }

            /// <summary>
            /// Reads 6331 as a double. Whatever GetAttributeValue returns for a channel that was
            /// never requested is passed on unchecked.
            /// </summary>
            public void GetCOPulseLowTime(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6331, activeChannel);
            }

            /// <summary>
            /// Each element becomes one call for 6331. An empty list makes no calls, and ["ctr0",
            /// "ctr0"] makes two identical ones.
            /// </summary>
            public void AddCOPulseLowTimeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOPulseLowTimeRequest(channel);
                }
            }

            /// <summary>
            /// The values under 6331 are returned from the query manager without being looked at or
            /// changed here.
            /// </summary>
            public Dictionary<string, double> GetAllCOPulseLowTime()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6331);
            }

            /// <summary>
            /// Same write-then-request order as the other Set methods, here for attribute 6331.
            /// </summary>
            public void SetCOPulseLowTime(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6331, value, true, activeChannel);
                // An empty channel name reaches both the write and the request unchanged, so both
                // calls see the same empty string.
                AddCOPulseLowTimeRequest(activeChannel);
            }

            /// <summary>
            /// Any request for 6331 registered earlier stays in place. A Reset followed by
            /// GetCOPulseLowTime therefore still queries the channel.
            /// </summary>
            public void ResetCOPulseLowTime(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6331, activeChannel);
            }

            /// <summary>
            /// Requesting the time-based initial delay registers 6332 only. The tick-based 664 and
            /// the frequency-based 665 need their own request calls.
            /// </summary>
            public void AddCOPulseTimeInitialDelayRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6332, activeChannel);
            }

            /// <summary>
            /// The double read here matches the Set and GetAll for 6332. The tick-based delay is
            /// read as a uint instead.
            /// </summary>
            public void GetCOPulseTimeInitialDelay(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6332, activeChannel);
            }

            /// <summary>
            /// One call for 6332 is made per element, in order. This is the same expansion as for
            /// the other attributes.
            /// </summary>
            public void AddCOPulseTimeInitialDelayRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOPulseTimeInitialDelayRequest(channel);
                }
            }

            /// <summary>
            /// Values come back under 6332 only. Delays set through the tick or frequency variants
            /// do not appear in this dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllCOPulseTimeInitialDelay()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6332);
            }

            /// <summary>
            /// The initial delay in time units uses 6332. The tick-based initial delay is a
            /// separate attribute, 664, and the frequency-based one is 665. Setting one does not
            /// touch the others.
            /// </summary>
            public void SetCOPulseTimeInitialDelay(string activeChannel, double value)
            {
                // Example: SetCOPulseTimeInitialDelay("ctr0", 0.25) writes 0.25 under 6332 for
                // ctr0. A later GetCOPulseTicksInitialDelay still reads 664, which this call does
                // not write.
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6332, value, true, activeChannel);
                AddCOPulseTimeInitialDelayRequest(activeChannel);
            }

            /// <summary>
            /// Removes the 6332 value for this channel only. The 664 and 665 delays for the same
            /// channel are left as they were.
            /// </summary>
            public void ResetCOPulseTimeInitialDelay(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6332, activeChannel);
            }

            /// <summary>
            /// Duty cycle is requested under 4470, which is separate from the frequency id 4472.
            /// Requesting one does not request the other.
            /// </summary>
            public void AddCOPulseDutyCycRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4470, activeChannel);
            }

            /// <summary>
            /// Reads the 4470 value as a double, the same type that SetCOPulseDutyCyc writes.
            /// </summary>
            public void GetCOPulseDutyCyc(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4470, activeChannel);
            }

            /// <summary>
            /// An empty sequence registers nothing for 4470, and a null one throws before any
            /// request is made.
            /// </summary>
            public void AddCOPulseDutyCycRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOPulseDutyCycRequest(channel);
                }
            }

            /// <summary>
            /// The dictionary comes straight from the query manager for 4470, with no range or
            /// channel filtering.
            /// </summary>
            public Dictionary<string, double> GetAllCOPulseDutyCyc()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4470);
            }

            /// <summary>
            /// Duty cycle, 4470, is stored as a double. The value is passed on unchecked, and no
            /// range is enforced here.
            /// </summary>
            public void SetCOPulseDutyCyc(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(4470, value, true, activeChannel);
                // Example: SetCOPulseDutyCyc("ctr0", 0.5) writes 0.5 under 4470 and then registers
                // 4470 for ctr0 through this call.
                AddCOPulseDutyCycRequest(activeChannel);
            }

            public void ResetCOPulseDutyCyc(string activeChannel)
            {
                // Removing the duty cycle leaves any written frequency under 4472 for the same
                // channel untouched.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4470, activeChannel);
            }

            /// <summary>
            /// The frequency-unit enum is requested under 6357, one below the time-unit enum at
            /// 6358.
            /// </summary>
            public void AddCOPulseFreqUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6357, activeChannel);
            }

            /// <summary>
            /// The FrequencyUnits2 type argument has to match the one in SetCOPulseFreqUnits and
            /// GetAllCOPulseFreqUnits for 6357.
            /// </summary>
            public void GetCOPulseFreqUnits(string activeChannel, out global::NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<global::NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2>(6357, activeChannel);
            }

            public void AddCOPulseFreqUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    // Each element becomes one 6357 request. Duplicates are repeated, not merged.
                    AddCOPulseFreqUnitsRequest(channel);
                }
            }

            public Dictionary<string, FrequencyUnits2> GetAllCOPulseFreqUnits()
            {
                // Returns the 6357 enum values. The frequency numbers under 4472 come from
                // GetAllCOPulseFreq instead.
                return jsonTaskQueryManager.GetAttributeValues<global::NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2>(6357);
            }

            /// <summary>
            /// The unit enum is written under 6357, separate from the frequency value itself under
            /// 4472.
            /// </summary>
            public void SetCOPulseFreqUnits(string activeChannel, global::NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<global::NationalInstruments.DAQmx.Api.Internal.FrequencyUnits2>(6357, value, true, activeChannel);
                // The request registered here is for the unit enum only. Reading the frequency
                // value back needs the 4472 request, which SetCOPulseFreq registers.
                AddCOPulseFreqUnitsRequest(activeChannel);
            }

            public void ResetCOPulseFreqUnits(string activeChannel)
            {
                // Only the 6357 entry is removed. A written frequency value under 4472 stays in
                // the configuration.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6357, activeChannel);
            }

            public void AddCOPulseFreqRequest(string activeChannel = "")
            {
                // The frequency value is requested under 4472. Its unit under 6357 is requested
                // separately.
                jsonTaskQueryManager.AddQueryAttribute(4472, activeChannel);
            }

            public void GetCOPulseFreq(string activeChannel, out double data)
            {
                // Reads 4472 as a double, the same type SetCOPulseFreq writes.
                data = jsonTaskQueryManager.GetAttributeValue<double>(4472, activeChannel);
            }

            public void AddCOPulseFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    // For ["ctr0", "ctr1"], this registers 4472 for ctr0 and then for ctr1.
                    AddCOPulseFreqRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllCOPulseFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4472);
            }

            /// <summary>
            /// Frequency uses attribute 4472. The value is passed on without a range check.
            /// </summary>
            public void SetCOPulseFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(4472, value, true, activeChannel);
                // Example: SetCOPulseFreq("ctr0", 1000.0) writes 1000.0 under 4472 and then
                // registers 4472 for ctr0.
                AddCOPulseFreqRequest(activeChannel);
            }

            public void ResetCOPulseFreq(string activeChannel)
            {
                // Resets only the frequency value. The unit under 6357 and the duty cycle under
                // 4470 keep any written values.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4472, activeChannel);
            }

            public void AddCOPulseFreqInitialDelayRequest(string activeChannel = "")
            {
                // The frequency-mode initial delay uses 665. The tick-mode delay at 664 is a
                // different id with a different value type.
                jsonTaskQueryManager.AddQueryAttribute(665, activeChannel);
            }

            public void GetCOPulseFreqInitialDelay(string activeChannel, out double data)
            {
                // Reads 665 as a double, in contrast to the uint read for 664.
                data = jsonTaskQueryManager.GetAttributeValue<double>(665, activeChannel);
            }

            public void AddCOPulseFreqInitialDelayRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOPulseFreqInitialDelayRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllCOPulseFreqInitialDelay()
            {
                // Only 665 values are returned. Delays written under 6332 or 664 are not mixed in.
                return jsonTaskQueryManager.GetAttributeValues<double>(665);
            }

            /// <summary>
            /// Attribute 665, the frequency-mode initial delay, has the same write-then-request
            /// sequence as the other Set methods.
            /// </summary>
            public void SetCOPulseFreqInitialDelay(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(665, value, true, activeChannel);
                AddCOPulseFreqInitialDelayRequest(activeChannel);
            }

            public void ResetCOPulseFreqInitialDelay(string activeChannel)
            {
                // Removes the 665 value for this channel. Requests registered earlier for 665 are
                // not touched.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(665, activeChannel);
            }

            public void AddCOPulseHighTicksRequest(string activeChannel = "")
            {
                // High ticks use 4457 and low ticks use 4465. Each needs its own request.
                jsonTaskQueryManager.AddQueryAttribute(4457, activeChannel);
            }

            public void GetCOPulseHighTicks(string activeChannel, out uint data)
            {
                // The uint type argument matches the uint that SetCOPulseHighTicks writes and
                // GetAllCOPulseHighTicks returns for 4457.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(4457, activeChannel);
            }

            public void AddCOPulseHighTicksRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    // One 4457 request is made per element, so a three-name list makes three
                    // calls.
                    AddCOPulseHighTicksRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllCOPulseHighTicks()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(4457);
            }

            /// <summary>
            /// Tick counts use uint, so negative values cannot be passed. Zero is forwarded as is.
            /// </summary>
            public void SetCOPulseHighTicks(string activeChannel, uint value)
            {
                // Example: SetCOPulseHighTicks("ctr0", 100) writes 100 under 4457 for ctr0 and
                // then registers 4457 for ctr0.
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(4457, value, true, activeChannel);
                AddCOPulseHighTicksRequest(activeChannel);
            }

            public void ResetCOPulseHighTicks(string activeChannel)
            {
                // Removes the 4457 value only. Low ticks under 4465 for the same channel are
                // unaffected.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4457, activeChannel);
            }

            public void AddCOPulseLowTicksRequest(string activeChannel = "")
            {
                // Low ticks are requested under 4465, independently of high ticks under 4457.
                jsonTaskQueryManager.AddQueryAttribute(4465, activeChannel);
            }

            public void GetCOPulseLowTicks(string activeChannel, out uint data)
            {
                // Reads 4465 as a uint. The value is assigned as returned by the query manager.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(4465, activeChannel);
            }

            public void AddCOPulseLowTicksRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOPulseLowTicksRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllCOPulseLowTicks()
            {
                // Returns 4465 values only. Tick values under 4457 need GetAllCOPulseHighTicks.
                return jsonTaskQueryManager.GetAttributeValues<uint>(4465);
            }

            /// <summary>
            /// Low ticks use attribute 4465. The uint value is forwarded without a check.
            /// </summary>
            public void SetCOPulseLowTicks(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(4465, value, true, activeChannel);
                // Example: SetCOPulseLowTicks("ctr0", 50) writes 50 under 4465 and then registers
                // 4465 for ctr0.
                AddCOPulseLowTicksRequest(activeChannel);
            }

            public void ResetCOPulseLowTicks(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4465, activeChannel);
            }

            public void AddCOPulseTicksInitialDelayRequest(string activeChannel = "")
            {
                // The tick-based initial delay is requested under 664, one below the
                // frequency-based delay at 665.
                jsonTaskQueryManager.AddQueryAttribute(664, activeChannel);
            }

            public void GetCOPulseTicksInitialDelay(string activeChannel, out uint data)
            {
                // Reads 664 as a uint, so it cannot hold the fractional values the time-based
                // delay under 6332 can.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(664, activeChannel);
            }

            public void AddCOPulseTicksInitialDelayRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOPulseTicksInitialDelayRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllCOPulseTicksInitialDelay()
            {
                // Only 664 values appear here. Time-based and frequency-based delays come from
                // their own GetAll methods.
                return jsonTaskQueryManager.GetAttributeValues<uint>(664);
            }

            /// <summary>
            /// The tick-based initial delay, attribute 664, is a uint, unlike the time-based delay
            /// 6332, which is a double.
            /// </summary>
            public void SetCOPulseTicksInitialDelay(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(664, value, true, activeChannel);
                // Example: SetCOPulseTicksInitialDelay("ctr0", 10) writes 10 under 664 and then
                // registers 664 for ctr0, leaving 6332 and 665 untouched.
                AddCOPulseTicksInitialDelayRequest(activeChannel);
            }

            public void ResetCOPulseTicksInitialDelay(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(664, activeChannel);
            }

            public void AddCOCtrTimebaseSrcRequest(string activeChannel = "")
            {
                // The counter timebase source is requested under 825 as a string-valued attribute.
                jsonTaskQueryManager.AddQueryAttribute(825, activeChannel);
            }

            public void GetCOCtrTimebaseSrc(string activeChannel, out string data)
            {
                // The string returned by the query manager is assigned as is, with no null or
                // empty substitution here.
                data = jsonTaskQueryManager.GetAttributeValue<string>(825, activeChannel);
            }

            public void AddCOCtrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseSrcRequest(channel);
                }
            }

            public Dictionary<string, string> GetAllCOCtrTimebaseSrc()
            {
                // Returns string values for 825. The filter timebase source under 8824 is a
                // separate dictionary.
                return jsonTaskQueryManager.GetAttributeValues<string>(825);
            }

            /// <summary>
            /// The timebase source is a string and is forwarded unchanged, including empty or null.
            /// </summary>
            public void SetCOCtrTimebaseSrc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<string>(825, value, true, activeChannel);
                // Example: SetCOCtrTimebaseSrc("ctr0", "src") writes "src" under 825 and then
                // registers 825 for ctr0.
                AddCOCtrTimebaseSrcRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseSrc(string activeChannel)
            {
                // Removes the source under 825 only. The rate under 6338 is left as written.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(825, activeChannel);
            }

            public void AddCOCtrTimebaseRateRequest(string activeChannel = "")
            {
                // The counter timebase rate is requested under 6338, which is separate from the
                // source under 825.
                jsonTaskQueryManager.AddQueryAttribute(6338, activeChannel);
            }

            public void GetCOCtrTimebaseRate(string activeChannel, out double data)
            {
                // Reads 6338 as a double, matching SetCOCtrTimebaseRate.
                data = jsonTaskQueryManager.GetAttributeValue<double>(6338, activeChannel);
            }

            public void AddCOCtrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseRateRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllCOCtrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6338);
            }

            /// <summary>
            /// The timebase rate is written under 6338, which is separate from the source string
            /// under 825.
            /// </summary>
            public void SetCOCtrTimebaseRate(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6338, value, true, activeChannel);
                // Registers 6338 for the same channel just written, so a later
                // GetCOCtrTimebaseRate can read it back.
                AddCOCtrTimebaseRateRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6338, activeChannel);
            }

            public void AddCOCtrTimebaseActiveEdgeRequest(string activeChannel = "")
            {
                // The active edge is requested under 833, with Edge1 as its value type.
                jsonTaskQueryManager.AddQueryAttribute(833, activeChannel);
            }

            public void GetCOCtrTimebaseActiveEdge(string activeChannel, out global::NationalInstruments.DAQmx.Api.Internal.Edge1 data)
            {
                // The Edge1 type argument has to match the one that SetCOCtrTimebaseActiveEdge and
                // GetAllCOCtrTimebaseActiveEdge use for 833.
                data = jsonTaskQueryManager.GetAttributeValue<global::NationalInstruments.DAQmx.Api.Internal.Edge1>(833, activeChannel);
            }

            public void AddCOCtrTimebaseActiveEdgeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseActiveEdgeRequest(channel);
                }
            }

            public Dictionary<string, Edge1> GetAllCOCtrTimebaseActiveEdge()
            {
                return jsonTaskQueryManager.GetAttributeValues<global::NationalInstruments.DAQmx.Api.Internal.Edge1>(833);
            }

            /// <summary>
            /// The edge enum value is written under attribute 833.
            /// </summary>
            public void SetCOCtrTimebaseActiveEdge(string activeChannel, global::NationalInstruments.DAQmx.Api.Internal.Edge1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<global::NationalInstruments.DAQmx.Api.Internal.Edge1>(833, value, true, activeChannel);
                // The edge request is registered only after the write call returns normally.
                AddCOCtrTimebaseActiveEdgeRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseActiveEdge(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(833, activeChannel);
            }

            public void AddCOCtrTimebaseDigFltrEnableRequest(string activeChannel = "")
            {
                // The filter enable under 8822 is requested as an int-valued attribute.
                jsonTaskQueryManager.AddQueryAttribute(8822, activeChannel);
            }

            public void GetCOCtrTimebaseDigFltrEnable(string activeChannel, out int data)
            {
                // Returns the raw int. No conversion to a boolean happens here, so callers
                // interpret the number themselves.
                data = jsonTaskQueryManager.GetAttributeValue<int>(8822, activeChannel);
            }

            public void AddCOCtrTimebaseDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseDigFltrEnableRequest(channel);
                }
            }

            public Dictionary<string, int> GetAllCOCtrTimebaseDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8822);
            }

            /// <summary>
            /// This enable value is an int rather than a bool, and any int is forwarded unchanged.
            /// </summary>
            public void SetCOCtrTimebaseDigFltrEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(8822, value, true, activeChannel);
                // Example: SetCOCtrTimebaseDigFltrEnable("ctr0", 1) writes 1 under 8822 and then
                // registers 8822 for ctr0.
                AddCOCtrTimebaseDigFltrEnableRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8822, activeChannel);
            }

            public void AddCOCtrTimebaseDigFltrMinPulseWidthRequest(string activeChannel = "")
            {
                // The filter minimum pulse width is requested under 8823, next to the filter
                // enable at 8822.
                jsonTaskQueryManager.AddQueryAttribute(8823, activeChannel);
            }

            public void GetCOCtrTimebaseDigFltrMinPulseWidth(string activeChannel, out double data)
            {
                // Reads 8823 as a double, the same type its Set writes.
                data = jsonTaskQueryManager.GetAttributeValue<double>(8823, activeChannel);
            }

            public void AddCOCtrTimebaseDigFltrMinPulseWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseDigFltrMinPulseWidthRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllCOCtrTimebaseDigFltrMinPulseWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(8823);
            }

            /// <summary>
            /// The minimum pulse width under 8823 is a double and is not range-checked here.
            /// </summary>
            public void SetCOCtrTimebaseDigFltrMinPulseWidth(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(8823, value, true, activeChannel);
                AddCOCtrTimebaseDigFltrMinPulseWidthRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseDigFltrMinPulseWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8823, activeChannel);
            }

            public void AddCOCtrTimebaseDigFltrTimebaseSrcRequest(string activeChannel = "")
            {
                // The filter timebase source uses 8824 and is requested separately from the
                // counter timebase source at 825.
                jsonTaskQueryManager.AddQueryAttribute(8824, activeChannel);
            }

            public void GetCOCtrTimebaseDigFltrTimebaseSrc(string activeChannel, out string data)
            {
                // The string value is assigned exactly as the query manager returns it.
                data = jsonTaskQueryManager.GetAttributeValue<string>(8824, activeChannel);
            }

            public void AddCOCtrTimebaseDigFltrTimebaseSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseDigFltrTimebaseSrcRequest(channel);
                }
            }

            public Dictionary<string, string> GetAllCOCtrTimebaseDigFltrTimebaseSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(8824);
            }

            /// <summary>
            /// The filter timebase source under 8824 is a string, kept apart from the counter
            /// timebase source under 825.
            /// </summary>
            public void SetCOCtrTimebaseDigFltrTimebaseSrc(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<string>(8824, value, true, activeChannel);
                AddCOCtrTimebaseDigFltrTimebaseSrcRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseDigFltrTimebaseSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8824, activeChannel);
            }

            public void AddCOCtrTimebaseDigFltrTimebaseRateRequest(string activeChannel = "")
            {
                // The filter timebase rate uses 8825, one above the filter source at 8824.
                jsonTaskQueryManager.AddQueryAttribute(8825, activeChannel);
            }

            public void GetCOCtrTimebaseDigFltrTimebaseRate(string activeChannel, out double data)
            {
                // Reads 8825 as a double. The counter timebase rate is a different attribute, read
                // with 6338.
                data = jsonTaskQueryManager.GetAttributeValue<double>(8825, activeChannel);
            }

            public void AddCOCtrTimebaseDigFltrTimebaseRateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseDigFltrTimebaseRateRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllCOCtrTimebaseDigFltrTimebaseRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(8825);
            }

            /// <summary>
            /// The filter timebase rate, 8825, is a double. It is independent of the counter
            /// timebase rate, 6338.
            /// </summary>
            public void SetCOCtrTimebaseDigFltrTimebaseRate(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(8825, value, true, activeChannel);
                AddCOCtrTimebaseDigFltrTimebaseRateRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseDigFltrTimebaseRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8825, activeChannel);
            }

            public void AddCOCtrTimebaseDigSyncEnableRequest(string activeChannel = "")
            {
                // Digital synchronization enable is requested under 8826, with an int value type
                // like 8822.
                jsonTaskQueryManager.AddQueryAttribute(8826, activeChannel);
            }

            public void GetCOCtrTimebaseDigSyncEnable(string activeChannel, out int data)
            {
                // The int is returned unconverted, so any mapping to on or off is left to the
                // caller.
                data = jsonTaskQueryManager.GetAttributeValue<int>(8826, activeChannel);
            }

            public void AddCOCtrTimebaseDigSyncEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseDigSyncEnableRequest(channel);
                }
            }

            public Dictionary<string, int> GetAllCOCtrTimebaseDigSyncEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8826);
            }

            /// <summary>
            /// Attribute 8826 takes an int and forwards it without checking.
            /// </summary>
            public void SetCOCtrTimebaseDigSyncEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(8826, value, true, activeChannel);
                AddCOCtrTimebaseDigSyncEnableRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseDigSyncEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8826, activeChannel);
            }

            public void AddCOCountRequest(string activeChannel = "")
            {
                // The count is requested under 659. It is one of the three attributes whose Set
                // passes false as the flag.
                jsonTaskQueryManager.AddQueryAttribute(659, activeChannel);
            }

            public void GetCOCount(string activeChannel, out uint data)
            {
                // Reads 659 as a uint, matching the type that SetCOCount writes.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(659, activeChannel);
            }

            public void AddCOCountRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCountRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllCOCount()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(659);
            }

            /// <summary>
            /// Passes false as the third argument, unlike most Set methods in this class. Do not
            /// change it to true without checking what the configuration builder does with the
            /// flag.
            /// </summary>
            public void SetCOCount(string activeChannel, uint value)
            {
                // Example: SetCOCount("ctr0", 5) passes 5 with false for 659, and the next line
                // then registers 659 for ctr0, just as the true-flag Set methods do.
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(659, value, false, activeChannel);
                AddCOCountRequest(activeChannel);
            }

            public void ResetCOCount(string activeChannel)
            {
                // Removal does not depend on the flag. It passes only the id and channel, as every
                // Reset here does.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(659, activeChannel);
            }

            public void AddCOOutputStateRequest(string activeChannel = "")
            {
                // The output state is requested under 660 and read back as a Level1 enum.
                jsonTaskQueryManager.AddQueryAttribute(660, activeChannel);
            }

            public void GetCOOutputState(string activeChannel, out global::NationalInstruments.DAQmx.Api.Internal.Level1 data)
            {
                // Level1 has to stay the type argument in the Get, GetAll and Set calls for 660.
                data = jsonTaskQueryManager.GetAttributeValue<global::NationalInstruments.DAQmx.Api.Internal.Level1>(660, activeChannel);
            }

            public void AddCOOutputStateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOOutputStateRequest(channel);
                }
            }

            public Dictionary<string, Level1> GetAllCOOutputState()
            {
                return jsonTaskQueryManager.GetAttributeValues<global::NationalInstruments.DAQmx.Api.Internal.Level1>(660);
            }

            /// <summary>
            /// Also passes false, as SetCOCount does. The enum value is written under 660.
            /// </summary>
            public void SetCOOutputState(string activeChannel, global::NationalInstruments.DAQmx.Api.Internal.Level1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<global::NationalInstruments.DAQmx.Api.Internal.Level1>(660, value, false, activeChannel);
                // Even with the false flag, a read-back request for 660 is still registered
                // afterwards.
                AddCOOutputStateRequest(activeChannel);
            }

            public void ResetCOOutputState(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(660, activeChannel);
            }

            public void AddCOAutoIncrCntRequest(string activeChannel = "")
            {
                // The auto-increment count is requested under 661, directly after the false-flag
                // ids 659 and 660.
                jsonTaskQueryManager.AddQueryAttribute(661, activeChannel);
            }

            public void GetCOAutoIncrCnt(string activeChannel, out uint data)
            {
                // Reads 661 as a uint, the same type its Set writes.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(661, activeChannel);
            }

            public void AddCOAutoIncrCntRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOAutoIncrCntRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllCOAutoIncrCnt()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(661);
            }

            /// <summary>
            /// The auto-increment count, 661, passes true, unlike the neighboring 659 and 660.
            /// </summary>
            public void SetCOAutoIncrCnt(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(661, value, true, activeChannel);
                // Example: SetCOAutoIncrCnt("ctr0", 2) writes 2 under 661 with true and then
                // registers 661 for ctr0.
                AddCOAutoIncrCntRequest(activeChannel);
            }

            public void ResetCOAutoIncrCnt(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(661, activeChannel);
            }

            public void AddCOCtrTimebaseMasterTimebaseDivRequest(string activeChannel = "")
            {
                // The master timebase divisor is requested under 6339, one above the timebase rate
                // at 6338.
                jsonTaskQueryManager.AddQueryAttribute(6339, activeChannel);
            }

            public void GetCOCtrTimebaseMasterTimebaseDiv(string activeChannel, out uint data)
            {
                // Reads 6339 as a uint. A zero returned by the query manager is passed through as
                // is.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(6339, activeChannel);
            }

            public void AddCOCtrTimebaseMasterTimebaseDivRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOCtrTimebaseMasterTimebaseDivRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllCOCtrTimebaseMasterTimebaseDiv()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(6339);
            }

            /// <summary>
            /// The divisor is a uint, so zero is not rejected here and is forwarded to the
            /// configuration.
            /// </summary>
            public void SetCOCtrTimebaseMasterTimebaseDiv(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(6339, value, true, activeChannel);
                // Registers 6339 for this channel after the divisor is written.
                AddCOCtrTimebaseMasterTimebaseDivRequest(activeChannel);
            }

            public void ResetCOCtrTimebaseMasterTimebaseDiv(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6339, activeChannel);
            }
            public void AddCOPulseDoneRequest(string activeChannel = "")
            {
                // The pulse-done value is requested under 6414 as an int.
                jsonTaskQueryManager.AddQueryAttribute(6414, activeChannel);
            }

            public void GetCOPulseDone(string activeChannel, out int data)
            {
                // The int is assigned as returned. No boolean conversion is done here.
                data = jsonTaskQueryManager.GetAttributeValue<int>(6414, activeChannel);
            }

            public void AddCOPulseDoneRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOPulseDoneRequest(channel);
                }
            }

            public Dictionary<string, int> GetAllCOPulseDone()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6414);
            }

            /// <summary>
            /// The third of the three attributes written with false, along with 659 and 660.
            /// </summary>
            public void SetCOPulseDone(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(6414, value, false, activeChannel);
                // The request for 6414 is still registered after the false-flag write, as with 659
                // and 660.
                AddCOPulseDoneRequest(activeChannel);
            }

            public void ResetCOPulseDone(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6414, activeChannel);
            }

            public void AddCOEnableInitialDelayOnRetriggerRequest(string activeChannel = "")
            {
                // The retrigger initial-delay enable uses 11977, with an int value type.
                jsonTaskQueryManager.AddQueryAttribute(11977, activeChannel);
            }

            public void GetCOEnableInitialDelayOnRetrigger(string activeChannel, out int data)
            {
                // Returns the raw int for 11977. Callers map it to on or off themselves.
                data = jsonTaskQueryManager.GetAttributeValue<int>(11977, activeChannel);
            }

            public void AddCOEnableInitialDelayOnRetriggerRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    AddCOEnableInitialDelayOnRetriggerRequest(channel);
                }
            }

            public Dictionary<string, int> GetAllCOEnableInitialDelayOnRetrigger()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(11977);
            }

            /// <summary>
            /// Attribute 11977 takes an int value.
            /// </summary>
            public void SetCOEnableInitialDelayOnRetrigger(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(11977, value, true, activeChannel);
                // Example: SetCOEnableInitialDelayOnRetrigger("ctr0", 1) writes 1 under 11977 with
                // true and then registers 11977 for ctr0.
                AddCOEnableInitialDelayOnRetriggerRequest(activeChannel);
            }

            public void ResetCOEnableInitialDelayOnRetrigger(string activeChannel)
            {
                // Removes only the 11977 value. The delay amounts under 6332, 664 and 665 are
                // untouched.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(11977, activeChannel);
            }

            /// <summary>
            /// Only query methods are shown for attribute 10738. Values for it come from read-back,
            /// not from this class's configuration builder.
            /// </summary>
            public void AddCOConstrainedGenModeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10738, activeChannel);
            }

            public void GetCOConstrainedGenMode(string activeChannel, out global::NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode data)
            {
                // The ConstrainedGenMode type argument has to match the one used by
                // GetAllCOConstrainedGenMode for 10738.
                data = jsonTaskQueryManager.GetAttributeValue<global::NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode>(10738, activeChannel);
            }

            public void AddCOConstrainedGenModeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var channel in activeChannel)
                {
                    // Each element registers 10738 for one channel. These request overloads are
                    // the only path in this region that asks for 10738.
                    AddCOConstrainedGenModeRequest(channel);
                }
            }

            /// <summary>
            /// Like the other GetAll methods, this returns whatever the query manager gathered for
            /// 10738, keyed by string.
            /// </summary>
            public Dictionary<string, ConstrainedGenMode> GetAllCOConstrainedGenMode()
            {
                return jsonTaskQueryManager.GetAttributeValues<global::NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode>(10738);
            }
            #endregion
        }
    }
}
