using System;
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;
using Attributes = NationalInstruments.DAQmx.Internal.Id;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        #region Attribute sub-class for each attribute category

        public partial class ChannelAttributes
        {
            /// <summary>
            /// Get the value of and set the value of the CIFilterEnable [Boolean] attribute: reports whether DAQmx applies filtering to the channel.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIFilterEnable(string activeChannel, int value)
            {
                // Boolean attributes are carried as int here, so callers pass 0 or 1. The value
                // goes into the task configuration first, and then the same channel is queued for
                // read-back.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIFilterEnable, value, true, activeChannel);
                // Queuing the query straight after the set means a later GetCIFilterEnable-style
                // read for this channel has a request to answer. Keep the two calls in this order
                // so the request refers to the attribute that was just stored.
                AddCIFilterEnableRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIFilterEnable(string activeChannel)
            {
                // Reset only removes the entry from the task configuration. Any query queued
                // earlier by the setter stays queued, so a later read still asks for this
                // attribute.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIFilterEnable, activeChannel);
            }
            /// <summary>
            /// Specifies the lower cutoff frequency of the filter in Hertz.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIFilterFreqRequest(string activeChannel = "")
            {
                // An empty channel name, the default, addresses the base task rather than a named
                // channel. The same rule holds for every request method below.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIFilterFreq, activeChannel);
            }
            /// <summary>
            /// Specifies the lower cutoff frequency of the filter in Hertz.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIFilterFreq(string activeChannel, out double data)
            {
                // The value is taken from the query manager, not from the configuration builder. A
                // value set but not yet queried back is therefore not what this returns unless the
                // query manager already holds it.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIFilterFreq, activeChannel);
            }
            /// <summary>
            /// This overload queues one request per channel name, in enumeration order. An empty
            /// sequence queues nothing. A null sequence throws NullReferenceException at the
            /// foreach before anything is queued.
            /// </summary>
            public void AddCIFilterFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    // Each element goes through the single-channel overload, so an empty or null
                    // element addresses the base task just as a direct call would.
                    AddCIFilterFreqRequest(chan);
                }
            }
            /// <summary>
            /// This returns every value the query manager holds for this attribute as one
            /// dictionary keyed by channel string, instead of one channel at a time.
            /// </summary>
            public Dictionary<string, double> GetAllCIFilterFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIFilterFreq);
            }
            /// <summary>
            /// Get the value of and set the value of the CIFilterFreq [Double] attribute: specifies the lower cutoff frequency of the filter in Hertz.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIFilterFreq(string activeChannel, double value)
            {
                // This setter passes true as the third argument to AddChannelAttribute, as most
                // setters in this class do. CIFilterDelay, CICount, CIOutputState, CITCReached,
                // CINumPossiblyInvalidSamps and COOutputType pass false.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIFilterFreq, value, true, activeChannel);
                // This queues the read-back for the same channel string that was just configured,
                // including the empty base-task string.
                AddCIFilterFreqRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIFilterFreq(string activeChannel)
            {
                // This removes only the configuration entry and leaves any queued query in place.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIFilterFreq, activeChannel);
            }
            /// <summary>
            /// Specifies whether low-frequency and high-frequency signals are delayed equally before they reach the counter.
            /// 
            /// FilterResponse1.Linear specifies that low-frequency and high-frequency signals are delayed equally before they reach the counter.
            /// FilterResponse1.Minimum specifies that high-frequency signals are delayed a significant amount compared to low-frequency signals before they reach the counter.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIFilterResponseRequest(string activeChannel = "")
            {
                // The value is read back as FilterResponse1, so the stored value must map onto
                // that enum for the later get to succeed.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIFilterResponse, activeChannel);
            }
            /// <summary>
            /// Specifies whether low-frequency and high-frequency signals are delayed equally before they reach the counter.
            /// 
            /// FilterResponse1.Linear specifies that low-frequency and high-frequency signals are delayed equally before they reach the counter.
            /// FilterResponse1.Minimum specifies that high-frequency signals are delayed a significant amount compared to low-frequency signals before they reach the counter.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIFilterResponse(string activeChannel, out FilterResponse1 data)
            {
                // The generic type here must match the type used in GetAllCIFilterResponse. Both
                // use FilterResponse1.
                data = jsonTaskQueryManager.GetAttributeValue<FilterResponse1>(Attributes.CIFilterResponse, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel. An empty sequence queues nothing, and a null
            /// sequence throws before anything is queued.
            /// </summary>
            public void AddCIFilterResponseRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIFilterResponseRequest(chan);
                }
            }
            public Dictionary<string, FilterResponse1> GetAllCIFilterResponse()
            {
                return jsonTaskQueryManager.GetAttributeValues<FilterResponse1>(Attributes.CIFilterResponse);
            }
            /// <summary>
            /// Get the value of and set the value of the CIFilterResponse [FilterResponse1] attribute: specifies whether low-frequency and high-frequency signals are delayed equally before they reach the counter.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIFilterResponse(string activeChannel, FilterResponse1 value)
            {
                // The enum value is stored as given, and this code does not range-check it.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIFilterResponse, value, true, activeChannel);
                AddCIFilterResponseRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIFilterResponse(string activeChannel)
            {
                // Resetting does not clear the queued query for this attribute.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIFilterResponse, activeChannel);
            }
            /// <summary>
            /// Specifies the order of the filter when filtering is enabled with CICtrFilterEnable. Increasing the order can improve the filter response.
            /// 
            /// Valid Values:
            /// Specified values must be between 1 and 8 and cannot be zero.  (Default: DAQmx_DigFltr_Ordtttttt Timebase Ticks
            /// Specify the width of almost any digital pulse in terms of timebase ticks. If you use another measurement unit, NI-DAQmx converts the measurement into timebase ticks and stores that value. Reading this attribute always returns the value in timebase ticks. The timebase is determined by the COCtrTimebaseSrc attribute.  (Default: N/A).)
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIFilterOrderRequest(string activeChannel = "")
            {
                // This attribute is queried as uint. The summary states a valid range of 1 to 8,
                // but nothing here enforces it, so 0 or 9 is passed on unchanged.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIFilterOrder, activeChannel);
            }
            /// <summary>
            /// Specifies the order of the filter when filtering is enabled with CICtrFilterEnable. Increasing the order can improve the filter response.
            /// 
            /// Valid Values:
            /// Specified values must be between 1 and 8 and cannot be zero.  (Default: DAQmx_DigFltr_Ordtttttt Timebase Ticks
            /// Specify the width of almost any digital pulse in terms of timebase ticks. If you use another measurement unit, NI-DAQmx converts the measurement into timebase ticks and stores that value. Reading this attribute always returns the value in timebase ticks. The timebase is determined by the COCtrTimebaseSrc attribute.  (Default: N/A).)
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIFilterOrder(string activeChannel, out uint data)
            {
                // This reads back as uint, which matches the setter's parameter type.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CIFilterOrder, activeChannel);
            }
            /// <summary>
            /// This fans out to the single-channel overload. A null sequence throws
            /// NullReferenceException.
            /// </summary>
            public void AddCIFilterOrderRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIFilterOrderRequest(chan);
                }
            }
            public Dictionary<string, uint> GetAllCIFilterOrder()
            {
                // This gives the values for every channel queried for CIFilterOrder, keyed by
                // channel string.
                return jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CIFilterOrder);
            }
            /// <summary>
            /// Get the value of and set the value of the CIFilterOrder [UInt32] attribute: specifies the order of the filter when filtering is enabled with CICtrFilterEnable. Increasing the order can improve the filter response.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIFilterOrder(string activeChannel, uint value)
            {
                // There is no range check before storing, so any uint, including 0, reaches the
                // configuration.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIFilterOrder, value, true, activeChannel);
                // This queues read-back of the stored order for the same channel.
                AddCIFilterOrderRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIFilterOrder(string activeChannel)
            {
                // This removes the configuration entry only.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIFilterOrder, activeChannel);
            }
            /// <summary>
            /// Specifies the reference side filter delay.
            /// 
            /// Valid Values:
            /// Specified values must be between 1 and 8 and cannot be zero. Timebase Ticks
            /// Specify the width of almost any digital pulse in terms of timebase ticks. If you use another measurement unit, NI-DAQmx converts the measurement into timebase ticks and stores that value. Reading this attribute always returns the value in timebase ticks. The timebase is determined by the COCtrTimebaseSrc attribute. Microseconds
            /// Specify the width of almost any digital pulse in microseconds as a floating point number. If you use another measurement unit, NI-DAQmx converts the measurement into microseconds and stores that value. Reading this attribute always returns the value in microseconds.
            /// Ticks
            /// Specify the width of almost any digital pulse in ticks of the specified timebase as a floating point number. If you use another measurement unit, NI-DAQmx converts the measurement into ticks and stores that value. Reading this attribute always returns the value in ticks.  (Default: 0 Ticks).)
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIFilterDelayRequest(string activeChannel = "")
            {
                // The delay is queried as double, in whatever units CIFilterDelayUnits selects.
                // Set and read the units attribute as well, or the number has no fixed meaning.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIFilterDelay, activeChannel);
            }
            /// <summary>
            /// Specifies the reference side filter delay.
            /// 
            /// Valid Values:
            /// Specified values must be between 1 and 8 and cannot be zero. Timebase Ticks
            /// Specify the width of almost any digital pulse in terms of timebase ticks. If you use another measurement unit, NI-DAQmx converts the measurement into timebase ticks and stores that value. Reading this attribute always returns the value in timebase ticks. The timebase is determined by the COCtrTimebaseSrc attribute. Microseconds
            /// Specify the width of almost any digital pulse in microseconds as a floating point number. If you use another measurement unit, NI-DAQmx converts the measurement into microseconds and stores that value. Reading this attribute always returns the value in microseconds.
            /// Ticks
            /// Specify the width of almost any digital pulse in ticks of the specified timebase as a floating point number. If you use another measurement unit, NI-DAQmx converts the measurement into ticks and stores that value. Reading this attribute always returns the value in ticks.  (Default: 0 Ticks).)
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIFilterDelay(string activeChannel, out double data)
            {
                // This reads the delay as double. Its units come from CIFilterDelayUnits, not from
                // this call.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIFilterDelay, activeChannel);
            }
            /// <summary>
            /// This queues one delay request per channel. An empty sequence queues nothing.
            /// </summary>
            public void AddCIFilterDelayRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIFilterDelayRequest(chan);
                }
            }
            /// <summary>
            /// The values are returned per channel. Each one is in that channel's own
            /// CIFilterDelayUnits.
            /// </summary>
            public Dictionary<string, double> GetAllCIFilterDelay()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIFilterDelay);
            }
            /// <summary>
            /// Get the value of and set the value of the CIFilterDelay [Double] attribute: specifies the reference side filter delay.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIFilterDelay(string activeChannel, double value)
            {
                // Unlike most setters, this passes false as the third argument to
                // AddChannelAttribute.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIFilterDelay, value, false, activeChannel);
                // Read-back is still queued even though the third argument above differs.
                AddCIFilterDelayRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIFilterDelay(string activeChannel)
            {
                // This removes only the configured delay. The queued query stays.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIFilterDelay, activeChannel);
            }
            /// <summary>
            /// Specifies the units of CIFilterDelay.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIFilterDelayUnitsRequest(string activeChannel = "")
            {
                // The units are queried as DigitalWidthUnits4.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIFilterDelayUnits, activeChannel);
            }
            /// <summary>
            /// Specifies the units of CIFilterDelay.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIFilterDelayUnits(string activeChannel, out DigitalWidthUnits4 data)
            {
                // This reads the units enum. Pair it with GetCIFilterDelay to interpret the delay
                // number.
                data = jsonTaskQueryManager.GetAttributeValue<DigitalWidthUnits4>(Attributes.CIFilterDelayUnits, activeChannel);
            }
            /// <summary>
            /// This queues one units request per channel. A null sequence throws.
            /// </summary>
            public void AddCIFilterDelayUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIFilterDelayUnitsRequest(chan);
                }
            }
            public Dictionary<string, DigitalWidthUnits4> GetAllCIFilterDelayUnits()
            {
                // This returns the units for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<DigitalWidthUnits4>(Attributes.CIFilterDelayUnits);
            }
            /// <summary>
            /// Get the value of and set the value of the CIFilterDelayUnits [DigitalWidthUnits4] attribute: specifies the units of CIFilterDelay.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIFilterDelayUnits(string activeChannel, DigitalWidthUnits4 value)
            {
                // Changing the units does not rewrite a CIFilterDelay value already stored in the
                // configuration.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIFilterDelayUnits, value, true, activeChannel);
                // This queues read-back of the units for the same channel.
                AddCIFilterDelayUnitsRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIFilterDelayUnits(string activeChannel)
            {
                // This removes only the units entry.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIFilterDelayUnits, activeChannel);
            }
            /// <summary>
            /// Indicates the current value of the count register.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCICountRequest(string activeChannel = "")
            {
                // The count register is queried as uint.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICount, activeChannel);
            }
            /// <summary>
            /// Indicates the current value of the count register.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCICount(string activeChannel, out uint data)
            {
                // This reads the count as uint, the same type the setter takes.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CICount, activeChannel);
            }
            /// <summary>
            /// This queues one count request per channel.
            /// </summary>
            public void AddCICountRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCICountRequest(chan);
                }
            }
            public Dictionary<string, uint> GetAllCICount()
            {
                // This returns the counts for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CICount);
            }
            /// <summary>
            /// Get the value of and set the value of the CICount [UInt32] attribute: indicates the current value of the count register.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCICount(string activeChannel, uint value)
            {
                // This passes false as the third argument, like the other setters of
                // CIFilterDelay, CIOutputState, CITCReached, CINumPossiblyInvalidSamps and
                // COOutputType.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICount, value, false, activeChannel);
                // This queues read-back of the count for the same channel.
                AddCICountRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCICount(string activeChannel)
            {
                // This removes only the configured count.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CICount, activeChannel);
            }
            /// <summary>
            /// Indicates the current state of the external terminal of the counter.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIOutputStateRequest(string activeChannel = "")
            {
                // The output state is queried as Level1.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIOutputState, activeChannel);
            }
            /// <summary>
            /// Indicates the current state of the external terminal of the counter.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIOutputState(string activeChannel, out Level1 data)
            {
                // This reads the state as Level1.
                data = jsonTaskQueryManager.GetAttributeValue<Level1>(Attributes.CIOutputState, activeChannel);
            }
            /// <summary>
            /// This queues one state request per channel. An empty sequence queues nothing.
            /// </summary>
            public void AddCIOutputStateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIOutputStateRequest(chan);
                }
            }
            public Dictionary<string, Level1> GetAllCIOutputState()
            {
                // This returns the state for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<Level1>(Attributes.CIOutputState);
            }
            /// <summary>
            /// Get the value of and set the value of the CIOutputState [Level1] attribute: indicates the current state of the external terminal of the counter.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIOutputState(string activeChannel, Level1 value)
            {
                // This passes false as the third argument to AddChannelAttribute.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIOutputState, value, false, activeChannel);
                // This queues read-back of the state for the same channel.
                AddCIOutputStateRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIOutputState(string activeChannel)
            {
                // This removes only the configured state.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIOutputState, activeChannel);
            }
            /// <summary>
            /// Indicates whether the counter has reached terminal count.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCITCReachedRequest(string activeChannel = "")
            {
                // The attribute is Boolean but is queried as int.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CITCReached, activeChannel);
            }
            /// <summary>
            /// Indicates whether the counter has reached terminal count.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCITCReached(string activeChannel, out int data)
            {
                // This reads the value as int, so 0 and 1 stand for false and true.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CITCReached, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel. A null sequence throws.
            /// </summary>
            public void AddCITCReachedRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCITCReachedRequest(chan);
                }
            }
            public Dictionary<string, int> GetAllCITCReached()
            {
                // This returns int values for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CITCReached);
            }
            /// <summary>
            /// Get the value of and set the value of the CITCReached [Boolean] attribute: indicates whether the counter has reached terminal count.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCITCReached(string activeChannel, int value)
            {
                // This passes false as the third argument, and the value is an int standing for a
                // Boolean.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CITCReached, value, false, activeChannel);
                // This queues read-back for the same channel.
                AddCITCReachedRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCITCReached(string activeChannel)
            {
                // This removes only the configuration entry.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CITCReached, activeChannel);
            }
            /// <summary>
            /// Specifies the master timebase divisor when the counter uses a timebase other than its own internal timebase. Input signals are divided down in software by this value, so sample clocks must be available at the frequency of the master timebase divided by the master timebase divisor.
            /// 
            /// Valid Values:
            /// Values larger than 15 are valid only if the counter/timer has an HW v2.0 or greater.
            /// 
            /// Values larger than 15 cannot be used on 6602 boards with B Series FPGAs prior to 2.0.0f9.
            /// 
            /// Values larger than 15 cannot be used on X Series boards prior to Revision B.
            /// 
            /// Values larger than 15 cannot be used on any revision of 660x boards. (Default: N/A.)
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCICtrTimebaseMasterTimebaseDivRequest(string activeChannel = "")
            {
                // The divisor is queried as uint. The summary lists hardware limits above 15, and
                // none of them are checked here.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CICtrTimebaseMasterTimebaseDiv, activeChannel);
            }
            /// <summary>
            /// Specifies the master timebase divisor when the counter uses a timebase other than its own internal timebase. Input signals are divided down in software by this value, so sample clocks must be available at the frequency of the master timebase divided by the master timebase divisor.
            /// 
            /// Valid Values:
            /// Values larger than 15 are valid only if the counter/timer has an HW v2.0 or greater.
            /// 
            /// Values larger than 15 cannot be used on 6602 boards with B Series FPGAs prior to 2.0.0f9.
            /// 
            /// Values larger than 15 cannot be used on X Series boards prior to Revision B.
            /// 
            /// Values larger than 15 cannot be used on any revision of 660x boards. (Default: N/A.)
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCICtrTimebaseMasterTimebaseDiv(string activeChannel, out uint data)
            {
                // This reads the divisor as uint.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CICtrTimebaseMasterTimebaseDiv, activeChannel);
            }
            /// <summary>
            /// This queues one divisor request per channel.
            /// </summary>
            public void AddCICtrTimebaseMasterTimebaseDivRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCICtrTimebaseMasterTimebaseDivRequest(chan);
                }
            }
            public Dictionary<string, uint> GetAllCICtrTimebaseMasterTimebaseDiv()
            {
                // This returns the divisor for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CICtrTimebaseMasterTimebaseDiv);
            }
            /// <summary>
            /// Get the value of and set the value of the CICtrTimebaseMasterTimebaseDiv [UInt32] attribute: specifies the master timebase divisor when the counter uses a timebase other than its own internal timebase. Input signals are divided down in software by this value, so sample clocks must be available at the frequency of the master timebase divided by the master timebase divisor.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCICtrTimebaseMasterTimebaseDiv(string activeChannel, uint value)
            {
                // Any uint is stored as given, including values above 15 that the summary
                // restricts by hardware.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CICtrTimebaseMasterTimebaseDiv, value, true, activeChannel);
                // This queues read-back of the divisor for the same channel.
                AddCICtrTimebaseMasterTimebaseDivRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCICtrTimebaseMasterTimebaseDiv(string activeChannel)
            {
                // This removes only the configured divisor.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CICtrTimebaseMasterTimebaseDiv, activeChannel);
            }
            /// <summary>
            /// Specifies how the counter task behaves on a sample clock overrun. The counter can ignore the overrun, stop updating the measurement buffer, or postpone the sample clock until resources are available.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCISampClkOverrunBehaviorRequest(string activeChannel = "")
            {
                // The overrun behavior is queried as the SampClkOverrunBehavior enum.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CISampClkOverrunBehavior, activeChannel);
            }
            /// <summary>
            /// Specifies how the counter task behaves on a sample clock overrun. The counter can ignore the overrun, stop updating the measurement buffer, or postpone the sample clock until resources are available.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCISampClkOverrunBehavior(string activeChannel, out SampClkOverrunBehavior data)
            {
                // This reads the behavior enum.
                data = jsonTaskQueryManager.GetAttributeValue<SampClkOverrunBehavior>(Attributes.CISampClkOverrunBehavior, activeChannel);
            }
            /// <summary>
            /// This queues one behavior request per channel.
            /// </summary>
            public void AddCISampClkOverrunBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCISampClkOverrunBehaviorRequest(chan);
                }
            }
            public Dictionary<string, SampClkOverrunBehavior> GetAllCISampClkOverrunBehavior()
            {
                // This returns the behavior for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<SampClkOverrunBehavior>(Attributes.CISampClkOverrunBehavior);
            }
            /// <summary>
            /// Get the value of and set the value of the CISampClkOverrunBehavior [SampClkOverrunBehavior] attribute: specifies how the counter task behaves on a sample clock overrun. The counter can ignore the overrun, stop updating the measurement buffer, or postpone the sample clock until resources are available.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCISampClkOverrunBehavior(string activeChannel, SampClkOverrunBehavior value)
            {
                // The enum is stored as given, without validation.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CISampClkOverrunBehavior, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCISampClkOverrunBehaviorRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCISampClkOverrunBehavior(string activeChannel)
            {
                // This removes only the configured behavior.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CISampClkOverrunBehavior, activeChannel);
            }
            /// <summary>
            /// Specifies the value that the task returns when it detects and ends a sample clock overrun.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCISampClkOverrunSentinelValRequest(string activeChannel = "")
            {
                // The sentinel is queried as a signed int.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CISampClkOverrunSentinelVal, activeChannel);
            }
            /// <summary>
            /// Specifies the value that the task returns when it detects and ends a sample clock overrun.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCISampClkOverrunSentinelVal(string activeChannel, out int data)
            {
                // This reads the sentinel as int.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CISampClkOverrunSentinelVal, activeChannel);
            }
            /// <summary>
            /// This queues one sentinel request per channel.
            /// </summary>
            public void AddCISampClkOverrunSentinelValRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCISampClkOverrunSentinelValRequest(chan);
                }
            }
            public Dictionary<string, int> GetAllCISampClkOverrunSentinelVal()
            {
                // This returns the sentinel for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CISampClkOverrunSentinelVal);
            }
            /// <summary>
            /// Get the value of and set the value of the CISampClkOverrunSentinelVal [Int32] attribute: specifies the value that the task returns when it detects and ends a sample clock overrun.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCISampClkOverrunSentinelVal(string activeChannel, int value)
            {
                // Any int, including negative values, is stored as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CISampClkOverrunSentinelVal, value, true, activeChannel);
                // This queues read-back of the sentinel for the same channel.
                AddCISampClkOverrunSentinelValRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCISampClkOverrunSentinelVal(string activeChannel)
            {
                // This removes only the configured sentinel.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CISampClkOverrunSentinelVal, activeChannel);
            }
            /// <summary>
            /// Specifies whether to use a hardware mirror buffer, which enables more accurate period and semi-period measurements. Disable the mirror buffer to allow the counter to measure additional counter signal attributes, such as CIOutputState or CITCReached.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIMirrorBufferEnableRequest(string activeChannel = "")
            {
                // The attribute is Boolean but is queried as int.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIMirrorBufferEnable, activeChannel);
            }
            /// <summary>
            /// Specifies whether to use a hardware mirror buffer, which enables more accurate period and semi-period measurements. Disable the mirror buffer to allow the counter to measure additional counter signal attributes, such as CIOutputState or CITCReached.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIMirrorBufferEnable(string activeChannel, out int data)
            {
                // This reads the value as int, 0 or 1.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIMirrorBufferEnable, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCIMirrorBufferEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIMirrorBufferEnableRequest(chan);
                }
            }
            public Dictionary<string, int> GetAllCIMirrorBufferEnable()
            {
                // This returns the int values for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIMirrorBufferEnable);
            }
            /// <summary>
            /// Get the value of and set the value of the CIMirrorBufferEnable [Boolean] attribute: specifies whether to use a hardware mirror buffer, which enables more accurate period and semi-period measurements. Disable the mirror buffer to allow the counter to measure additional counter signal attributes, such as CIOutputState or CITCReached.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIMirrorBufferEnable(string activeChannel, int value)
            {
                // Unlike the other setters, this one only stores the value. It queues no read-back
                // request, so call AddCIMirrorBufferEnableRequest before relying on
                // GetCIMirrorBufferEnable.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIMirrorBufferEnable, value, true, activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIMirrorBufferEnable(string activeChannel)
            {
                // This removes only the configured value.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIMirrorBufferEnable, activeChannel);
            }
            /// <summary>
            /// Specifies the mirror buffer maximum allowable size.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIMirrorBufferMaxSizeRequest(string activeChannel = "")
            {
                // The maximum size is queried as uint.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIMirrorBufferMaxSize, activeChannel);
            }
            /// <summary>
            /// Specifies the mirror buffer maximum allowable size.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIMirrorBufferMaxSize(string activeChannel, out uint data)
            {
                // This reads the size as uint.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CIMirrorBufferMaxSize, activeChannel);
            }
            /// <summary>
            /// This queues one size request per channel.
            /// </summary>
            public void AddCIMirrorBufferMaxSizeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIMirrorBufferMaxSizeRequest(chan);
                }
            }
            public Dictionary<string, uint> GetAllCIMirrorBufferMaxSize()
            {
                // This returns the size for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CIMirrorBufferMaxSize);
            }
            /// <summary>
            /// Get the value of and set the value of the CIMirrorBufferMaxSize [UInt32] attribute: specifies the mirror buffer maximum allowable size.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIMirrorBufferMaxSize(string activeChannel, uint value)
            {
                // This stores the value only and queues no read-back request. Add the request
                // explicitly if the size is to be read back.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIMirrorBufferMaxSize, value, true, activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIMirrorBufferMaxSize(string activeChannel)
            {
                // This removes only the configured size.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIMirrorBufferMaxSize, activeChannel);
            }
            /// <summary>
            /// Specifies the data transfer mechanism for the channels you create in this task. For buffered counter measurement tasks, you can also configure this attribute on a per-line basis to override the task setting.
            /// 
            /// DMA transfers data using the device's DMA controllers without utilizing the CPU.
            /// 
            /// Interrupt interrupts the CPU when the device is ready to transfer data, so that the CPU can execute the transfer.
            /// 
            /// Programmed I/O transfers lead to decreased performance and are used when the device cannot perform hardware-timed operation. When using programmed I/O, the CPU polls the board for acquired samples. While executing software or using up CPU power creates overhead, programmed I/O is the slowest overall transfer method due to the polling being practically continuous. DataTransferMechanism.Dma and DataTransferMechanism.Interrupts are similar data transfer methods, which free resources to perform additional operations.
            /// 
            /// By default, DAQmx uses the fastest method supported by the device, depending on whether you specify interleaved or non-interleaved samples.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIDataXferMechRequest(string activeChannel = "")
            {
                // The transfer mechanism is queried as the DataTransferMechanism enum.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDataXferMech, activeChannel);
            }
            /// <summary>
            /// Specifies the data transfer mechanism for the channels you create in this task. For buffered counter measurement tasks, you can also configure this attribute on a per-line basis to override the task setting.
            /// 
            /// DMA transfers data using the device's DMA controllers without utilizing the CPU.
            /// 
            /// Interrupt interrupts the CPU when the device is ready to transfer data, so that the CPU can execute the transfer.
            /// 
            /// Programmed I/O transfers lead to decreased performance and are used when the device cannot perform hardware-timed operation. When using programmed I/O, the CPU polls the board for acquired samples. While executing software or using up CPU power creates overhead, programmed I/O is the slowest overall transfer method due to the polling being practically continuous. DataTransferMechanism.Dma and DataTransferMechanism.Interrupts are similar data transfer methods, which free resources to perform additional operations.
            /// 
            /// By default, DAQmx uses the fastest method supported by the device, depending on whether you specify interleaved or non-interleaved samples.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIDataXferMech(string activeChannel, out DataTransferMechanism data)
            {
                // This reads the mechanism enum.
                data = jsonTaskQueryManager.GetAttributeValue<DataTransferMechanism>(Attributes.CIDataXferMech, activeChannel);
            }
            /// <summary>
            /// This queues one mechanism request per channel.
            /// </summary>
            public void AddCIDataXferMechRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIDataXferMechRequest(chan);
                }
            }
            public Dictionary<string, DataTransferMechanism> GetAllCIDataXferMech()
            {
                // This returns the mechanism for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<DataTransferMechanism>(Attributes.CIDataXferMech);
            }
            /// <summary>
            /// Get the value of and set the value of the CIDataXferMech [DataTransferMechanism] attribute: specifies the data transfer mechanism for the channels you create in this task. For buffered counter measurement tasks, you can also configure this attribute on a per-line basis to override the task setting.
            /// 
            /// DMA transfers data using the device's DMA controllers without utilizing the CPU.
            /// 
            /// Interrupt interrupts the CPU when the device is ready to transfer data, so that the CPU can execute the transfer.
            /// 
            /// Programmed I/O transfers lead to decreased performance and are used when the device cannot perform hardware-timed operation. When using programmed I/O, the CPU polls the board for acquired samples. While executing software or using up CPU power creates overhead, programmed I/O is the slowest overall transfer method due to the polling being practically continuous. DataTransferMechanism.Dma and DataTransferMechanism.Interrupts are similar data transfer methods, which free resources to perform additional operations.
            /// 
            /// By default, DAQmx uses the fastest method supported by the device, depending on whether you specify interleaved or non-interleaved samples.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIDataXferMech(string activeChannel, DataTransferMechanism value)
            {
                // This stores the mechanism for the given channel, or for the base task when the
                // channel string is empty.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDataXferMech, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCIDataXferMechRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIDataXferMech(string activeChannel)
            {
                // This removes only the configured mechanism.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIDataXferMech, activeChannel);
            }
            /// <summary>
            /// Specifies under what condition the Data Transfer Request Signal on the device will be asserted, which will signal the DMA Controller on the device to move one sample of data.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIDataXferReqCondRequest(string activeChannel = "")
            {
                // The request condition is queried as InputDataTransferCondition.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDataXferReqCond, activeChannel);
            }
            /// <summary>
            /// Specifies under what condition the Data Transfer Request Signal on the device will be asserted, which will signal the DMA Controller on the device to move one sample of data.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIDataXferReqCond(string activeChannel, out InputDataTransferCondition data)
            {
                // This reads the condition enum.
                data = jsonTaskQueryManager.GetAttributeValue<InputDataTransferCondition>(Attributes.CIDataXferReqCond, activeChannel);
            }
            /// <summary>
            /// This queues one condition request per channel.
            /// </summary>
            public void AddCIDataXferReqCondRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIDataXferReqCondRequest(chan);
                }
            }
            public Dictionary<string, InputDataTransferCondition> GetAllCIDataXferReqCond()
            {
                // This returns the condition for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<InputDataTransferCondition>(Attributes.CIDataXferReqCond);
            }
            /// <summary>
            /// Get the value of and set the value of the CIDataXferReqCond [InputDataTransferCondition] attribute: specifies under what condition the Data Transfer Request Signal on the device will be asserted, which will signal the DMA Controller on the device to move one sample of data.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIDataXferReqCond(string activeChannel, InputDataTransferCondition value)
            {
                // The enum is stored as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDataXferReqCond, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCIDataXferReqCondRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIDataXferReqCond(string activeChannel)
            {
                // This removes only the configured condition.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIDataXferReqCond, activeChannel);
            }
            /// <summary>
            /// Specifies the maximum size of individual USB transfers.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIUsbXferReqSizeRequest(string activeChannel = "")
            {
                // The USB request size is queried as uint.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIUsbXferReqSize, activeChannel);
            }
            /// <summary>
            /// Specifies the maximum size of individual USB transfers.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIUsbXferReqSize(string activeChannel, out uint data)
            {
                // This reads the size as uint.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CIUsbXferReqSize, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCIUsbXferReqSizeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIUsbXferReqSizeRequest(chan);
                }
            }
            public Dictionary<string, uint> GetAllCIUsbXferReqSize()
            {
                // This returns the size for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CIUsbXferReqSize);
            }
            /// <summary>
            /// Get the value of and set the value of the CIUsbXferReqSize [UInt32] attribute: specifies the maximum size of individual USB transfers.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIUsbXferReqSize(string activeChannel, uint value)
            {
                // Any uint, including 0, is stored as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIUsbXferReqSize, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCIUsbXferReqSizeRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIUsbXferReqSize(string activeChannel)
            {
                // This removes only the configured size.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIUsbXferReqSize, activeChannel);
            }
            /// <summary>
            /// Specifies the number of outstanding requests.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIUsbXferReqCountRequest(string activeChannel = "")
            {
                // The request count is queried as uint.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIUsbXferReqCount, activeChannel);
            }
            /// <summary>
            /// Specifies the number of outstanding requests.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIUsbXferReqCount(string activeChannel, out uint data)
            {
                // This reads the count as uint.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CIUsbXferReqCount, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCIUsbXferReqCountRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIUsbXferReqCountRequest(chan);
                }
            }
            public Dictionary<string, uint> GetAllCIUsbXferReqCount()
            {
                // This returns the count for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CIUsbXferReqCount);
            }
            /// <summary>
            /// Get the value of and set the value of the CIUsbXferReqCount [UInt32] attribute: specifies the number of outstanding requests.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIUsbXferReqCount(string activeChannel, uint value)
            {
                // Any uint is stored as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIUsbXferReqCount, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCIUsbXferReqCountRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIUsbXferReqCount(string activeChannel)
            {
                // This removes only the configured count.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIUsbXferReqCount, activeChannel);
            }
            /// <summary>
            /// Specifies whether to interpret reads and writes as direct accesses (1) or through the PCIe DMA device FIFOs (0).
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIMemMapEnableRequest(string activeChannel = "")
            {
                // The attribute is Boolean but is queried as int, 1 or 0 as the summary describes.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIMemMapEnable, activeChannel);
            }
            /// <summary>
            /// Specifies whether to interpret reads and writes as direct accesses (1) or through the PCIe DMA device FIFOs (0).
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIMemMapEnable(string activeChannel, out int data)
            {
                // This reads the value as int.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIMemMapEnable, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCIMemMapEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIMemMapEnableRequest(chan);
                }
            }
            public Dictionary<string, int> GetAllCIMemMapEnable()
            {
                // This returns the int values for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIMemMapEnable);
            }
            /// <summary>
            /// Get the value of and set the value of the CIMemMapEnable [Boolean] attribute: specifies whether to interpret reads and writes as direct accesses (1) or through the PCIe DMA device FIFOs (0).
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIMemMapEnable(string activeChannel, int value)
            {
                // The int is stored as given, without limiting it to 0 or 1.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIMemMapEnable, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCIMemMapEnableRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIMemMapEnable(string activeChannel)
            {
                // This removes only the configured value.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIMemMapEnable, activeChannel);
            }
            /// <summary>
            /// Indicates the number of samples that the counter cannot read correctly due to excessively high update rate. This condition generates the DAQmxWarningCounterOverflow warning. This attribute does not apply if you take a single (non-continuous) counter measurement.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCINumPossiblyInvalidSampsRequest(string activeChannel = "")
            {
                // The count is queried as uint.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CINumPossiblyInvalidSamps, activeChannel);
            }
            /// <summary>
            /// Indicates the number of samples that the counter cannot read correctly due to excessively high update rate. This condition generates the DAQmxWarningCounterOverflow warning. This attribute does not apply if you take a single (non-continuous) counter measurement.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCINumPossiblyInvalidSamps(string activeChannel, out uint data)
            {
                // This reads the count as uint.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CINumPossiblyInvalidSamps, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCINumPossiblyInvalidSampsRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCINumPossiblyInvalidSampsRequest(chan);
                }
            }
            public Dictionary<string, uint> GetAllCINumPossiblyInvalidSamps()
            {
                // This returns the count for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CINumPossiblyInvalidSamps);
            }
            /// <summary>
            /// Get the value of and set the value of the CINumPossiblyInvalidSamps [UInt32] attribute: indicates the number of samples that the counter cannot read correctly due to excessively high update rate. This condition generates the DAQmxWarningCounterOverflow warning. This attribute does not apply if you take a single (non-continuous) counter measurement.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCINumPossiblyInvalidSamps(string activeChannel, uint value)
            {
                // This passes false as the third argument to AddChannelAttribute.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CINumPossiblyInvalidSamps, value, false, activeChannel);
                // This queues read-back for the same channel.
                AddCINumPossiblyInvalidSampsRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCINumPossiblyInvalidSamps(string activeChannel)
            {
                // This removes only the configured value.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CINumPossiblyInvalidSamps, activeChannel);
            }
            /// <summary>
            /// This attribute indicates what to do to prevent counting the same edge twice when counting multiple signals in a task. Pausing the counter task can cause it to skip edges. Enable the duplicate count prevention feature to prevent this condition.
            /// 
            /// NI-DAQmx will increase the sample clock rate temporarily to do the duplicate check. The largest sample clock source signal it will support is 12.5 MHz (80ns period).
            /// 
            /// When the duplicate count prevention feature is enabled, the CICountEdges would not increment at all whereas the CIMax of the task can update continuously.  For example, if you specify a CIMeasType of CIMeasType.Period, and specify a CIPeriodUnits of CIPeriodUnits.Ticks, then CIMax will continuously report the maximum number of ticks between any two edges seen so far, even if the task isn't started. Duplicate count prevention can affect the number of samples reported by the task. Additionally, Duplicate count prevention impacts the maximum input frequency that can be counted. If duplicate count prevention is enabled, DAQmx supports a maximum input frequency of 120 MHz. In duplicate count prevention mode, if the task has timing mode TimingMode.Triggered, any stage restart will cause loss of DAQmx synchronization and result in miscounts.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIDupCountPreventRequest(string activeChannel = "")
            {
                // The attribute is Boolean but is queried as int.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIDupCountPrevention, activeChannel);
            }
            /// <summary>
            /// This attribute indicates what to do to prevent counting the same edge twice when counting multiple signals in a task. Pausing the counter task can cause it to skip edges. Enable the duplicate count prevention feature to prevent this condition.
            /// 
            /// NI-DAQmx will increase the sample clock rate temporarily to do the duplicate check. The largest sample clock source signal it will support is 12.5 MHz (80ns period).
            /// 
            /// When the duplicate count prevention feature is enabled, the CICountEdges would not increment at all whereas the CIMax of the task can update continuously.  For example, if you specify a CIMeasType of CIMeasType.Period, and specify a CIPeriodUnits of CIPeriodUnits.Ticks, then CIMax will continuously report the maximum number of ticks between any two edges seen so far, even if the task isn't started. Duplicate count prevention can affect the number of samples reported by the task. Additionally, Duplicate count prevention impacts the maximum input frequency that can be counted. If duplicate count prevention is enabled, DAQmx supports a maximum input frequency of 120 MHz. In duplicate count prevention mode, if the task has timing mode TimingMode.Triggered, any stage restart will cause loss of DAQmx synchronization and result in miscounts.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIDupCountPrevent(string activeChannel, out int data)
            {
                // This reads the value as int, 0 or 1.
                data = jsonTaskQueryManager.GetAttributeValue<int>(Attributes.CIDupCountPrevention, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCIDupCountPreventRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIDupCountPreventRequest(chan);
                }
            }
            public Dictionary<string, int> GetAllCIDupCountPrevent()
            {
                // This returns the int values for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<int>(Attributes.CIDupCountPrevention);
            }
            /// <summary>
            /// Get the value of and set the value of the CIDupCountPrevent [Boolean] attribute: This attribute indicates what to do to prevent counting the same edge twice when counting multiple signals in a task. Pausing the counter task can cause it to skip edges. Enable the duplicate count prevention feature to prevent this condition.
            /// 
            /// NI-DAQmx will increase the sample clock rate temporarily to do the duplicate check. The largest sample clock source signal it will support is 12.5 MHz (80ns period).
            /// 
            /// When the duplicate count prevention feature is enabled, the CICountEdges would not increment at all whereas the CIMax of the task can update continuously.  For example, if you specify a CIMeasType of CIMeasType.Period, and specify a CIPeriodUnits of CIPeriodUnits.Ticks, then CIMax will continuously report the maximum number of ticks between any two edges seen so far, even if the task isn't started. Duplicate count prevention can affect the number of samples reported by the task. Additionally, Duplicate count prevention impacts the maximum input frequency that can be counted. If duplicate count prevention is enabled, DAQmx supports a maximum input frequency of 120 MHz. In duplicate count prevention mode, if the task has timing mode TimingMode.Triggered, any stage restart will cause loss of DAQmx synchronization and result in miscounts.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIDupCountPrevent(string activeChannel, int value)
            {
                // The int is stored as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIDupCountPrevention, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCIDupCountPreventRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIDupCountPrevent(string activeChannel)
            {
                // This removes only the configured value.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIDupCountPrevention, activeChannel);
            }
            /// <summary>
            /// Specifies a divisor for the counter's source terminal. The counter counts pulses of the source divided by the prescaler. To take a period, semi-period, frequency, or pulse width measurement with a 2-signal edge-counting method using prescaling, you must employ a prescaler divisor that is a multiple of the ratio between the two input signals.
            /// 
            /// Setting this value to 1 disables it, and the counter takes the specified measurement on unscaled input signals.
            /// 
            /// While configuring the task, you can set CIPrescaler only to 1, 2, 4, and 8. Setting CIPrescaler to any other value causes you to receive an error when you start the task.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIPrescalerRequest(string activeChannel = "")
            {
                // The prescaler is queried as uint. The summary allows only 1, 2, 4 and 8, and
                // nothing here checks that.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIPrescaler, activeChannel);
            }
            /// <summary>
            /// Specifies a divisor for the counter's source terminal. The counter counts pulses of the source divided by the prescaler. To take a period, semi-period, frequency, or pulse width measurement with a 2-signal edge-counting method using prescaling, you must employ a prescaler divisor that is a multiple of the ratio between the two input signals.
            /// 
            /// Setting this value to 1 disables it, and the counter takes the specified measurement on unscaled input signals.
            /// 
            /// While configuring the task, you can set CIPrescaler only to 1, 2, 4, and 8. Setting CIPrescaler to any other value causes you to receive an error when you start the task.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIPrescaler(string activeChannel, out uint data)
            {
                // This reads the prescaler as uint.
                data = jsonTaskQueryManager.GetAttributeValue<uint>(Attributes.CIPrescaler, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCIPrescalerRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIPrescalerRequest(chan);
                }
            }
            public Dictionary<string, uint> GetAllCIPrescaler()
            {
                // This returns the prescaler for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<uint>(Attributes.CIPrescaler);
            }
            /// <summary>
            /// Get the value of and set the value of the CIPrescaler [UInt32] attribute: specifies a divisor for the counter's source terminal. The counter counts pulses of the source divided by the prescaler. To take a period, semi-period, frequency, or pulse width measurement with a 2-signal edge-counting method using prescaling, you must employ a prescaler divisor that is a multiple of the ratio between the two input signals.
            /// 
            /// Setting this value to 1 disables it, and the counter takes the specified measurement on unscaled input signals.
            /// 
            /// While configuring the task, you can set CIPrescaler only to 1, 2, 4, and 8. Setting CIPrescaler to any other value causes you to receive an error when you start the task.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIPrescaler(string activeChannel, uint value)
            {
                // Any uint is stored as given. Per the summary, a value such as 3 is accepted here
                // and only fails when the task starts.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIPrescaler, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCIPrescalerRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIPrescaler(string activeChannel)
            {
                // This removes only the configured prescaler.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIPrescaler, activeChannel);
            }
            /// <summary>
            /// Specifies the longest measurement period, in seconds, you expect to measure with the task. A low value can improve measurement accuracy and decrease measurement time, while a high value can improve lower-frequency measurement accuracy and increase measurement time.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCIMaxMeasPeriodRequest(string activeChannel = "")
            {
                // The period in seconds is queried as double.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.CIMaxMeasPeriod, activeChannel);
            }
            /// <summary>
            /// Specifies the longest measurement period, in seconds, you expect to measure with the task. A low value can improve measurement accuracy and decrease measurement time, while a high value can improve lower-frequency measurement accuracy and increase measurement time.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCIMaxMeasPeriod(string activeChannel, out double data)
            {
                // This reads the period as double.
                data = jsonTaskQueryManager.GetAttributeValue<double>(Attributes.CIMaxMeasPeriod, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCIMaxMeasPeriodRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCIMaxMeasPeriodRequest(chan);
                }
            }
            public Dictionary<string, double> GetAllCIMaxMeasPeriod()
            {
                // This returns the period for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<double>(Attributes.CIMaxMeasPeriod);
            }
            /// <summary>
            /// Get the value of and set the value of the CIMaxMeasPeriod [Double] attribute: specifies the longest measurement period, in seconds, you expect to measure with the task. A low value can improve measurement accuracy and decrease measurement time, while a high value can improve lower-frequency measurement accuracy and increase measurement time.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCIMaxMeasPeriod(string activeChannel, double value)
            {
                // Any double is stored as given, without checking the sign or for NaN.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.CIMaxMeasPeriod, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCIMaxMeasPeriodRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCIMaxMeasPeriod(string activeChannel)
            {
                // This removes only the configured period.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.CIMaxMeasPeriod, activeChannel);
            }
            /// <summary>
            /// Specifies how the counter generates the pulses.
            /// 
            /// dax.COOutputType.Pulse.Time creates pulses with the interval of the high period and the low period determined by the rates of each, depending on the settings of the COPulseTimeInitialDelay, COPulseHighTime, and COPulseLowTime attributes.
            /// 
            /// COOutputType.Pulse.Ticks creates pulses with the interval of the high period and the low period determined by the number of timebase ticks, depending on the settings of the COPulseTicksInitialDelay, COPulseHighTicks, and COPulseLowTicks attributes.
            /// 
            /// COOutputType.Pulse.Frequency creates pulses with a programmable interval and 50% duty cycle, depending on the settings of the COPulseFreq and COPulseFreqInitialDelay attributes.COOutputType.Toggle causes the counter to toggle the logic level of the output for each timebase transition.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCOOutputTypeRequest(string activeChannel = "")
            {
                // The output type is queried as the COOutputType enum.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.COOutputType, activeChannel);
            }
            /// <summary>
            /// Specifies how the counter generates the pulses.
            /// 
            /// dax.COOutputType.Pulse.Time creates pulses with the interval of the high period and the low period determined by the rates of each, depending on the settings of the COPulseTimeInitialDelay, COPulseHighTime, and COPulseLowTime attributes.
            /// 
            /// COOutputType.Pulse.Ticks creates pulses with the interval of the high period and the low period determined by the number of timebase ticks, depending on the settings of the COPulseTicksInitialDelay, COPulseHighTicks, and COPulseLowTicks attributes.
            /// 
            /// COOutputType.Pulse.Frequency creates pulses with a programmable interval and 50% duty cycle, depending on the settings of the COPulseFreq and COPulseFreqInitialDelay attributes.COOutputType.Toggle causes the counter to toggle the logic level of the output for each timebase transition.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCOOutputType(string activeChannel, out COOutputType data)
            {
                // This reads the output type enum.
                data = jsonTaskQueryManager.GetAttributeValue<COOutputType>(Attributes.COOutputType, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCOOutputTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCOOutputTypeRequest(chan);
                }
            }
            public Dictionary<string, COOutputType> GetAllCOOutputType()
            {
                // This returns the output type for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<COOutputType>(Attributes.COOutputType);
            }
            /// <summary>
            /// Get the value of and set the value of the COOutputType [COOutputType] attribute: specifies how the counter generates the pulses.
            /// 
            /// dax.COOutputType.Pulse.Time creates pulses with the interval of the high period and the low period determined by the rates of each, depending on the settings of the COPulseTimeInitialDelay, COPulseHighTime, and COPulseLowTime attributes.
            /// 
            /// COOutputType.Pulse.Ticks creates pulses with the interval of the high period and the low period determined by the number of timebase ticks, depending on the settings of the COPulseTicksInitialDelay, COPulseHighTicks, and COPulseLowTicks attributes.
            /// 
            /// COOutputType.Pulse.Frequency creates pulses with a programmable interval and 50% duty cycle, depending on the settings of the COPulseFreq and COPulseFreqInitialDelay attributes.COOutputType.Toggle causes the counter to toggle the logic level of the output for each timebase transition.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCOOutputType(string activeChannel, COOutputType value)
            {
                // This passes false as the third argument to AddChannelAttribute.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.COOutputType, value, false, activeChannel);
                // This queues read-back for the same channel.
                AddCOOutputTypeRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCOOutputType(string activeChannel)
            {
                // This removes only the configured output type.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.COOutputType, activeChannel);
            }
            /// <summary>
            /// Specifies the idle state of the counter output terminal. If you use the task timing mode Finite or Continuous, the counter returns the terminal to the idle state when the counter finishes generating pulses. If you use the task timing mode Implicit, the counter returns the terminal to the idle state when you stop the task.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCOPulseIdleStateRequest(string activeChannel = "")
            {
                // The idle state is queried as Level1.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.COPulseIdleState, activeChannel);
            }
            /// <summary>
            /// Specifies the idle state of the counter output terminal. If you use the task timing mode Finite or Continuous, the counter returns the terminal to the idle state when the counter finishes generating pulses. If you use the task timing mode Implicit, the counter returns the terminal to the idle state when you stop the task.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCOPulseIdleState(string activeChannel, out Level1 data)
            {
                // This reads the idle state as Level1.
                data = jsonTaskQueryManager.GetAttributeValue<Level1>(Attributes.COPulseIdleState, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCOPulseIdleStateRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCOPulseIdleStateRequest(chan);
                }
            }
            public Dictionary<string, Level1> GetAllCOPulseIdleState()
            {
                // This returns the idle state for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<Level1>(Attributes.COPulseIdleState);
            }
            /// <summary>
            /// Get the value of and set the value of the COPulseIdleState [Level1] attribute: specifies the idle state of the counter output terminal. If you use the task timing mode Finite or Continuous, the counter returns the terminal to the idle state when the counter finishes generating pulses. If you use the task timing mode Implicit, the counter returns the terminal to the idle state when you stop the task.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCOPulseIdleState(string activeChannel, Level1 value)
            {
                // The enum is stored as given.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.COPulseIdleState, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCOPulseIdleStateRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCOPulseIdleState(string activeChannel)
            {
                // This removes only the configured idle state.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.COPulseIdleState, activeChannel);
            }
            /// <summary>
            /// Specifies where to generate the pulses on the device. Specify the name of a terminal where there is a pulse to generate an internal output signal. By default, NI-DAQmx uses the standard pulse terminal as the terminal where NI-DAQmx generates the pulses.  [Name of a terminal residing on the chassis where the module is installed] By default, NI-DAQmx uses the backplane pulse as the terminal where NI-DAQmx generates the pulses.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCOPulseTermRequest(string activeChannel = "")
            {
                // The terminal name is queried as a string.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.COPulseTerm, activeChannel);
            }
            /// <summary>
            /// Specifies where to generate the pulses on the device. Specify the name of a terminal where there is a pulse to generate an internal output signal. By default, NI-DAQmx uses the standard pulse terminal as the terminal where NI-DAQmx generates the pulses.  [Name of a terminal residing on the chassis where the module is installed] By default, NI-DAQmx uses the backplane pulse as the terminal where NI-DAQmx generates the pulses.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCOPulseTerm(string activeChannel, out string data)
            {
                // This reads the terminal name as a string.
                data = jsonTaskQueryManager.GetAttributeValue<string>(Attributes.COPulseTerm, activeChannel);
            }
            /// <summary>
            /// This queues one request per channel.
            /// </summary>
            public void AddCOPulseTermRequest(IEnumerable<string> activeChannel)
            {
                foreach (var chan in activeChannel)
                {
                    AddCOPulseTermRequest(chan);
                }
            }
            public Dictionary<string, string> GetAllCOPulseTerm()
            {
                // This returns the terminal name for every queried channel.
                return jsonTaskQueryManager.GetAttributeValues<string>(Attributes.COPulseTerm);
            }
            /// <summary>
            /// Get the value of and set the value of the COPulseTerm [String] attribute: specifies where to generate the pulses on the device. Specify the name of a terminal where there is a pulse to generate an internal output signal. By default, NI-DAQmx uses the standard pulse terminal as the terminal where NI-DAQmx generates the pulses.  [Name of a terminal residing on the chassis where the module is installed] By default, NI-DAQmx uses the backplane pulse as the terminal where NI-DAQmx generates the pulses.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void SetCOPulseTerm(string activeChannel, string value)
            {
                // The terminal string is stored as given, without validating the name.
                jsonTaskConfigurationBuilder.AddChannelAttribute(Attributes.COPulseTerm, value, true, activeChannel);
                // This queues read-back for the same channel.
                AddCOPulseTermRequest(activeChannel);
            }
            /// <summary>
            /// Set attribute value back to driver default
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is reseted.</param>
            public void ResetCOPulseTerm(string activeChannel)
            {
                // This removes only the configured terminal.
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(Attributes.COPulseTerm, activeChannel);
            }
            /// <summary>
            /// Specifies the units in which to define output pulses when you set the COPulseWidthUnits attribute to Seconds.
            /// </summary>
			/// <param name= "activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            public void AddCOPulseTimeUnitsRequest(string activeChannel = "")
            {
                // The units are queried as TimeUnits2.
                jsonTaskQueryManager.AddQueryAttribute(Attributes.COPulseTimeUnits, activeChannel);
            }
            /// <summary>
            /// Specifies the units in which to define output pulses when you set the COPulseWidthUnits attribute to Seconds.
            /// </summary>
            /// <param name="activeChannel">Specifies the active channel which is being Set with attribute value. If empty string or null string is given then the base task is set with the value.</param>
            /// <param name="data">Returns the value that you set for this attribute.</param>
            public void GetCOPulseTimeUnits(string activeChannel, out TimeUnits2 data)
            {
                // This reads the units enum as TimeUnits2.
                data = jsonTaskQueryManager.GetAttributeValue<TimeUnits2>(Attributes.COPulseTimeUnits, activeChannel);
            }
        }
        #endregion
    }
}
