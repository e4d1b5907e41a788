/*
 * Maps analog-input channel attributes, each named by a fixed integer key, onto two shared
 * collaborators: jsonTaskConfigurationBuilder collects values to write, and jsonTaskQueryManager
 * collects keys to read back and later hands their values out. For each attribute, the
 * Add...Request methods queue a read for one channel or for each string in a sequence. Get...
 * returns one typed value through an out parameter, and GetAll... returns every value held for the
 * key. Set... records a value and, for every setter except SetAIUnusedOnBrdMem, also queues that
 * key's read for the same channel. Reset... removes only the recorded value. A Get is useful only
 * after its request was queued and the read-back step has run.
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
            /// Drops whatever was recorded under key 8868 for this channel from the configuration
            /// builder. Key 8868 has no request, getter or setter among these methods, so nothing
            /// is queued or read back for it here.
            /// </summary>
            public void ResetAIChanCalDesc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8868, activeChannel);
            }
            /// <summary>
            /// Queues key 8865 for one channel on the query manager. The default empty string is
            /// passed through unchanged, so what it selects is decided by AddQueryAttribute and not
            /// by this method.
            /// </summary>
            public void AddAIChanCalVerifRefValsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8865,activeChannel);
            }
            /// <summary>
            /// Fetches the double array held for key 8865 and the given channel. It only reads what
            /// the query manager already has, so the matching Add...Request (or the setter, which
            /// queues it) must come first, followed by the read-back step.
            /// </summary>
            public void GetAIChanCalVerifRefVals(string activeChannel, out double [] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double []>(8865, activeChannel);
            }
            /// <summary>
            /// Forwards each item to the single-channel overload in enumeration order, so a
            /// sequence of three names makes three AddQueryAttribute calls. An empty sequence
            /// queues nothing. A null sequence throws NullReferenceException as soon as foreach
            /// begins.
            /// </summary>
            public void AddAIChanCalVerifRefValsRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIChanCalVerifRefValsRequest(item);
                }
            }
            /// <summary>
            /// Returns everything the query manager holds for key 8865 as a string-keyed
            /// dictionary. It does no channel filtering of its own, so the entries are exactly
            /// those that GetAttributeValues produces.
            /// </summary>
            public Dictionary<string, double []> GetAllAIChanCalVerifRefVals()
            {
                return jsonTaskQueryManager.GetAttributeValues<double []>(8865);
            }
            /// <summary>
            /// Example: SetAIChanCalVerifRefVals("ch0", new[] { 0.0, 5.0 }) records that array
            /// under 8865 for "ch0", with true as the third builder argument. It then queues 8865
            /// for "ch0", so GetAIChanCalVerifRefVals("ch0", out v) can later return the read-back
            /// array.
            /// </summary>
            public void SetAIChanCalVerifRefVals(string activeChannel, double [] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double []>(8865, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIChanCalVerifRefValsRequest(activeChannel);
            }
            /// <summary>
            /// Removes the recorded 8865 value for this channel only. Any 8865 request queued
            /// earlier, including the one the setter added, stays queued, because nothing here
            /// touches the query manager.
            /// </summary>
            public void ResetAIChanCalVerifRefVals(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8865, activeChannel);
            }
            /// <summary>
            /// Same request pattern as the reference-value attribute above, but for key 8866, which
            /// is also carried as a double array.
            /// </summary>
            public void AddAIChanCalVerifAcqValsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8866,activeChannel);
            }
            /// <summary>
            /// The type argument double[] tells the query manager how to return the 8866 value. The
            /// caller gets it only through the out parameter, since the method returns void.
            /// </summary>
            public void GetAIChanCalVerifAcqVals(string activeChannel, out double [] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double []>(8866, activeChannel);
            }
            /// <summary>
            /// Loops over the names and queues key 8866 once per name. Duplicate names are passed
            /// on as duplicates, and whether they collapse is up to AddQueryAttribute.
            /// </summary>
            public void AddAIChanCalVerifAcqValsRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIChanCalVerifAcqValsRequest(item);
                }
            }
            /// <summary>
            /// The dictionary covers every entry the query manager has for key 8866, not only the
            /// channels queued by the most recent call.
            /// </summary>
            public Dictionary<string, double []> GetAllAIChanCalVerifAcqVals()
            {
                return jsonTaskQueryManager.GetAttributeValues<double []>(8866);
            }
            /// <summary>
            /// Example: SetAIChanCalVerifAcqVals("ch1", acq) stores acq under 8866 for "ch1" and
            /// then queues 8866 for "ch1". The recorded value and the later read-back use the same
            /// key and the same channel string.
            /// </summary>
            public void SetAIChanCalVerifAcqVals(string activeChannel, double [] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double []>(8866, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIChanCalVerifAcqValsRequest(activeChannel);
            }
            /// <summary>
            /// Clears only the 8866 entry for the named channel in the configuration builder. Other
            /// channels and other keys are untouched.
            /// </summary>
            public void ResetAIChanCalVerifAcqVals(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8866, activeChannel);
            }
            /// <summary>
            /// Queues key 6165, carried as a double, for one channel.
            /// </summary>
            public void AddAIRngHighRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6165,activeChannel);
            }
            /// <summary>
            /// Reads the double held under 6165 for the channel. Example: after SetAIRngHigh("ch0",
            /// 10.0) and the read-back step, data holds whatever value was read back for "ch0", not
            /// necessarily the 10.0 that was set.
            /// </summary>
            public void GetAIRngHigh(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6165, activeChannel);
            }
            /// <summary>
            /// Per-name loop over the single-channel 6165 request. The sequence is enumerated once,
            /// in order.
            /// </summary>
            public void AddAIRngHighRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIRngHighRequest(item);
                }
            }
            /// <summary>
            /// Returns all 6165 values as doubles, keyed by string.
            /// </summary>
            public Dictionary<string, double> GetAllAIRngHigh()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6165);
            }
            /// <summary>
            /// Records a double under 6165 and queues its read-back for the same channel string.
            /// Nothing here checks the number, so any double, including NaN, reaches the builder
            /// unchanged.
            /// </summary>
            public void SetAIRngHigh(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6165, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIRngHighRequest(activeChannel);
            }
            /// <summary>
            /// Removes the recorded 6165 value for this channel but leaves its queued read in
            /// place.
            /// </summary>
            public void ResetAIRngHigh(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6165, activeChannel);
            }
            /// <summary>
            /// Queues key 6166, the companion double to 6165, for one channel.
            /// </summary>
            public void AddAIRngLowRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6166,activeChannel);
            }
            /// <summary>
            /// Reads the double held under 6166 for the channel, through the out parameter.
            /// </summary>
            public void GetAIRngLow(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6166, activeChannel);
            }
            /// <summary>
            /// Calls the 6166 single-channel request once per enumerated name.
            /// </summary>
            public void AddAIRngLowRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIRngLowRequest(item);
                }
            }
            /// <summary>
            /// Returns every 6166 value the query manager holds, keyed by string.
            /// </summary>
            public Dictionary<string, double> GetAllAIRngLow()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6166);
            }
            /// <summary>
            /// Records 6166 independently of 6165. No code here compares the two values, so a low
            /// value above the high value is passed along as given.
            /// </summary>
            public void SetAIRngLow(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6166, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIRngLowRequest(activeChannel);
            }
            /// <summary>
            /// Removes only the 6166 entry for the channel. The 6165 entry is unaffected.
            /// </summary>
            public void ResetAIRngLow(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6166, activeChannel);
            }
            /// <summary>
            /// Queues key 10889, a double, for one channel.
            /// </summary>
            public void AddAIDCOffsetRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10889,activeChannel);
            }
            /// <summary>
            /// Reads the double held under 10889 for the given channel.
            /// </summary>
            public void GetAIDCOffset(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(10889, activeChannel);
            }
            /// <summary>
            /// Each name in the sequence gets its own 10889 request, in order.
            /// </summary>
            public void AddAIDCOffsetRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIDCOffsetRequest(item);
                }
            }
            /// <summary>
            /// Returns the full 10889 result set as a string-to-double dictionary.
            /// </summary>
            public Dictionary<string, double> GetAllAIDCOffset()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(10889);
            }
            /// <summary>
            /// Example: SetAIDCOffset("ch2", 0.25) records 0.25 under 10889 for "ch2" and then
            /// queues 10889 for "ch2" so the applied value can be read back.
            /// </summary>
            public void SetAIDCOffset(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(10889, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIDCOffsetRequest(activeChannel);
            }
            /// <summary>
            /// Clears the recorded 10889 value for the channel. The pending read is left alone.
            /// </summary>
            public void ResetAIDCOffset(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10889, activeChannel);
            }
            /// <summary>
            /// Queues key 6167, whose value is the enum GainUnits1, for one channel.
            /// </summary>
            public void AddAIGainUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6167,activeChannel);
            }
            /// <summary>
            /// The enum type argument asks the query manager to return the 6167 value as GainUnits1
            /// instead of a raw number.
            /// </summary>
            public void GetAIGainUnits(string activeChannel, out GainUnits1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<GainUnits1>(6167, activeChannel);
            }
            /// <summary>
            /// Queues 6167 once per name. A single-element list behaves exactly like the string
            /// overload.
            /// </summary>
            public void AddAIGainUnitsRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIGainUnitsRequest(item);
                }
            }
            /// <summary>
            /// Returns every 6167 value already typed as GainUnits1, keyed by string.
            /// </summary>
            public Dictionary<string, GainUnits1> GetAllAIGainUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<GainUnits1>(6167);
            }
            /// <summary>
            /// Like most setters in this class, this one also queues the read-back request for the
            /// same channel name.
            /// </summary>
            public void SetAIGainUnits(string activeChannel, GainUnits1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<GainUnits1>(6167, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIGainUnitsRequest(activeChannel);
            }
            /// <summary>
            /// Removes the recorded GainUnits1 value for the channel from the builder.
            /// </summary>
            public void ResetAIGainUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6167, activeChannel);
            }
            /// <summary>
            /// Queues key 6168, a double, for one channel.
            /// </summary>
            public void AddAIGainRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6168,activeChannel);
            }
            /// <summary>
            /// Reads the double held under 6168 for the channel.
            /// </summary>
            public void GetAIGain(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6168, activeChannel);
            }
            /// <summary>
            /// Loops the 6168 request over each enumerated name.
            /// </summary>
            public void AddAIGainRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIGainRequest(item);
                }
            }
            /// <summary>
            /// Returns all 6168 values keyed by string.
            /// </summary>
            public Dictionary<string, double> GetAllAIGain()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6168);
            }
            /// <summary>
            /// Stores the 6168 double and queues its read-back. It is set separately from the 6167
            /// units value, and nothing here ties the two together.
            /// </summary>
            public void SetAIGain(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(6168, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIGainRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 6168 entry for this channel only.
            /// </summary>
            public void ResetAIGain(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6168, activeChannel);
            }
            /// <summary>
            /// Queues key 6170 for one channel. The value is carried as an int, not a bool.
            /// </summary>
            public void AddAISampAndHoldEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6170,activeChannel);
            }
            /// <summary>
            /// Reads the int held under 6170. The caller interprets the number, since no conversion
            /// to bool happens here.
            /// </summary>
            public void GetAISampAndHoldEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6170, activeChannel);
            }
            /// <summary>
            /// Queues 6170 for each name in turn.
            /// </summary>
            public void AddAISampAndHoldEnableRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAISampAndHoldEnableRequest(item);
                }
            }
            /// <summary>
            /// Returns every 6170 int value, keyed by string.
            /// </summary>
            public Dictionary<string, int> GetAllAISampAndHoldEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6170);
            }
            /// <summary>
            /// The int passes to the builder exactly as given, so any int value is recorded, not
            /// just two states. It then queues the read-back for the same channel.
            /// </summary>
            public void SetAISampAndHoldEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(6170, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAISampAndHoldEnableRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 6170 value recorded for the channel.
            /// </summary>
            public void ResetAISampAndHoldEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6170, activeChannel);
            }
            /// <summary>
            /// Queues key 5984, typed as the enum AutoZeroType1, for one channel.
            /// </summary>
            public void AddAIAutoZeroModeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(5984,activeChannel);
            }
            /// <summary>
            /// Reads the 5984 value as AutoZeroType1 through the out parameter.
            /// </summary>
            public void GetAIAutoZeroMode(string activeChannel, out AutoZeroType1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<AutoZeroType1>(5984, activeChannel);
            }
            /// <summary>
            /// Per-name loop over the 5984 request.
            /// </summary>
            public void AddAIAutoZeroModeRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIAutoZeroModeRequest(item);
                }
            }
            /// <summary>
            /// Returns all 5984 values typed as AutoZeroType1.
            /// </summary>
            public Dictionary<string, AutoZeroType1> GetAllAIAutoZeroMode()
            {
                return jsonTaskQueryManager.GetAttributeValues<AutoZeroType1>(5984);
            }
            /// <summary>
            /// Records the AutoZeroType1 value under 5984 and queues its read for the same channel.
            /// </summary>
            public void SetAIAutoZeroMode(string activeChannel, AutoZeroType1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<AutoZeroType1>(5984, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIAutoZeroModeRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 5984 entry for the channel without touching the queued read.
            /// </summary>
            public void ResetAIAutoZeroMode(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(5984, activeChannel);
            }
            /// <summary>
            /// Queues key 12611, an int, for one channel.
            /// </summary>
            public void AddAIChopEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12611,activeChannel);
            }
            /// <summary>
            /// Reads the int held under 12611 for the channel.
            /// </summary>
            public void GetAIChopEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12611, activeChannel);
            }
            /// <summary>
            /// Queues 12611 once per enumerated name.
            /// </summary>
            public void AddAIChopEnableRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIChopEnableRequest(item);
                }
            }
            /// <summary>
            /// Returns every 12611 int, keyed by string.
            /// </summary>
            public Dictionary<string, int> GetAllAIChopEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12611);
            }
            /// <summary>
            /// Stores the int under 12611 and then queues its read-back for the same channel.
            /// </summary>
            public void SetAIChopEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(12611, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIChopEnableRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 12611 entry for this channel.
            /// </summary>
            public void ResetAIChopEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12611, activeChannel);
            }
            /// <summary>
            /// Queues key 8854, a uint, for one channel. This is the only way 8854 gets queued,
            /// because its setter does not queue it.
            /// </summary>
            public void AddAIUnusedOnBrdMemRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8854,activeChannel);
            }
            /// <summary>
            /// Reads the uint held under 8854. A value appears only if AddAIUnusedOnBrdMemRequest
            /// was called, since SetAIUnusedOnBrdMem never queues it.
            /// </summary>
            public void GetAIUnusedOnBrdMem(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(8854, activeChannel);
            }
            /// <summary>
            /// Loops the 8854 request over the names. Use it when a read-back of 8854 is wanted for
            /// several channels.
            /// </summary>
            public void AddAIUnusedOnBrdMemRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIUnusedOnBrdMemRequest(item);
                }
            }
            /// <summary>
            /// Returns all 8854 values as uint, keyed by string.
            /// </summary>
            public Dictionary<string, uint> GetAllAIUnusedOnBrdMem()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(8854);
            }
            /// <summary>
            /// Unlike every other setter here, this one passes false as the third builder argument
            /// and does not call AddAIUnusedOnBrdMemRequest. A caller who wants the value back must
            /// queue the request separately.
            /// </summary>
            public void SetAIUnusedOnBrdMem(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(8854, value, false, activeChannel);
            }
            /// <summary>
            /// Removes the recorded 8854 value for the channel.
            /// </summary>
            public void ResetAIUnusedOnBrdMem(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8854, activeChannel);
            }
            /// <summary>
            /// Queues key 12567, a double, for one channel.
            /// </summary>
            public void AddAIDataXferMaxRateRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12567,activeChannel);
            }
            /// <summary>
            /// Reads the double held under 12567 for the channel.
            /// </summary>
            public void GetAIDataXferMaxRate(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12567, activeChannel);
            }
            /// <summary>
            /// Queues 12567 for each name, in order.
            /// </summary>
            public void AddAIDataXferMaxRateRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIDataXferMaxRateRequest(item);
                }
            }
            /// <summary>
            /// Returns all 12567 values keyed by string.
            /// </summary>
            public Dictionary<string, double> GetAllAIDataXferMaxRate()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12567);
            }
            /// <summary>
            /// Example: SetAIDataXferMaxRate("ch0", 1000.0) records 1000.0 under 12567 for "ch0"
            /// and queues 12567 for "ch0".
            /// </summary>
            public void SetAIDataXferMaxRate(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12567, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIDataXferMaxRateRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 12567 entry for the channel only.
            /// </summary>
            public void ResetAIDataXferMaxRate(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12567, activeChannel);
            }
            /// <summary>
            /// Queues key 6177, typed as DataTransferMechanism, for one channel.
            /// </summary>
            public void AddAIDataXferMechRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6177,activeChannel);
            }
            /// <summary>
            /// Reads the 6177 value as a DataTransferMechanism enum.
            /// </summary>
            public void GetAIDataXferMech(string activeChannel, out DataTransferMechanism data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DataTransferMechanism>(6177, activeChannel);
            }
            /// <summary>
            /// Runs the 6177 request once per name.
            /// </summary>
            public void AddAIDataXferMechRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIDataXferMechRequest(item);
                }
            }
            /// <summary>
            /// Returns every 6177 value typed as DataTransferMechanism.
            /// </summary>
            public Dictionary<string, DataTransferMechanism> GetAllAIDataXferMech()
            {
                return jsonTaskQueryManager.GetAttributeValues<DataTransferMechanism>(6177);
            }
            /// <summary>
            /// Records the enum under 6177 and queues its read for the same channel string.
            /// </summary>
            public void SetAIDataXferMech(string activeChannel, DataTransferMechanism value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<DataTransferMechanism>(6177, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIDataXferMechRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 6177 entry recorded for the channel.
            /// </summary>
            public void ResetAIDataXferMech(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6177, activeChannel);
            }
            /// <summary>
            /// Queues key 6283, typed as InputDataTransferCondition, for one channel.
            /// </summary>
            public void AddAIDataXferReqCondRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6283,activeChannel);
            }
            /// <summary>
            /// Reads the 6283 value as InputDataTransferCondition.
            /// </summary>
            public void GetAIDataXferReqCond(string activeChannel, out InputDataTransferCondition data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InputDataTransferCondition>(6283, activeChannel);
            }
            /// <summary>
            /// Queues 6283 for each enumerated name.
            /// </summary>
            public void AddAIDataXferReqCondRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIDataXferReqCondRequest(item);
                }
            }
            /// <summary>
            /// Returns every 6283 value, keyed by string.
            /// </summary>
            public Dictionary<string, InputDataTransferCondition> GetAllAIDataXferReqCond()
            {
                return jsonTaskQueryManager.GetAttributeValues<InputDataTransferCondition>(6283);
            }
            /// <summary>
            /// Stores the condition under 6283 and then queues its read-back.
            /// </summary>
            public void SetAIDataXferReqCond(string activeChannel, InputDataTransferCondition value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<InputDataTransferCondition>(6283, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIDataXferReqCondRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 6283 entry for the channel.
            /// </summary>
            public void ResetAIDataXferReqCond(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6283, activeChannel);
            }
            /// <summary>
            /// Queues key 8972, a uint, for one channel.
            /// </summary>
            public void AddAIDataXferCustomThresholdRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8972,activeChannel);
            }
            /// <summary>
            /// Reads the uint held under 8972. Because the type is unsigned, a negative value
            /// cannot be passed in or returned.
            /// </summary>
            public void GetAIDataXferCustomThreshold(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(8972, activeChannel);
            }
            /// <summary>
            /// Loops the 8972 request over the names.
            /// </summary>
            public void AddAIDataXferCustomThresholdRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIDataXferCustomThresholdRequest(item);
                }
            }
            /// <summary>
            /// Returns all 8972 uint values keyed by string.
            /// </summary>
            public Dictionary<string, uint> GetAllAIDataXferCustomThreshold()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(8972);
            }
            /// <summary>
            /// Records the uint under 8972 and queues its read. The value is recorded separately
            /// from the 6283 condition, and nothing here links them.
            /// </summary>
            public void SetAIDataXferCustomThreshold(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(8972, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIDataXferCustomThresholdRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 8972 entry for this channel.
            /// </summary>
            public void ResetAIDataXferCustomThreshold(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8972, activeChannel);
            }
            /// <summary>
            /// Queues key 10894, a uint, for one channel.
            /// </summary>
            public void AddAIUsbXferReqSizeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10894,activeChannel);
            }
            /// <summary>
            /// Reads the uint held under 10894 for the channel.
            /// </summary>
            public void GetAIUsbXferReqSize(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(10894, activeChannel);
            }
            /// <summary>
            /// Queues 10894 once per name.
            /// </summary>
            public void AddAIUsbXferReqSizeRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIUsbXferReqSizeRequest(item);
                }
            }
            /// <summary>
            /// Returns every 10894 value keyed by string.
            /// </summary>
            public Dictionary<string, uint> GetAllAIUsbXferReqSize()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(10894);
            }
            /// <summary>
            /// Example: SetAIUsbXferReqSize("ch0", 32768u) records 32768 under 10894 for "ch0" and
            /// queues 10894 for "ch0".
            /// </summary>
            public void SetAIUsbXferReqSize(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(10894, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIUsbXferReqSizeRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 10894 entry for the channel.
            /// </summary>
            public void ResetAIUsbXferReqSize(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10894, activeChannel);
            }
            /// <summary>
            /// Queues key 12288, a uint, for one channel.
            /// </summary>
            public void AddAIUsbXferReqCountRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12288,activeChannel);
            }
            /// <summary>
            /// Reads the uint held under 12288.
            /// </summary>
            public void GetAIUsbXferReqCount(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(12288, activeChannel);
            }
            /// <summary>
            /// Per-name loop over the 12288 request.
            /// </summary>
            public void AddAIUsbXferReqCountRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIUsbXferReqCountRequest(item);
                }
            }
            /// <summary>
            /// Returns all 12288 values keyed by string.
            /// </summary>
            public Dictionary<string, uint> GetAllAIUsbXferReqCount()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(12288);
            }
            /// <summary>
            /// Stores the uint under 12288, separately from the 10894 size, then queues its read.
            /// </summary>
            public void SetAIUsbXferReqCount(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(12288, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIUsbXferReqCountRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 12288 entry for this channel.
            /// </summary>
            public void ResetAIUsbXferReqCount(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12288, activeChannel);
            }
            /// <summary>
            /// Queues key 6284, an int, for one channel.
            /// </summary>
            public void AddAIMemMapEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6284,activeChannel);
            }
            /// <summary>
            /// Reads the int held under 6284 for the channel.
            /// </summary>
            public void GetAIMemMapEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6284, activeChannel);
            }
            /// <summary>
            /// Queues 6284 for each name.
            /// </summary>
            public void AddAIMemMapEnableRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIMemMapEnableRequest(item);
                }
            }
            /// <summary>
            /// Returns every 6284 int, keyed by string.
            /// </summary>
            public Dictionary<string, int> GetAllAIMemMapEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6284);
            }
            /// <summary>
            /// Records the int under 6284 and then queues its read-back.
            /// </summary>
            public void SetAIMemMapEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(6284, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIMemMapEnableRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 6284 entry for the channel.
            /// </summary>
            public void ResetAIMemMapEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6284, activeChannel);
            }
            /// <summary>
            /// Queues key 8920, typed as RawDataCompressionType, for one channel.
            /// </summary>
            public void AddAIRawDataCompressionTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8920,activeChannel);
            }
            /// <summary>
            /// Reads the 8920 value as RawDataCompressionType.
            /// </summary>
            public void GetAIRawDataCompressionType(string activeChannel, out RawDataCompressionType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<RawDataCompressionType>(8920, activeChannel);
            }
            /// <summary>
            /// Runs the 8920 request once per name.
            /// </summary>
            public void AddAIRawDataCompressionTypeRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIRawDataCompressionTypeRequest(item);
                }
            }
            /// <summary>
            /// Returns every 8920 value typed as RawDataCompressionType.
            /// </summary>
            public Dictionary<string, RawDataCompressionType> GetAllAIRawDataCompressionType()
            {
                return jsonTaskQueryManager.GetAttributeValues<RawDataCompressionType>(8920);
            }
            /// <summary>
            /// Stores the enum under 8920 and queues its read for the same channel.
            /// </summary>
            public void SetAIRawDataCompressionType(string activeChannel, RawDataCompressionType value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<RawDataCompressionType>(8920, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIRawDataCompressionTypeRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 8920 entry for the channel.
            /// </summary>
            public void ResetAIRawDataCompressionType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8920, activeChannel);
            }
            /// <summary>
            /// Queues key 8921, a uint, for one channel.
            /// </summary>
            public void AddAILossyLSBRemovalCompressedSampSizeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8921,activeChannel);
            }
            /// <summary>
            /// Reads the uint held under 8921 for the channel.
            /// </summary>
            public void GetAILossyLSBRemovalCompressedSampSize(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(8921, activeChannel);
            }
            /// <summary>
            /// Loops the 8921 request over each name.
            /// </summary>
            public void AddAILossyLSBRemovalCompressedSampSizeRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAILossyLSBRemovalCompressedSampSizeRequest(item);
                }
            }
            /// <summary>
            /// Returns all 8921 values keyed by string.
            /// </summary>
            public Dictionary<string, uint> GetAllAILossyLSBRemovalCompressedSampSize()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(8921);
            }
            /// <summary>
            /// Records the uint under 8921 independently of the 8920 type, then queues its read.
            /// </summary>
            public void SetAILossyLSBRemovalCompressedSampSize(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<uint>(8921, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAILossyLSBRemovalCompressedSampSizeRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 8921 entry for the channel.
            /// </summary>
            public void ResetAILossyLSBRemovalCompressedSampSize(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8921, activeChannel);
            }
            /// <summary>
            /// Queues key 6448, a double array, for one channel.
            /// </summary>
            public void AddAIDevScalingCoeffRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6448,activeChannel);
            }
            /// <summary>
            /// Reads the double array held under 6448 for the channel.
            /// </summary>
            public void GetAIDevScalingCoeff(string activeChannel, out double [] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double []>(6448, activeChannel);
            }
            /// <summary>
            /// Queues 6448 once per enumerated name.
            /// </summary>
            public void AddAIDevScalingCoeffRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIDevScalingCoeffRequest(item);
                }
            }
            /// <summary>
            /// Returns every 6448 array, keyed by string.
            /// </summary>
            public Dictionary<string, double []> GetAllAIDevScalingCoeff()
            {
                return jsonTaskQueryManager.GetAttributeValues<double []>(6448);
            }
            /// <summary>
            /// Passes false as the third builder argument, like SetAIUnusedOnBrdMem, yet still
            /// queues its read-back. So that argument and the read-back request vary independently
            /// across these setters.
            /// </summary>
            public void SetAIDevScalingCoeff(string activeChannel, double [] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double []>(6448, value, false, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIDevScalingCoeffRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 6448 entry for this channel.
            /// </summary>
            public void ResetAIDevScalingCoeff(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6448, activeChannel);
            }
            /// <summary>
            /// Queues key 8852, an int, for one channel.
            /// </summary>
            public void AddAIEnhancedAliasRejectionEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8852,activeChannel);
            }
            /// <summary>
            /// Reads the int held under 8852.
            /// </summary>
            public void GetAIEnhancedAliasRejectionEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8852, activeChannel);
            }
            /// <summary>
            /// Per-name loop over the 8852 request.
            /// </summary>
            public void AddAIEnhancedAliasRejectionEnableRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIEnhancedAliasRejectionEnableRequest(item);
                }
            }
            /// <summary>
            /// Returns all 8852 values keyed by string.
            /// </summary>
            public Dictionary<string, int> GetAllAIEnhancedAliasRejectionEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8852);
            }
            /// <summary>
            /// Stores the int under 8852 and then queues its read-back.
            /// </summary>
            public void SetAIEnhancedAliasRejectionEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(8852, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIEnhancedAliasRejectionEnableRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 8852 entry for the channel.
            /// </summary>
            public void ResetAIEnhancedAliasRejectionEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8852, activeChannel);
            }
            /// <summary>
            /// Queues key 12543, an int, for one channel.
            /// </summary>
            public void AddAIOpenChanDetectEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12543,activeChannel);
            }
            /// <summary>
            /// Reads the int held under 12543 for the channel.
            /// </summary>
            public void GetAIOpenChanDetectEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12543, activeChannel);
            }
            /// <summary>
            /// Queues 12543 for each name, in order.
            /// </summary>
            public void AddAIOpenChanDetectEnableRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIOpenChanDetectEnableRequest(item);
                }
            }
            /// <summary>
            /// Returns every 12543 int, keyed by string.
            /// </summary>
            public Dictionary<string, int> GetAllAIOpenChanDetectEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12543);
            }
            /// <summary>
            /// Records the int under 12543 and queues its read for the same channel.
            /// </summary>
            public void SetAIOpenChanDetectEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(12543, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIOpenChanDetectEnableRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 12543 entry for this channel.
            /// </summary>
            public void ResetAIOpenChanDetectEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12543, activeChannel);
            }
            /// <summary>
            /// Queues key 12684, a double, for one channel. It is the first of the three related
            /// keys 12684, 12685 and 12686.
            /// </summary>
            public void AddAIInputLimitsFaultDetectUpperLimitRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12684,activeChannel);
            }
            /// <summary>
            /// Reads the double held under 12684.
            /// </summary>
            public void GetAIInputLimitsFaultDetectUpperLimit(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12684, activeChannel);
            }
            /// <summary>
            /// Loops the 12684 request over the names.
            /// </summary>
            public void AddAIInputLimitsFaultDetectUpperLimitRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIInputLimitsFaultDetectUpperLimitRequest(item);
                }
            }
            /// <summary>
            /// Returns all 12684 values keyed by string.
            /// </summary>
            public Dictionary<string, double> GetAllAIInputLimitsFaultDetectUpperLimit()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12684);
            }
            /// <summary>
            /// Example: SetAIInputLimitsFaultDetectUpperLimit("ch0", 9.5) records 9.5 under 12684
            /// for "ch0" and queues 12684 for "ch0".
            /// </summary>
            public void SetAIInputLimitsFaultDetectUpperLimit(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12684, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIInputLimitsFaultDetectUpperLimitRequest(activeChannel);
            }
            /// <summary>
            /// Clears the 12684 entry for the channel.
            /// </summary>
            public void ResetAIInputLimitsFaultDetectUpperLimit(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12684, activeChannel);
            }
            /// <summary>
            /// Queues key 12685, a double, for one channel.
            /// </summary>
            public void AddAIInputLimitsFaultDetectLowerLimitRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12685,activeChannel);
            }
            /// <summary>
            /// Reads the double held under 12685.
            /// </summary>
            public void GetAIInputLimitsFaultDetectLowerLimit(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12685, activeChannel);
            }
            /// <summary>
            /// Queues 12685 once per name.
            /// </summary>
            public void AddAIInputLimitsFaultDetectLowerLimitRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIInputLimitsFaultDetectLowerLimitRequest(item);
                }
            }
            /// <summary>
            /// Returns all 12685 values keyed by string.
            /// </summary>
            public Dictionary<string, double> GetAllAIInputLimitsFaultDetectLowerLimit()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12685);
            }
            /// <summary>
            /// Records 12685 with no comparison against 12684, so a lower limit above the upper
            /// limit is passed along as given.
            /// </summary>
            public void SetAIInputLimitsFaultDetectLowerLimit(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<double>(12685, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIInputLimitsFaultDetectLowerLimitRequest(activeChannel);
            }
            /// <summary>
            /// Removes the 12685 entry for the channel.
            /// </summary>
            public void ResetAIInputLimitsFaultDetectLowerLimit(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12685, activeChannel);
            }
            /// <summary>
            /// Queues key 12686, an int, for one channel.
            /// </summary>
            public void AddAIInputLimitsFaultDetectEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12686,activeChannel);
            }
            /// <summary>
            /// Reads the int held under 12686.
            /// </summary>
            public void GetAIInputLimitsFaultDetectEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12686, activeChannel);
            }
            /// <summary>
            /// Loops the 12686 request over each name.
            /// </summary>
            public void AddAIInputLimitsFaultDetectEnableRequest (IEnumerable<string> activeChannel)
            {
                foreach (var item in activeChannel)
                {
                    AddAIInputLimitsFaultDetectEnableRequest(item);
                }
            }
            /// <summary>
            /// Returns every 12686 int, keyed by string.
            /// </summary>
            public Dictionary<string, int> GetAllAIInputLimitsFaultDetectEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12686);
            }
            /// <summary>
            /// Stores the int under 12686 and queues its read. It is recorded apart from the two
            /// limit values.
            /// </summary>
            public void SetAIInputLimitsFaultDetectEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute<int>(12686, value, true, activeChannel);
                // Update query so that we automatically read back the attribute value after a Task.Control( Load ) or Commit()
                AddAIInputLimitsFaultDetectEnableRequest(activeChannel);
            }
            /// <summary>
            /// Removes only the 12686 entry for this channel. The 12684 and 12685 entries and all
            /// queued reads remain.
            /// </summary>
            public void ResetAIInputLimitsFaultDetectEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12686, activeChannel);
            }
        }
    }
}
