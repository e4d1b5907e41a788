/*
 * Stores, clears and reads back per-channel analog-input settings for attenuation, analog lowpass
 * and notch filtering, digital filtering, general filtering and thermocouple lead offset. Each
 * setting owns one numeric attribute key, and every method for that setting passes the same key to
 * one of two shared fields. Setters record a typed value for a channel in
 * jsonTaskConfigurationBuilder, and resetters remove that entry. Request methods register the key
 * and channel with jsonTaskQueryManager, and getters read typed values back from it. Most setters
 * also queue a read request for the same channel right after writing, but four setters only write.
 */
using System.Collections.Generic;
using NationalInstruments;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Api.Internal;
using NationalInstruments.Lumberjack;
using NationalInstruments.RuntimeSerialization;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    //------------------------------------------------------------------------------
    // Section contains methods for interacting with task attributes
    //------------------------------------------------------------------------------
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
			
            /// <summary>
            /// Writes the channel's value under key 12146, then queues a read request for that key
            /// on the same channel through the single-channel request overload. The value is an int
            /// rather than a bool, so this method passes on any integer unchanged. Like every
            /// setter in this file, it passes the literal true as the third argument to
            /// AddChannelAttribute.
            /// </summary>
            public void SetAIOpenThrmcplDetectEnable(string activeChannel, int value)
            {
                // The attribute is recorded before the read request is queued, so the
                // configuration entry and the query registration use the same channel string.
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(12146, value, true, activeChannel);
                AddAIOpenThrmcplDetectEnableRequest(activeChannel);
            }

            /// <summary>
            /// Removes only the configured entry for key 12146 on this channel. A read request
            /// queued earlier by the setter stays registered with jsonTaskQueryManager, because
            /// nothing here touches the query side.
            /// </summary>
            public void ResetAIOpenThrmcplDetectEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12146, activeChannel);
            }

    
            /// <summary>
            /// Registers key 12216 for one channel with the query manager; no value is written.
            /// When the argument is omitted, the declared default string is forwarded unchanged,
            /// and this method attaches no meaning of its own to it.
            /// </summary>
            public void AddAIThrmcplLeadOffsetVoltageRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12216, activeChannel);
            }

            /// <summary>
            /// Reads the value for key 12216 and this channel from the query manager as a double
            /// and returns it through the out parameter. Any conversion or failure for an unknown
            /// channel happens inside GetAttributeValue, not here.
            /// </summary>
            public void GetAIThrmcplLeadOffsetVoltage(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12216, activeChannel);
            }

            /// <summary>
            /// Fans out to the single-channel overload once per element, in enumeration order. For
            /// example, ["ch0", "ch1", "ch0"] makes three AddQueryAttribute calls: (12216, "ch0"),
            /// (12216, "ch1") and (12216, "ch0"). Repeats are forwarded, not filtered. An empty
            /// sequence adds nothing, and a null sequence throws when foreach starts. The call
            /// inside the loop resolves to the string overload, because a string is an
            /// IEnumerable&lt;char&gt;, not an IEnumerable&lt;string&gt;.
            /// </summary>
            public void AddAIThrmcplLeadOffsetVoltageRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIThrmcplLeadOffsetVoltageRequest(channel);
                }
            }

            /// <summary>
            /// Returns the query manager's string-keyed dictionary of double values for key 12216
            /// in one call. Use this instead of calling the single-channel getter once per channel.
            /// </summary>
            public Dictionary<string, double> GetAllAIThrmcplLeadOffsetVoltage()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12216);
            }

            /// <summary>
            /// Records the lead offset voltage for the channel, then queues a read request for key
            /// 12216 on that channel. For example, SetAIThrmcplLeadOffsetVoltage("ch0", 0.5) calls
            /// AddChannelAttribute&lt;double&gt;(12216, 0.5, true, "ch0") and then
            /// AddQueryAttribute(12216, "ch0"). The double is not range-checked here.
            /// </summary>
            public void SetAIThrmcplLeadOffsetVoltage(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12216, value, true, activeChannel);
                AddAIThrmcplLeadOffsetVoltageRequest(activeChannel);
            }

            /// <summary>
            /// Clears only the configured entry. Any read request for key 12216 queued by earlier
            /// setter or request calls remains in the query manager.
            /// </summary>
            public void ResetAIThrmcplLeadOffsetVoltage(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12216, activeChannel);
            }


            /// <summary>
            /// Queues key 6144 for one channel. The attenuation units are read back as the
            /// GainUnits1 enum, not as a number.
            /// </summary>
            public void AddAIAttenUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6144, activeChannel);
            }

            /// <summary>
            /// The type argument GainUnits1 tells the query manager which type to produce for key
            /// 6144. Reading this key with a different type argument elsewhere would not match the
            /// setter's type.
            /// </summary>
            public void GetAIAttenUnits(string activeChannel, out GainUnits1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<GainUnits1>(6144, activeChannel);
            }

            /// <summary>
            /// Calls the single-channel overload once per element, including repeats. An empty
            /// sequence leaves the query manager unchanged.
            /// </summary>
            public void AddAIAttenUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIAttenUnitsRequest(channel);
                }
            }

            /// <summary>
            /// Returns the string-keyed GainUnits1 dictionary that the query manager holds for key
            /// 6144.
            /// </summary>
            public Dictionary<string, GainUnits1> GetAllAIAttenUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<GainUnits1>(6144);
            }


            /// <summary>
            /// Unlike most setters in this file, this one only writes the configuration entry. It
            /// queues no read request for key 6144. A caller that wants the units back must call
            /// AddAIAttenUnitsRequest itself.
            /// </summary>
            public void SetAIAttenUnits(string activeChannel, GainUnits1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<GainUnits1>(6144, value, true, activeChannel);
            }

            /// <summary>
            /// Removes only the key 6144 entry for the channel. The query side is untouched.
            /// </summary>
            public void ResetAIAttenUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6144, activeChannel);
            }

            /// <summary>
            /// Queues key 6145 for one channel. Key 6145 is the attenuation value, which is
            /// separate from the units under 6144, so each key needs its own request.
            /// </summary>
            public void AddAIAttenRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6145, activeChannel);
            }

            /// <summary>
            /// Reads the attenuation for key 6145 and this channel as a double through the out
            /// parameter.
            /// </summary>
            public void GetAIAtten(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6145, activeChannel);
            }

            /// <summary>
            /// Forwards each channel to the single-channel request overload in enumeration order.
            /// </summary>
            public void AddAIAttenRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIAttenRequest(channel);
                }
            }

            /// <summary>
            /// Returns the query manager's string-keyed dictionary of double values for key 6145.
            /// </summary>
            public Dictionary<string, double> GetAllAIAtten()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6145);
            }

            /// <summary>
            /// Writes the attenuation and then queues its read request. For example,
            /// SetAIAtten("ch1", 10.0) calls AddChannelAttribute&lt;double&gt;(6145, 10.0, true,
            /// "ch1") and then AddQueryAttribute(6145, "ch1"). Setting the value does not set or
            /// queue the units under key 6144.
            /// </summary>
            public void SetAIAtten(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6145, value, true, activeChannel);
                AddAIAttenRequest(activeChannel);
            }

            /// <summary>
            /// Clears the key 6145 configuration for the channel and leaves any key 6144 units
            /// entry in place.
            /// </summary>
            public void ResetAIAtten(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6145, activeChannel);
            }

            /// <summary>
            /// Queues key 10888 for one channel. This key is separate from the attenuation key
            /// 6145, and the two are read and written independently.
            /// </summary>
            public void AddAIProbeAttenRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10888, activeChannel);
            }

            /// <summary>
            /// Reads key 10888 for the channel as a double.
            /// </summary>
            public void GetAIProbeAtten(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(10888, activeChannel);
            }

            /// <summary>
            /// Iterates the channels and queues key 10888 for each one.
            /// </summary>
            public void AddAIProbeAttenRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIProbeAttenRequest(channel);
                }
            }

            /// <summary>
            /// Returns the query manager's string-keyed dictionary of double values for key 10888.
            /// </summary>
            public Dictionary<string, double> GetAllAIProbeAtten()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(10888);
            }

            /// <summary>
            /// Records the probe attenuation, then queues its read request for the same channel.
            /// The double is stored as given, with no check for zero or negative values in this
            /// method.
            /// </summary>
            public void SetAIProbeAtten(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(10888, value, true, activeChannel);
                AddAIProbeAttenRequest(activeChannel);
            }

            /// <summary>
            /// Removes the key 10888 entry from the configuration builder only.
            /// </summary>
            public void ResetAIProbeAtten(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10888, activeChannel);
            }


            /// <summary>
            /// Queues key 6146 for one channel. This enable flag is read back as an int, like the
            /// other enable keys here.
            /// </summary>
            public void AddAILowpassEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6146, activeChannel);
            }

            /// <summary>
            /// Reads the lowpass enable for key 6146 as an int through the out parameter.
            /// </summary>
            public void GetAILowpassEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6146, activeChannel);
            }

            public void AddAILowpassEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAILowpassEnableRequest(channel);
                }
            }

            /// <summary>
            /// Returns the string-keyed int dictionary for key 6146.
            /// </summary>
            public Dictionary<string, int> GetAllAILowpassEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6146);
            }

            /// <summary>
            /// Writes the lowpass enable as an int and queues its read request. Because the type is
            /// int, values other than 0 and 1 are accepted here and passed on unchanged.
            /// </summary>
            public void SetAILowpassEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(6146, value, true, activeChannel);
                AddAILowpassEnableRequest(activeChannel);
            }

            public void ResetAILowpassEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6146, activeChannel);
            }

            /// <summary>
            /// Queues key 6147, the analog lowpass cutoff frequency, for one channel. This key is
            /// separate from the digital-filter cutoff key 12481.
            /// </summary>
            public void AddAILowpassCutoffFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6147, activeChannel);
            }

            /// <summary>
            /// Reads key 6147 for the channel as a double.
            /// </summary>
            public void GetAILowpassCutoffFreq(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6147, activeChannel);
            }

            public void AddAILowpassCutoffFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAILowpassCutoffFreqRequest(channel);
                }
            }

            /// <summary>
            /// Returns the string-keyed double dictionary for key 6147.
            /// </summary>
            public Dictionary<string, double> GetAllAILowpassCutoffFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6147);
            }

            /// <summary>
            /// Records the cutoff frequency and queues its read request. The frequency is written
            /// even if the channel's lowpass enable under key 6146 has never been set.
            /// </summary>
            public void SetAILowpassCutoffFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6147, value, true, activeChannel);
                AddAILowpassCutoffFreqRequest(activeChannel);
            }

            public void ResetAILowpassCutoffFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6147, activeChannel);
            }

            /// <summary>
            /// Queues key 6148 for one channel. Its value type is FilterType1, not the FilterType2
            /// used by the digital filter type under key 12478.
            /// </summary>
            public void AddAILowpassTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6148, activeChannel);
            }

            /// <summary>
            /// Reads key 6148 as FilterType1. FilterType1 and FilterType2 are distinct types, so a
            /// value read here cannot be passed to SetAIDigFltrType without a conversion.
            /// </summary>
            public void GetAILowpassType(string activeChannel, out FilterType1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<FilterType1>(6148, activeChannel);
            }

            public void AddAILowpassTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAILowpassTypeRequest(channel);
                }
            }

            /// <summary>
            /// Returns the string-keyed FilterType1 dictionary for key 6148.
            /// </summary>
            public Dictionary<string, FilterType1> GetAllAILowpassType()
            {
                return jsonTaskQueryManager.GetAttributeValues<FilterType1>(6148);
            }

            /// <summary>
            /// Write-only setter. It records key 6148 and queues no read request, unlike the cutoff
            /// frequency setter above.
            /// </summary>
            public void SetAILowpassType(string activeChannel, FilterType1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<FilterType1>(6148, value, true, activeChannel);
            }

            public void ResetAILowpassType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6148, activeChannel);
            }

            /// <summary>
            /// Queues key 6149 for one channel. The order is read back as an unsigned integer.
            /// </summary>
            public void AddAILowpassOrderRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6149, activeChannel);
            }

            /// <summary>
            /// Reads key 6149 as a uint through the out parameter.
            /// </summary>
            public void GetAILowpassOrder(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(6149, activeChannel);
            }

            public void AddAILowpassOrderRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAILowpassOrderRequest(channel);
                }
            }

            /// <summary>
            /// Returns the string-keyed uint dictionary for key 6149.
            /// </summary>
            public Dictionary<string, uint> GetAllAILowpassOrder()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(6149);
            }

            /// <summary>
            /// Write-only setter for key 6149. Because the parameter is a uint, a caller holding a
            /// signed int needs an explicit cast, and zero is accepted here.
            /// </summary>
            public void SetAILowpassOrder(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(6149, value, true, activeChannel);
            }

            public void ResetAILowpassOrder(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6149, activeChannel);
            }

            /// <summary>
            /// Starts four consecutive keys, 6276 to 6279, that make up the switched-capacitor
            /// clock settings. Each key keeps its own request, get, set and reset methods, so
            /// configuring one key does not queue the others.
            /// </summary>
            public void AddAILowpassSwitchCapClkSrcRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6276, activeChannel);
            }

            /// <summary>
            /// Reads key 6276 as the SourceSelection type.
            /// </summary>
            public void GetAILowpassSwitchCapClkSrc(string activeChannel, out SourceSelection data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<SourceSelection>(6276, activeChannel);
            }

            public void AddAILowpassSwitchCapClkSrcRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAILowpassSwitchCapClkSrcRequest(channel);
                }
            }

            /// <summary>
            /// Returns the string-keyed SourceSelection dictionary for key 6276.
            /// </summary>
            public Dictionary<string, SourceSelection> GetAllAILowpassSwitchCapClkSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<SourceSelection>(6276);
            }

            /// <summary>
            /// Records the clock source selection and queues its read request. It does not set the
            /// external clock frequency or dividers under keys 6277 to 6279.
            /// </summary>
            public void SetAILowpassSwitchCapClkSrc(string activeChannel, SourceSelection value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<SourceSelection>(6276, value, true, activeChannel);
                AddAILowpassSwitchCapClkSrcRequest(activeChannel);
            }

            public void ResetAILowpassSwitchCapClkSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6276, activeChannel);
            }

            public void AddAILowpassSwitchCapExtClkFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6277, activeChannel);
            }

            /// <summary>
            /// Reads the external clock frequency for key 6277 as a double.
            /// </summary>
            public void GetAILowpassSwitchCapExtClkFreq(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6277, activeChannel);
            }

            public void AddAILowpassSwitchCapExtClkFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAILowpassSwitchCapExtClkFreqRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllAILowpassSwitchCapExtClkFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6277);
            }

            /// <summary>
            /// Writes key 6277 and queues its read request for the same channel. The frequency is
            /// not validated here.
            /// </summary>
            public void SetAILowpassSwitchCapExtClkFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6277, value, true, activeChannel);
                AddAILowpassSwitchCapExtClkFreqRequest(activeChannel);
            }

            public void ResetAILowpassSwitchCapExtClkFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6277, activeChannel);
            }

            public void AddAILowpassSwitchCapExtClkDivRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6278, activeChannel);
            }

            /// <summary>
            /// Reads the external clock divider for key 6278 as a uint.
            /// </summary>
            public void GetAILowpassSwitchCapExtClkDiv(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(6278, activeChannel);
            }

            public void AddAILowpassSwitchCapExtClkDivRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAILowpassSwitchCapExtClkDivRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllAILowpassSwitchCapExtClkDiv()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(6278);
            }

            /// <summary>
            /// Records the external clock divider and queues its read request. A divisor of zero
            /// passes through this method unchecked, because no arithmetic on the value happens
            /// here.
            /// </summary>
            public void SetAILowpassSwitchCapExtClkDiv(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(6278, value, true, activeChannel);
                AddAILowpassSwitchCapExtClkDivRequest(activeChannel);
            }

            public void ResetAILowpassSwitchCapExtClkDiv(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6278, activeChannel);
            }

            public void AddAILowpassSwitchCapOutClkDivRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6279, activeChannel);
            }

            /// <summary>
            /// Reads the output clock divider for key 6279 as a uint.
            /// </summary>
            public void GetAILowpassSwitchCapOutClkDiv(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(6279, activeChannel);
            }

            public void AddAILowpassSwitchCapOutClkDivRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAILowpassSwitchCapOutClkDivRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllAILowpassSwitchCapOutClkDiv()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(6279);
            }

            /// <summary>
            /// Writes key 6279 and queues its read request. Together with key 6278, this gives two
            /// independent divider entries per channel.
            /// </summary>
            public void SetAILowpassSwitchCapOutClkDiv(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(6279, value, true, activeChannel);
                AddAILowpassSwitchCapOutClkDivRequest(activeChannel);
            }

            public void ResetAILowpassSwitchCapOutClkDiv(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6279, activeChannel);
            }


            /// <summary>
            /// Queues key 6159 for one channel. The notch enable is read back as an int.
            /// </summary>
            public void AddAINotchEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6159, activeChannel);
            }

            /// <summary>
            /// Reads key 6159 as an int.
            /// </summary>
            public void GetAINotchEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6159, activeChannel);
            }

            public void AddAINotchEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAINotchEnableRequest(channel);
                }
            }

            /// <summary>
            /// Returns the string-keyed int dictionary for key 6159.
            /// </summary>
            public Dictionary<string, int> GetAllAINotchEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6159);
            }

            /// <summary>
            /// Write-only setter. It records key 6159 without queuing a read request, which matches
            /// SetAIAttenUnits, SetAILowpassType and SetAILowpassOrder.
            /// </summary>
            public void SetAINotchEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(6159, value, true, activeChannel);
            }

            public void ResetAINotchEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6159, activeChannel);
            }


            /// <summary>
            /// Starts the digital filter keys, which run consecutively from 12477 to 12487. Every
            /// setter in this group queues a read request for its own key after writing.
            /// </summary>
            public void AddAIDigFltrEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12477, activeChannel);
            }

            /// <summary>
            /// Reads the digital filter enable for key 12477 as an int.
            /// </summary>
            public void GetAIDigFltrEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12477, activeChannel);
            }

            public void AddAIDigFltrEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrEnableRequest(channel);
                }
            }

            public Dictionary<string, int> GetAllAIDigFltrEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12477);
            }

            /// <summary>
            /// Writes the digital filter enable and queues its read request. Settings under keys
            /// 12478 to 12487 can still be written when this enable is zero, because nothing here
            /// checks the enable.
            /// </summary>
            public void SetAIDigFltrEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(12477, value, true, activeChannel);
                AddAIDigFltrEnableRequest(activeChannel);
            }

            public void ResetAIDigFltrEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12477, activeChannel);
            }

            public void AddAIDigFltrTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12478, activeChannel);
            }

            /// <summary>
            /// Reads key 12478 as FilterType2.
            /// </summary>
            public void GetAIDigFltrType(string activeChannel, out FilterType2 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<FilterType2>(12478, activeChannel);
            }

            public void AddAIDigFltrTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrTypeRequest(channel);
                }
            }

            public Dictionary<string, FilterType2> GetAllAIDigFltrType()
            {
                return jsonTaskQueryManager.GetAttributeValues<FilterType2>(12478);
            }

            /// <summary>
            /// Records the digital filter type as FilterType2 and queues its read request. The type
            /// does not limit which frequency keys below can be set.
            /// </summary>
            public void SetAIDigFltrType(string activeChannel, FilterType2 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<FilterType2>(12478, value, true, activeChannel);
                AddAIDigFltrTypeRequest(activeChannel);
            }

            public void ResetAIDigFltrType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12478, activeChannel);
            }

            public void AddAIDigFltrResponseRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12479, activeChannel);
            }

            /// <summary>
            /// FilterResponse is written with its full namespace, so the compiler resolves it to
            /// the NationalInstruments.DAQmx.Api.Internal type for key 12479.
            /// </summary>
            public void GetAIDigFltrResponse(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.FilterResponse data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.FilterResponse>(12479, activeChannel);
            }

            public void AddAIDigFltrResponseRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrResponseRequest(channel);
                }
            }

            /// <summary>
            /// Returns the string-keyed dictionary for key 12479, typed with the same fully
            /// qualified FilterResponse.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.FilterResponse> GetAllAIDigFltrResponse()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.FilterResponse>(12479);
            }

            /// <summary>
            /// Writes key 12479 with the fully qualified FilterResponse type and queues its read
            /// request.
            /// </summary>
            public void SetAIDigFltrResponse(string activeChannel, NationalInstruments.DAQmx.Api.Internal.FilterResponse value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<NationalInstruments.DAQmx.Api.Internal.FilterResponse>(12479, value, true, activeChannel);
                AddAIDigFltrResponseRequest(activeChannel);
            }

            public void ResetAIDigFltrResponse(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12479, activeChannel);
            }

            public void AddAIDigFltrOrderRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12480, activeChannel);
            }

            /// <summary>
            /// Reads the digital filter order for key 12480 as a uint.
            /// </summary>
            public void GetAIDigFltrOrder(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(12480, activeChannel);
            }

            public void AddAIDigFltrOrderRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrOrderRequest(channel);
                }
            }

            public Dictionary<string, uint> GetAllAIDigFltrOrder()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(12480);
            }

            /// <summary>
            /// Records the order as a uint and queues its read request. Zero is accepted by this
            /// method.
            /// </summary>
            public void SetAIDigFltrOrder(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(12480, value, true, activeChannel);
                AddAIDigFltrOrderRequest(activeChannel);
            }

            public void ResetAIDigFltrOrder(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12480, activeChannel);
            }

            public void AddAIDigFltrLowpassCutoffFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12481, activeChannel);
            }

            /// <summary>
            /// Reads key 12481, the digital lowpass cutoff, as a double. This is a different key
            /// from the analog cutoff 6147.
            /// </summary>
            public void GetAIDigFltrLowpassCutoffFreq(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12481, activeChannel);
            }

            public void AddAIDigFltrLowpassCutoffFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrLowpassCutoffFreqRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllAIDigFltrLowpassCutoffFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12481);
            }

            /// <summary>
            /// Writes key 12481 and queues its read request.
            /// </summary>
            public void SetAIDigFltrLowpassCutoffFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12481, value, true, activeChannel);
                AddAIDigFltrLowpassCutoffFreqRequest(activeChannel);
            }

            public void ResetAIDigFltrLowpassCutoffFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12481, activeChannel);
            }

            public void AddAIDigFltrHighpassCutoffFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12482, activeChannel);
            }

            /// <summary>
            /// Reads key 12482, the digital highpass cutoff, as a double.
            /// </summary>
            public void GetAIDigFltrHighpassCutoffFreq(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12482, activeChannel);
            }

            public void AddAIDigFltrHighpassCutoffFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrHighpassCutoffFreqRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllAIDigFltrHighpassCutoffFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12482);
            }

            /// <summary>
            /// Writes key 12482 and queues its read request. Nothing here compares it with the
            /// lowpass cutoff under key 12481.
            /// </summary>
            public void SetAIDigFltrHighpassCutoffFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12482, value, true, activeChannel);
                AddAIDigFltrHighpassCutoffFreqRequest(activeChannel);
            }

            public void ResetAIDigFltrHighpassCutoffFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12482, activeChannel);
            }

            public void AddAIDigFltrBandpassCenterFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12483, activeChannel);
            }

            /// <summary>
            /// Reads key 12483, the bandpass center frequency, as a double.
            /// </summary>
            public void GetAIDigFltrBandpassCenterFreq(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12483, activeChannel);
            }

            public void AddAIDigFltrBandpassCenterFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrBandpassCenterFreqRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllAIDigFltrBandpassCenterFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12483);
            }

            /// <summary>
            /// Writes key 12483 and queues its read request. The width under key 12484 is set
            /// separately.
            /// </summary>
            public void SetAIDigFltrBandpassCenterFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12483, value, true, activeChannel);
                AddAIDigFltrBandpassCenterFreqRequest(activeChannel);
            }

            public void ResetAIDigFltrBandpassCenterFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12483, activeChannel);
            }

            public void AddAIDigFltrBandpassWidthRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12484, activeChannel);
            }

            /// <summary>
            /// Reads key 12484, the bandpass width, as a double.
            /// </summary>
            public void GetAIDigFltrBandpassWidth(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12484, activeChannel);
            }

            public void AddAIDigFltrBandpassWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrBandpassWidthRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllAIDigFltrBandpassWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12484);
            }

            /// <summary>
            /// Writes key 12484 and queues its read request for the same channel.
            /// </summary>
            public void SetAIDigFltrBandpassWidth(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12484, value, true, activeChannel);
                AddAIDigFltrBandpassWidthRequest(activeChannel);
            }

            public void ResetAIDigFltrBandpassWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12484, activeChannel);
            }

            public void AddAIDigFltrNotchCenterFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12485, activeChannel);
            }

            /// <summary>
            /// Reads key 12485, the notch center frequency, as a double. This is separate from the
            /// analog notch enable under key 6159.
            /// </summary>
            public void GetAIDigFltrNotchCenterFreq(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12485, activeChannel);
            }

            public void AddAIDigFltrNotchCenterFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrNotchCenterFreqRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllAIDigFltrNotchCenterFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12485);
            }

            /// <summary>
            /// Writes key 12485 and queues its read request.
            /// </summary>
            public void SetAIDigFltrNotchCenterFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12485, value, true, activeChannel);
                AddAIDigFltrNotchCenterFreqRequest(activeChannel);
            }

            public void ResetAIDigFltrNotchCenterFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12485, activeChannel);
            }

            public void AddAIDigFltrNotchWidthRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12486, activeChannel);
            }

            /// <summary>
            /// Reads key 12486, the notch width, as a double.
            /// </summary>
            public void GetAIDigFltrNotchWidth(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12486, activeChannel);
            }

            public void AddAIDigFltrNotchWidthRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrNotchWidthRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllAIDigFltrNotchWidth()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12486);
            }

            /// <summary>
            /// Writes key 12486 and queues its read request.
            /// </summary>
            public void SetAIDigFltrNotchWidth(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12486, value, true, activeChannel);
                AddAIDigFltrNotchWidthRequest(activeChannel);
            }

            public void ResetAIDigFltrNotchWidth(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12486, activeChannel);
            }

            /// <summary>
            /// Queues key 12487 for one channel. This is the only key in this file whose value is
            /// an array.
            /// </summary>
            public void AddAIDigFltrCoeffRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12487, activeChannel);
            }

            /// <summary>
            /// Reads key 12487 as a double array. The array returned is whatever reference
            /// GetAttributeValue produces, and this method does not copy it.
            /// </summary>
            public void GetAIDigFltrCoeff(string activeChannel, out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(12487, activeChannel);
            }

            public void AddAIDigFltrCoeffRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIDigFltrCoeffRequest(channel);
                }
            }

            /// <summary>
            /// Returns a string-keyed dictionary whose values are double arrays for key 12487.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIDigFltrCoeff()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(12487);
            }

            /// <summary>
            /// Passes the caller's array reference to AddChannelAttribute without copying or
            /// checking it, so a null or empty array reaches the builder as is. It then queues a
            /// read request for key 12487 on the same channel.
            /// </summary>
            public void SetAIDigFltrCoeff(string activeChannel, double[] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double[]>(12487, value, true, activeChannel);
                AddAIDigFltrCoeffRequest(activeChannel);
            }

            public void ResetAIDigFltrCoeff(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12487, activeChannel);
            }


            /// <summary>
            /// Queues key 12659 for one channel. Keys 12659 to 12661 form a filter group separate
            /// from the digital filter keys.
            /// </summary>
            public void AddAIFilterEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12659, activeChannel);
            }

            /// <summary>
            /// Reads key 12659 as an int.
            /// </summary>
            public void GetAIFilterEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12659, activeChannel);
            }

            public void AddAIFilterEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIFilterEnableRequest(channel);
                }
            }

            public Dictionary<string, int> GetAllAIFilterEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12659);
            }

            /// <summary>
            /// Writes the filter enable as an int and queues its read request for the same channel.
            /// </summary>
            public void SetAIFilterEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(12659, value, true, activeChannel);
                AddAIFilterEnableRequest(activeChannel);
            }

            public void ResetAIFilterEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12659, activeChannel);
            }

            public void AddAIFilterFreqRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12660, activeChannel);
            }

            /// <summary>
            /// Reads key 12660 as a double.
            /// </summary>
            public void GetAIFilterFreq(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12660, activeChannel);
            }

            public void AddAIFilterFreqRequest(IEnumerable<string> activeChannel)
            {
                foreach (string channel in activeChannel)
                {
                    AddAIFilterFreqRequest(channel);
                }
            }

            public Dictionary<string, double> GetAllAIFilterFreq()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12660);
            }

            /// <summary>
            /// Records the filter frequency under key 12660 and queues its read request. The value
            /// is not range-checked.
            /// </summary>
            public void SetAIFilterFreq(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12660, value, true, activeChannel);
                AddAIFilterFreqRequest(activeChannel);
            }

            public void ResetAIFilterFreq(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12660, activeChannel);
            }

            /// <summary>
            /// Queues key 12661 for one channel with the query manager. Like the other request
            /// methods, it only registers the key and writes no configuration value.
            /// </summary>
            public void AddAIFilterResponseRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12661, activeChannel);
            }
        }
    }
}
