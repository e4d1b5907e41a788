/*
 * Exposes channel attributes of a task as groups of methods, each group tying one numeric
 * attribute identifier to one value type. Reads go through jsonTaskQueryManager. Request methods
 * queue an identifier for a channel, and the Get and GetAll methods pull typed values back, either
 * for one channel or as a dictionary keyed by string. Writes go through
 * jsonTaskConfigurationBuilder. Set stores a value for a channel and then queues a read request
 * for that same channel. Reset removes the stored value and does not touch the query manager, so a
 * request queued earlier stays in place.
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
            /// Works through the sequence in order and passes each element to the single-channel
            /// overload. An empty sequence queues nothing. A repeated name is passed on once per
            /// occurrence, so whether it is queued twice depends on the query manager. A null
            /// sequence makes the foreach throw NullReferenceException before any request is
            /// queued.
            /// </summary>
            public void AddAIRosetteStrainGageStrainChansRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					// Overload resolution picks the string overload because channel is a string,
					// so this call does not recurse into the IEnumerable overload. Every other
					// fan-out method in this file relies on the same rule.
					AddAIRosetteStrainGageStrainChansRequest(channel);
				}
			}

			public Dictionary<string, string[]> GetAllAIRosetteStrainGageStrainChans()
			{
				// Returns whatever dictionary the query manager holds for identifier 12283, with
				// string-array values. This method queues nothing itself, so the entries come from
				// requests made earlier through the request methods or Set.
				return jsonTaskQueryManager.GetAttributeValues<string[]>(12283);
			}

			public void SetAIRosetteStrainGageStrainChans(string activeChannel, string[] value)
			{
				// This is the only setter in the file that passes false as the third argument to
				// AddChannelAttribute. Every other setter passes true. The flag's effect is
				// decided inside the builder, so copying another group's setter into this one
				// would change that argument.
				jsonTaskConfigurationBuilder.AddChannelAttribute(12283, value, false, activeChannel);
				// The request is queued on every call, even when the channel was already
				// requested, so each Set call reaches the query manager once.
				AddAIRosetteStrainGageStrainChansRequest(activeChannel);
			}

			public void ResetAIRosetteStrainGageStrainChans(string activeChannel)
			{
				// Only the configuration entry for this channel is removed from the builder. A
				// read request already queued through Set or a request method stays with the query
				// manager.
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(12283, activeChannel);
			}

			/// <summary>
			/// The optional parameter defaults to the empty string. A caller who omits the channel
			/// hands exactly that value to AddQueryAttribute, and the query manager decides what it
			/// selects.
			/// </summary>
			public void AddAIRosetteStrainGageRosetteMeasTypeRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(12285, activeChannel);
			}

			public void GetAIRosetteStrainGageRosetteMeasType(string activeChannel, out StrainGageRosetteMeasurementType data)
			{
				// The getter returns through an out parameter rather than a return value. The type
				// argument matches the out type, so turning the stored value into
				// StrainGageRosetteMeasurementType happens inside GetAttributeValue, not here.
				data = jsonTaskQueryManager.GetAttributeValue<StrainGageRosetteMeasurementType>(12285, activeChannel);
			}

			public void AddAIRosetteStrainGageRosetteMeasTypeRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					// This is the same fan-out as the strain-channels group. Passing ["a", "b"]
					// makes two calls in that order, one for "a" and then one for "b".
					AddAIRosetteStrainGageRosetteMeasTypeRequest(channel);
				}
			}

			public Dictionary<string, StrainGageRosetteMeasurementType> GetAllAIRosetteStrainGageRosetteMeasType()
			{
				// The dictionary's value type must match the type used by
				// GetAIRosetteStrainGageRosetteMeasType and SetAIRosetteStrainGageRosetteMeasType
				// for identifier 12285. All three name the same enum.
				return jsonTaskQueryManager.GetAttributeValues<StrainGageRosetteMeasurementType>(12285);
			}

			public void SetAIRosetteStrainGageRosetteMeasType(string activeChannel, StrainGageRosetteMeasurementType value)
			{
				// The enum value goes to the builder as the enum type itself. Any conversion to a
				// stored form happens in AddChannelAttribute.
				jsonTaskConfigurationBuilder.AddChannelAttribute(12285, value, true, activeChannel);
				AddAIRosetteStrainGageRosetteMeasTypeRequest(activeChannel);
			}

			public void ResetAIRosetteStrainGageRosetteMeasType(string activeChannel)
			{
				// Example: calling SetAIRosetteStrainGageRosetteMeasType("x", v) and then
				// ResetAIRosetteStrainGageRosetteMeasType("x") leaves identifier 12285 removed
				// from the builder for "x". It is still queued for "x" in the query manager.
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(12285, activeChannel);
			}

			public void AddAIResistanceUnitsRequest(string activeChannel = "")
			{
				// Identifier 2389 appears in all five resistance-units methods. Changing it in one
				// place and not the others would split the set, reset and query paths across
				// different attributes.
				jsonTaskQueryManager.AddQueryAttribute(2389, activeChannel);
			}

			public void GetAIResistanceUnits(string activeChannel, out ResistanceUnits1 data)
			{
				// The value is typed as ResistanceUnits1, and the setter and GetAll use the same
				// type, so a value written by SetAIResistanceUnits is read back under the same
				// enum.
				data = jsonTaskQueryManager.GetAttributeValue<ResistanceUnits1>(2389, activeChannel);
			}

			public void AddAIResistanceUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIResistanceUnitsRequest(channel);
				}
			}

			public Dictionary<string, ResistanceUnits1> GetAllAIResistanceUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<ResistanceUnits1>(2389);
			}

			public void SetAIResistanceUnits(string activeChannel, ResistanceUnits1 value)
			{
				// The write comes before the request. As a result, even when AddChannelAttribute
				// throws, the read request is not queued for a channel whose value was never
				// stored.
				jsonTaskConfigurationBuilder.AddChannelAttribute(2389, value, true, activeChannel);
				AddAIResistanceUnitsRequest(activeChannel);
			}

			public void ResetAIResistanceUnits(string activeChannel)
			{
				// Reset takes no value and uses only the identifier and channel to find the entry
				// in the builder.
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(2389, activeChannel);
			}

			public void AddAIFreqUnitsRequest(string activeChannel = "")
			{
				// This is the frequency-units request, identifier 2054. The frequency threshold,
				// hysteresis and auto-range groups below each use their own identifier, so
				// requesting one does not request the others.
				jsonTaskQueryManager.AddQueryAttribute(2054, activeChannel);
			}

			public void GetAIFreqUnits(string activeChannel, out FrequencyUnits data)
			{
				// The value is read under the FrequencyUnits type for identifier 2054. What the
				// query manager returns for a channel never requested is decided inside
				// GetAttributeValue.
				data = jsonTaskQueryManager.GetAttributeValue<FrequencyUnits>(2054, activeChannel);
			}

			public void AddAIFreqUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIFreqUnitsRequest(channel);
				}
			}

			public Dictionary<string, FrequencyUnits> GetAllAIFreqUnits()
			{
				// The returned dictionary holds FrequencyUnits values, keyed by string, for
				// identifier 2054.
				return jsonTaskQueryManager.GetAttributeValues<FrequencyUnits>(2054);
			}

			public void SetAIFreqUnits(string activeChannel, FrequencyUnits value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(2054, value, true, activeChannel);
				AddAIFreqUnitsRequest(activeChannel);
			}

			public void ResetAIFreqUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(2054, activeChannel);
			}

			public void AddAIFreqAutoRngVoltageRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(6117, activeChannel);
			}

			public void GetAIFreqAutoRngVoltage(string activeChannel, out int data)
			{
				// This is the only getter in the file typed as int. Its GetAll and Set
				// counterparts also use int, so the three must change together if the value type
				// changes.
				data = jsonTaskQueryManager.GetAttributeValue<int>(6117, activeChannel);
			}

			public void AddAIFreqAutoRngVoltageRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIFreqAutoRngVoltageRequest(channel);
				}
			}

			public Dictionary<string, int> GetAllAIFreqAutoRngVoltage()
			{
				// The returned dictionary has int values, unlike the double-valued threshold and
				// hysteresis groups that follow.
				return jsonTaskQueryManager.GetAttributeValues<int>(6117);
			}

			/// <summary>
			/// Like the other setters in this file, this one queues a read request after
			/// writing. GetAllAIFreqAutoRngVoltage then includes the channel without a
			/// separate call to AddAIFreqAutoRngVoltageRequest.
			/// </summary>
			public void SetAIFreqAutoRngVoltage(string activeChannel, int value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(6117, value, true, activeChannel);
				AddAIFreqAutoRngVoltageRequest(activeChannel);
			}

			public void ResetAIFreqAutoRngVoltage(string activeChannel)
			{
				// Reset removes identifier 6117 for this channel from the builder only. The
				// request that SetAIFreqAutoRngVoltage queued stays.
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(6117, activeChannel);
			}

			public void AddAIFreqThreshVoltageRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(2069, activeChannel);
			}

			public void GetAIFreqThreshVoltage(string activeChannel, out double data)
			{
				// The threshold is read as a double under identifier 2069. Hysteresis uses 2068,
				// one lower, and is a separate attribute with its own request, set and reset.
				data = jsonTaskQueryManager.GetAttributeValue<double>(2069, activeChannel);
			}

			public void AddAIFreqThreshVoltageRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIFreqThreshVoltageRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAIFreqThreshVoltage()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(2069);
			}

			public void SetAIFreqThreshVoltage(string activeChannel, double value)
			{
				// Setting the threshold does not set hysteresis. A caller configuring both makes
				// two Set calls, which writes two builder entries and queues two requests.
				jsonTaskConfigurationBuilder.AddChannelAttribute(2069, value, true, activeChannel);
				AddAIFreqThreshVoltageRequest(activeChannel);
			}

			public void ResetAIFreqThreshVoltage(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(2069, activeChannel);
			}

			public void AddAIFreqHystRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(2068, activeChannel);
			}

			public void GetAIFreqHyst(string activeChannel, out double data)
			{
				// The hysteresis value is read as a double for one channel. Requests queued by the
				// threshold group do not cover identifier 2068.
				data = jsonTaskQueryManager.GetAttributeValue<double>(2068, activeChannel);
			}

			public void AddAIFreqHystRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIFreqHystRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAIFreqHyst()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(2068);
			}

			public void SetAIFreqHyst(string activeChannel, double value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(2068, value, true, activeChannel);
				AddAIFreqHystRequest(activeChannel);
			}

			public void ResetAIFreqHyst(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(2068, activeChannel);
			}

			public void AddAILVDTUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(2320, activeChannel);
			}

			public void GetAILVDTUnits(string activeChannel, out LengthUnits2 data)
			{
				// LengthUnits2 is also the value type of the eddy-current probe units group under
				// identifier 10944, so one enum serves two separate identifiers.
				data = jsonTaskQueryManager.GetAttributeValue<LengthUnits2>(2320, activeChannel);
			}

			public void AddAILVDTUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAILVDTUnitsRequest(channel);
				}
			}

			public Dictionary<string, LengthUnits2> GetAllAILVDTUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<LengthUnits2>(2320);
			}

			public void SetAILVDTUnits(string activeChannel, LengthUnits2 value)
			{
				// The LVDT units, sensitivity and sensitivity-units groups use identifiers 2320,
				// 2361 and 8602, and each has its own builder entry. Setting the units here leaves
				// the sensitivity and its units as they were.
				jsonTaskConfigurationBuilder.AddChannelAttribute(2320, value, true, activeChannel);
				AddAILVDTUnitsRequest(activeChannel);
			}

			public void ResetAILVDTUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(2320, activeChannel);
			}

			public void AddAILVDTSensitivityRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(2361, activeChannel);
			}

			public void GetAILVDTSensitivity(string activeChannel, out double data)
			{
				// The sensitivity number is a double under 2361. The units it is expressed in live
				// under a different identifier, 8602, and are read with GetAILVDTSensitivityUnits.
				data = jsonTaskQueryManager.GetAttributeValue<double>(2361, activeChannel);
			}

			public void AddAILVDTSensitivityRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAILVDTSensitivityRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAILVDTSensitivity()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(2361);
			}

			public void SetAILVDTSensitivity(string activeChannel, double value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(2361, value, true, activeChannel);
				AddAILVDTSensitivityRequest(activeChannel);
			}

			public void ResetAILVDTSensitivity(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(2361, activeChannel);
			}

			public void AddAILVDTSensitivityUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(8602, activeChannel);
			}

			public void GetAILVDTSensitivityUnits(string activeChannel, out LVDTSensitivityUnits1 data)
			{
				// The sensitivity-units enum for LVDT is LVDTSensitivityUnits1. The RVDT group
				// uses RVDTSensitivityUnits1, so the two are not interchangeable even though their
				// methods mirror each other.
				data = jsonTaskQueryManager.GetAttributeValue<LVDTSensitivityUnits1>(8602, activeChannel);
			}

			public void AddAILVDTSensitivityUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAILVDTSensitivityUnitsRequest(channel);
				}
			}

			public Dictionary<string, LVDTSensitivityUnits1> GetAllAILVDTSensitivityUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<LVDTSensitivityUnits1>(8602);
			}

			public void SetAILVDTSensitivityUnits(string activeChannel, LVDTSensitivityUnits1 value)
			{
				// As with every setter here, a second call for the same channel writes again
				// through AddChannelAttribute and queues another request.
				jsonTaskConfigurationBuilder.AddChannelAttribute(8602, value, true, activeChannel);
				AddAILVDTSensitivityUnitsRequest(activeChannel);
			}

			public void ResetAILVDTSensitivityUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(8602, activeChannel);
			}

			public void AddAIRVDTUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(2167, activeChannel);
			}

			public void GetAIRVDTUnits(string activeChannel, out AngleUnits1 data)
			{
				// RVDT units are read as AngleUnits1 under identifier 2167, while the LVDT units
				// group uses LengthUnits2.
				data = jsonTaskQueryManager.GetAttributeValue<AngleUnits1>(2167, activeChannel);
			}

			public void AddAIRVDTUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIRVDTUnitsRequest(channel);
				}
			}

			public Dictionary<string, AngleUnits1> GetAllAIRVDTUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<AngleUnits1>(2167);
			}

			public void SetAIRVDTUnits(string activeChannel, AngleUnits1 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(2167, value, true, activeChannel);
				AddAIRVDTUnitsRequest(activeChannel);
			}

			public void ResetAIRVDTUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(2167, activeChannel);
			}

			public void AddAIRVDTSensitivityRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(2307, activeChannel);
			}

			public void GetAIRVDTSensitivity(string activeChannel, out double data)
			{
				// The RVDT sensitivity is a double under 2307. Its units are the separate
				// identifier 8603 handled by the group below.
				data = jsonTaskQueryManager.GetAttributeValue<double>(2307, activeChannel);
			}

			public void AddAIRVDTSensitivityRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIRVDTSensitivityRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAIRVDTSensitivity()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(2307);
			}

			public void SetAIRVDTSensitivity(string activeChannel, double value)
			{
				// This setter writes only identifier 2307. A caller who also changes the units
				// calls SetAIRVDTSensitivityUnits separately.
				jsonTaskConfigurationBuilder.AddChannelAttribute(2307, value, true, activeChannel);
				AddAIRVDTSensitivityRequest(activeChannel);
			}

			public void ResetAIRVDTSensitivity(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(2307, activeChannel);
			}

			public void AddAIRVDTSensitivityUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(8603, activeChannel);
			}

			public void GetAIRVDTSensitivityUnits(string activeChannel, out RVDTSensitivityUnits1 data)
			{
				// The value is read under RVDTSensitivityUnits1 for identifier 8603.
				data = jsonTaskQueryManager.GetAttributeValue<RVDTSensitivityUnits1>(8603, activeChannel);
			}

			public void AddAIRVDTSensitivityUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIRVDTSensitivityUnitsRequest(channel);
				}
			}

			public Dictionary<string, RVDTSensitivityUnits1> GetAllAIRVDTSensitivityUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<RVDTSensitivityUnits1>(8603);
			}

			public void SetAIRVDTSensitivityUnits(string activeChannel, RVDTSensitivityUnits1 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(8603, value, true, activeChannel);
				AddAIRVDTSensitivityUnitsRequest(activeChannel);
			}

			public void ResetAIRVDTSensitivityUnits(string activeChannel)
			{
				// This resets only the RVDT sensitivity-units entry. The RVDT sensitivity under
				// 2307 keeps any value set for the channel.
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(8603, activeChannel);
			}

			public void AddAIEddyCurrentProxProbeUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(10944, activeChannel);
			}

			public void GetAIEddyCurrentProxProbeUnits(string activeChannel, out LengthUnits2 data)
			{
				// The eddy-current probe units are read as LengthUnits2 under identifier 10944,
				// the same enum the LVDT units group reads under 2320.
				data = jsonTaskQueryManager.GetAttributeValue<LengthUnits2>(10944, activeChannel);
			}

			public void AddAIEddyCurrentProxProbeUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIEddyCurrentProxProbeUnitsRequest(channel);
				}
			}

			public Dictionary<string, LengthUnits2> GetAllAIEddyCurrentProxProbeUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<LengthUnits2>(10944);
			}

			public void SetAIEddyCurrentProxProbeUnits(string activeChannel, LengthUnits2 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(10944, value, true, activeChannel);
				AddAIEddyCurrentProxProbeUnitsRequest(activeChannel);
			}

			public void ResetAIEddyCurrentProxProbeUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(10944, activeChannel);
			}

			public void AddAIEddyCurrentProxProbeSensitivityRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(10942, activeChannel);
			}

			public void GetAIEddyCurrentProxProbeSensitivity(string activeChannel, out double data)
			{
				// The probe sensitivity is a double under 10942. Its units are identifier 10943,
				// one higher, handled by the next group.
				data = jsonTaskQueryManager.GetAttributeValue<double>(10942, activeChannel);
			}

			public void AddAIEddyCurrentProxProbeSensitivityRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIEddyCurrentProxProbeSensitivityRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAIEddyCurrentProxProbeSensitivity()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(10942);
			}

			public void SetAIEddyCurrentProxProbeSensitivity(string activeChannel, double value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(10942, value, true, activeChannel);
				AddAIEddyCurrentProxProbeSensitivityRequest(activeChannel);
			}

			public void ResetAIEddyCurrentProxProbeSensitivity(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(10942, activeChannel);
			}

			public void AddAIEddyCurrentProxProbeSensitivityUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(10943, activeChannel);
			}

			public void GetAIEddyCurrentProxProbeSensitivityUnits(string activeChannel, out EddyCurrentProxProbeSensitivityUnits data)
			{
				// The probe sensitivity units are read as EddyCurrentProxProbeSensitivityUnits,
				// the only group in the file using that type.
				data = jsonTaskQueryManager.GetAttributeValue<EddyCurrentProxProbeSensitivityUnits>(10943, activeChannel);
			}

			public void AddAIEddyCurrentProxProbeSensitivityUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIEddyCurrentProxProbeSensitivityUnitsRequest(channel);
				}
			}

			public Dictionary<string, EddyCurrentProxProbeSensitivityUnits> GetAllAIEddyCurrentProxProbeSensitivityUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<EddyCurrentProxProbeSensitivityUnits>(10943);
			}

			public void SetAIEddyCurrentProxProbeSensitivityUnits(string activeChannel, EddyCurrentProxProbeSensitivityUnits value)
			{
				// This writes only identifier 10943. The probe sensitivity under 10942 and the
				// probe units under 10944 are separate entries in the builder.
				jsonTaskConfigurationBuilder.AddChannelAttribute(10943, value, true, activeChannel);
				AddAIEddyCurrentProxProbeSensitivityUnitsRequest(activeChannel);
			}

			public void ResetAIEddyCurrentProxProbeSensitivityUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(10943, activeChannel);
			}

			public void AddAISoundPressureMaxSoundPressureLvlRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(8762, activeChannel);
			}

			public void GetAISoundPressureMaxSoundPressureLvl(string activeChannel, out double data)
			{
				// The maximum sound pressure level is a double read under 8762. The sound-pressure
				// units under 5416 are a separate attribute.
				data = jsonTaskQueryManager.GetAttributeValue<double>(8762, activeChannel);
			}

			public void AddAISoundPressureMaxSoundPressureLvlRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAISoundPressureMaxSoundPressureLvlRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAISoundPressureMaxSoundPressureLvl()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(8762);
			}

			public void SetAISoundPressureMaxSoundPressureLvl(string activeChannel, double value)
			{
				// Setting the maximum level does not set or change the units. Each has its own Set
				// call and its own queued request.
				jsonTaskConfigurationBuilder.AddChannelAttribute(8762, value, true, activeChannel);
				AddAISoundPressureMaxSoundPressureLvlRequest(activeChannel);
			}

			public void ResetAISoundPressureMaxSoundPressureLvl(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(8762, activeChannel);
			}

			public void AddAISoundPressureUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(5416, activeChannel);
			}

			public void GetAISoundPressureUnits(string activeChannel, out SoundPressureUnits1 data)
			{
				// The value is read as SoundPressureUnits1 under identifier 5416.
				data = jsonTaskQueryManager.GetAttributeValue<SoundPressureUnits1>(5416, activeChannel);
			}

			public void AddAISoundPressureUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAISoundPressureUnitsRequest(channel);
				}
			}

			public Dictionary<string, SoundPressureUnits1> GetAllAISoundPressureUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<SoundPressureUnits1>(5416);
			}

			public void SetAISoundPressureUnits(string activeChannel, SoundPressureUnits1 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(5416, value, true, activeChannel);
				AddAISoundPressureUnitsRequest(activeChannel);
			}

			public void ResetAISoundPressureUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(5416, activeChannel);
			}

			public void AddAISoundPressuredBRefRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(10673, activeChannel);
			}

			public void GetAISoundPressuredBRef(string activeChannel, out double data)
			{
				// The sound-pressure dB reference is a double under 10673. The acceleration dB
				// reference further down uses 10674, so the two references are stored and queried
				// independently.
				data = jsonTaskQueryManager.GetAttributeValue<double>(10673, activeChannel);
			}

			public void AddAISoundPressuredBRefRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAISoundPressuredBRefRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAISoundPressuredBRef()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(10673);
			}

			public void SetAISoundPressuredBRef(string activeChannel, double value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(10673, value, true, activeChannel);
				AddAISoundPressuredBRefRequest(activeChannel);
			}

			public void ResetAISoundPressuredBRef(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(10673, activeChannel);
			}

			public void AddAIMicrophoneSensitivityRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(5430, activeChannel);
			}

			public void GetAIMicrophoneSensitivity(string activeChannel, out double data)
			{
				// The microphone sensitivity is a double under 5430, read per channel like the
				// other double-valued getters.
				data = jsonTaskQueryManager.GetAttributeValue<double>(5430, activeChannel);
			}

			public void AddAIMicrophoneSensitivityRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIMicrophoneSensitivityRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAIMicrophoneSensitivity()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(5430);
			}

			public void SetAIMicrophoneSensitivity(string activeChannel, double value)
			{
				// This queues a request for 5430 after the write, so the channel is included in
				// what GetAllAIMicrophoneSensitivity draws on.
				jsonTaskConfigurationBuilder.AddChannelAttribute(5430, value, true, activeChannel);
				AddAIMicrophoneSensitivityRequest(activeChannel);
			}

			public void ResetAIMicrophoneSensitivity(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(5430, activeChannel);
			}

			public void AddAIAccelUnitsRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(1651, activeChannel);
			}

			public void GetAIAccelUnits(string activeChannel, out AccelUnits2 data)
			{
				// Acceleration units are read as AccelUnits2 under identifier 1651.
				data = jsonTaskQueryManager.GetAttributeValue<AccelUnits2>(1651, activeChannel);
			}

			public void AddAIAccelUnitsRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIAccelUnitsRequest(channel);
				}
			}

			public Dictionary<string, AccelUnits2> GetAllAIAccelUnits()
			{
				return jsonTaskQueryManager.GetAttributeValues<AccelUnits2>(1651);
			}

			public void SetAIAccelUnits(string activeChannel, AccelUnits2 value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(1651, value, true, activeChannel);
				AddAIAccelUnitsRequest(activeChannel);
			}

			public void ResetAIAccelUnits(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(1651, activeChannel);
			}

			public void AddAIAcceldBRefRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(10674, activeChannel);
			}

			public void GetAIAcceldBRef(string activeChannel, out double data)
			{
				// The acceleration dB reference is read under 10674. A request queued for the
				// sound-pressure dB reference under 10673 does not cover this one.
				data = jsonTaskQueryManager.GetAttributeValue<double>(10674, activeChannel);
			}

			public void AddAIAcceldBRefRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIAcceldBRefRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAIAcceldBRef()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(10674);
			}

			public void SetAIAcceldBRef(string activeChannel, double value)
			{
				jsonTaskConfigurationBuilder.AddChannelAttribute(10674, value, true, activeChannel);
				AddAIAcceldBRefRequest(activeChannel);
			}

			public void ResetAIAcceldBRef(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(10674, activeChannel);
			}

			public void AddAIAccel4WireDCVoltageSensitivityRequest(string activeChannel = "")
			{
				jsonTaskQueryManager.AddQueryAttribute(12565, activeChannel);
			}

			public void GetAIAccel4WireDCVoltageSensitivity(string activeChannel, out double data)
			{
				// The four-wire DC voltage sensitivity is a double under 12565. Its units use the
				// next identifier, 12566.
				data = jsonTaskQueryManager.GetAttributeValue<double>(12565, activeChannel);
			}

			public void AddAIAccel4WireDCVoltageSensitivityRequest(IEnumerable<string> activeChannel)
			{
				foreach (string channel in activeChannel)
				{
					AddAIAccel4WireDCVoltageSensitivityRequest(channel);
				}
			}

			public Dictionary<string, double> GetAllAIAccel4WireDCVoltageSensitivity()
			{
				return jsonTaskQueryManager.GetAttributeValues<double>(12565);
			}

			public void SetAIAccel4WireDCVoltageSensitivity(string activeChannel, double value)
			{
				// This writes only 12565. The units under 12566 are requested separately, through
				// AddAIAccel4WireDCVoltageSensitivityUnitsRequest.
				jsonTaskConfigurationBuilder.AddChannelAttribute(12565, value, true, activeChannel);
				AddAIAccel4WireDCVoltageSensitivityRequest(activeChannel);
			}

			public void ResetAIAccel4WireDCVoltageSensitivity(string activeChannel)
			{
				jsonTaskConfigurationBuilder.RemoveChannelAttribute(12565, activeChannel);
			}

			public void AddAIAccel4WireDCVoltageSensitivityUnitsRequest(string activeChannel = "")
			{
				// This queues identifier 12566 for one channel. When the caller omits the channel,
				// the empty-string default is what goes to the query manager, as in every other
				// request method here.
				jsonTaskQueryManager.AddQueryAttribute(12566, activeChannel);
			}
		}
	}
}
