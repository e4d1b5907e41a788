/*
 * Routes a set of per-channel attributes, each identified by a fixed numeric ID, to two shared
 * collaborators: jsonTaskConfigurationBuilder, which records or removes a value for a channel, and
 * jsonTaskQueryManager, which collects query requests and hands back values by ID. Most attributes
 * have the same group of calls: an Add...Request overload queues a query for one channel or for
 * each channel of a sequence, Get... reads one channel's value into an out parameter, GetAll...
 * returns every value for the ID as a string-keyed dictionary, Set... writes a value and Reset...
 * removes it. Most setters also queue a query for the same ID and channel right after writing; the
 * setters for 12218, 12219, 12220 and 6116 do not. Each method hard-codes its ID and value type,
 * so the methods of one attribute must keep using the same number and the same type.
 */
using System.Collections.Generic;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            /// <summary>
            /// Reads every value the query manager holds for ID 4149 in one call, typed as
            /// CJCSource1, as a dictionary with string keys, instead of one Get call per channel.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.CJCSource1> GetAllAIThrmcplCJCSrc()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.CJCSource1>(4149);
            }
            /// <summary>
            /// Passes false as the third AddChannelAttribute argument. Only this setter,
            /// SetAIThrmcplCJCChan and SetAIRosetteStrainGageRosetteType do so, and every other
            /// setter here passes true, so a setter copied from another attribute must keep the
            /// flag that belongs to its own ID.
            /// </summary>
            public void SetAIThrmcplCJCSrc(string activeChannel, NationalInstruments.DAQmx.Api.Internal.CJCSource1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4149, value, false, activeChannel);
                // Queues a query of 4149 for the same channel right after the value is written, so
                // the channel just configured is also one the query manager will look up for this
                // ID.
                AddAIThrmcplCJCSrcRequest(activeChannel);
            }

            /// <summary>
            /// Only removes the configured value from the builder. A query request that the setter
            /// queued earlier for this channel stays in the query manager.
            /// </summary>
            public void ResetAIThrmcplCJCSrc(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4149, activeChannel);
            }
            /// <summary>
            /// Queues one query for ID 4150. The channel argument is optional and handed on
            /// unchanged. A string argument binds to this overload and not the
            /// IEnumerable&lt;string&gt; one, because string is a sequence of char. A bare null
            /// matches both overloads, so it needs a cast.
            /// </summary>
            public void AddAIThrmcplCJCValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4150, activeChannel);
            }
            /// <summary>
            /// Gives its result through the out parameter. The value is looked up by ID 4150 and
            /// channel, and the generic GetAttributeValue call converts it to double, so the type
            /// must match what the query manager holds for this ID.
            /// </summary>
            public void GetAIThrmcplCJCVal(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4150, activeChannel);
            }
            /// <summary>
            /// Calls the single-channel overload once per element, in sequence order. For example,
            /// { "ai0", "ai1" } queues 4150 for ai0 and then for ai1. An empty sequence queues
            /// nothing, a null sequence throws NullReferenceException when foreach starts, and a
            /// repeated name is passed to AddQueryAttribute again each time it appears.
            /// </summary>
            public void AddAIThrmcplCJCValRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmcplCJCValRequest(str);
                }
            }
            /// <summary>
            /// Same ID as GetAIThrmcplCJCVal, read as double for all keys at once. A change to one
            /// method's ID or type must be made in the other too.
            /// </summary>
            public Dictionary<string, double> GetAllAIThrmcplCJCVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4150);
            }
            /// <summary>
            /// Passes true as the flag and then queues a query. For example,
            /// SetAIThrmcplCJCVal("ai0", 25.0) records 25.0 under 4150 for ai0, then queues 4150
            /// for ai0, so a later GetAIThrmcplCJCVal("ai0", out v) asks the query manager for that
            /// same ID and channel.
            /// </summary>
            public void SetAIThrmcplCJCVal(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4150, value, true, activeChannel);
                AddAIThrmcplCJCValRequest(activeChannel);
            }

            /// <summary>
            /// Removes only the builder entry for 4150 on this channel and does not touch the query
            /// manager.
            /// </summary>
            public void ResetAIThrmcplCJCVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4150, activeChannel);
            }
            /// <summary>
            /// Queues ID 4148 for one channel. This attribute's values are strings, unlike the
            /// numeric attributes around it.
            /// </summary>
            public void AddAIThrmcplCJCChanRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4148, activeChannel);
            }
            /// <summary>
            /// Reads ID 4148 as a string, so data is whatever reference
            /// GetAttributeValue&lt;string&gt; returns for this channel.
            /// </summary>
            public void GetAIThrmcplCJCChan(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(4148, activeChannel);
            }
            /// <summary>
            /// Fans a sequence of channels out to the single-channel overload, one
            /// AddQueryAttribute(4148, name) call per element.
            /// </summary>
            public void AddAIThrmcplCJCChanRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmcplCJCChanRequest(str);
                }
            }
            /// <summary>
            /// Returns all string values held for ID 4148, keyed by string.
            /// </summary>
            public Dictionary<string, string> GetAllAIThrmcplCJCChan()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(4148);
            }
            /// <summary>
            /// Like SetAIThrmcplCJCSrc, this setter passes false as the flag. It then queues a
            /// query of 4148 for the same channel.
            /// </summary>
            public void SetAIThrmcplCJCChan(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4148, value, false, activeChannel);
                AddAIThrmcplCJCChanRequest(activeChannel);
            }

            /// <summary>
            /// Only drops the configured value for 4148 on this channel.
            /// </summary>
            public void ResetAIThrmcplCJCChan(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4148, activeChannel);
            }
            /// <summary>
            /// Queues ID 4146, which the getters read as RTDType1.
            /// </summary>
            public void AddAIRTDTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4146, activeChannel);
            }
            /// <summary>
            /// Converts the stored value to RTDType1 through the generic lookup. The enum type and
            /// ID 4146 must stay paired with the setter below.
            /// </summary>
            public void GetAIRTDType(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.RTDType1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.RTDType1>(4146, activeChannel);
            }
            /// <summary>
            /// Loops over the channels and queues 4146 once per element, in order.
            /// </summary>
            public void AddAIRTDTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIRTDTypeRequest(str);
                }
            }
            /// <summary>
            /// Returns every RTDType1 value held for ID 4146.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.RTDType1> GetAllAIRTDType()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.RTDType1>(4146);
            }
            /// <summary>
            /// Records the value with the flag set to true, then queues 4146 for the same channel
            /// so that it is also looked up later.
            /// </summary>
            public void SetAIRTDType(string activeChannel, NationalInstruments.DAQmx.Api.Internal.RTDType1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4146, value, true, activeChannel);
                AddAIRTDTypeRequest(activeChannel);
            }

            /// <summary>
            /// Removes the 4146 entry for this channel from the builder only.
            /// </summary>
            public void ResetAIRTDType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4146, activeChannel);
            }
            /// <summary>
            /// Queues ID 4144 for one channel.
            /// </summary>
            public void AddAIRTDR0Request(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4144, activeChannel);
            }
            /// <summary>
            /// Reads ID 4144 as double for the given channel.
            /// </summary>
            public void GetAIRTDR0(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4144, activeChannel);
            }
            /// <summary>
            /// Queues 4144 once for each channel in the sequence.
            /// </summary>
            public void AddAIRTDR0Request(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIRTDR0Request(str);
                }
            }
            /// <summary>
            /// Returns all double values held for ID 4144.
            /// </summary>
            public Dictionary<string, double> GetAllAIRTDR0()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4144);
            }
            /// <summary>
            /// For example, SetAIRTDR0("ai2", 100.0) adds 4144 = 100.0 for ai2 with the flag true,
            /// then queues 4144 for ai2.
            /// </summary>
            public void SetAIRTDR0(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4144, value, true, activeChannel);
                AddAIRTDR0Request(activeChannel);
            }

            /// <summary>
            /// Leaves any queued 4144 query in place and removes only the configured value.
            /// </summary>
            public void ResetAIRTDR0(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4144, activeChannel);
            }
            /// <summary>
            /// Queues ID 4112. The A, B and C coefficients in this group use IDs 4112, 4113 and
            /// 4115, so each method pair must keep its own number.
            /// </summary>
            public void AddAIRTDARequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4112, activeChannel);
            }
            /// <summary>
            /// Reads ID 4112 as double.
            /// </summary>
            public void GetAIRTDA(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4112, activeChannel);
            }
            /// <summary>
            /// Queues 4112 per channel, in enumeration order.
            /// </summary>
            public void AddAIRTDARequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIRTDARequest(str);
                }
            }
            /// <summary>
            /// Returns all double values held for ID 4112.
            /// </summary>
            public Dictionary<string, double> GetAllAIRTDA()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4112);
            }
            /// <summary>
            /// Writes 4112 with the flag true, then queues a query of it for the same channel.
            /// </summary>
            public void SetAIRTDA(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4112, value, true, activeChannel);
                AddAIRTDARequest(activeChannel);
            }

            /// <summary>
            /// Removes the 4112 entry for this channel.
            /// </summary>
            public void ResetAIRTDA(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4112, activeChannel);
            }
            /// <summary>
            /// Queues ID 4113 for one channel.
            /// </summary>
            public void AddAIRTDBRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4113, activeChannel);
            }
            /// <summary>
            /// Reads ID 4113 as double.
            /// </summary>
            public void GetAIRTDB(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4113, activeChannel);
            }
            public void AddAIRTDBRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIRTDBRequest(str);
                }
            }
            /// <summary>
            /// Returns all values held for ID 4113.
            /// </summary>
            public Dictionary<string, double> GetAllAIRTDB()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4113);
            }
            /// <summary>
            /// Writes 4113 and then queues it, in the same order as the other setters in this
            /// group.
            /// </summary>
            public void SetAIRTDB(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4113, value, true, activeChannel);
                AddAIRTDBRequest(activeChannel);
            }

            public void ResetAIRTDB(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4113, activeChannel);
            }
            /// <summary>
            /// Queues ID 4115. Note the gap after 4113, so the number can't be worked out from the
            /// neighbouring attribute.
            /// </summary>
            public void AddAIRTDCRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4115, activeChannel);
            }
            /// <summary>
            /// Reads ID 4115 as double.
            /// </summary>
            public void GetAIRTDC(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4115, activeChannel);
            }
            public void AddAIRTDCRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIRTDCRequest(str);
                }
            }
            public Dictionary<string, double> GetAllAIRTDC()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4115);
            }
            /// <summary>
            /// Writes 4115 with the flag true, then queues it for the same channel.
            /// </summary>
            public void SetAIRTDC(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4115, value, true, activeChannel);
                AddAIRTDCRequest(activeChannel);
            }

            public void ResetAIRTDC(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4115, activeChannel);
            }
            /// <summary>
            /// Queues ID 6345. In this group, B uses 6347 and C uses 6346, so the IDs don't follow
            /// letter order and each must be copied exactly.
            /// </summary>
            public void AddAIThrmstrARequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6345, activeChannel);
            }
            /// <summary>
            /// Reads ID 6345 as double.
            /// </summary>
            public void GetAIThrmstrA(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6345, activeChannel);
            }
            public void AddAIThrmstrARequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmstrARequest(str);
                }
            }
            public Dictionary<string, double> GetAllAIThrmstrA()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6345);
            }
            /// <summary>
            /// Writes 6345 and then queues a query for the same channel.
            /// </summary>
            public void SetAIThrmstrA(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6345, value, true, activeChannel);
                AddAIThrmstrARequest(activeChannel);
            }

            public void ResetAIThrmstrA(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6345, activeChannel);
            }
            /// <summary>
            /// Queues ID 6347, the higher of the two IDs that follow 6345.
            /// </summary>
            public void AddAIThrmstrBRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6347, activeChannel);
            }
            /// <summary>
            /// Reads ID 6347 as double. The get, set and reset methods of B all use 6347.
            /// </summary>
            public void GetAIThrmstrB(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6347, activeChannel);
            }
            public void AddAIThrmstrBRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmstrBRequest(str);
                }
            }
            public Dictionary<string, double> GetAllAIThrmstrB()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6347);
            }
            /// <summary>
            /// Writes 6347 and then queues it for the same channel.
            /// </summary>
            public void SetAIThrmstrB(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6347, value, true, activeChannel);
                AddAIThrmstrBRequest(activeChannel);
            }

            public void ResetAIThrmstrB(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6347, activeChannel);
            }
            /// <summary>
            /// Queues ID 6346, which sits between the IDs of A and B.
            /// </summary>
            public void AddAIThrmstrCRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6346, activeChannel);
            }
            /// <summary>
            /// Reads ID 6346 as double.
            /// </summary>
            public void GetAIThrmstrC(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6346, activeChannel);
            }
            public void AddAIThrmstrCRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmstrCRequest(str);
                }
            }
            public Dictionary<string, double> GetAllAIThrmstrC()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(6346);
            }
            /// <summary>
            /// Writes 6346 and then queues it.
            /// </summary>
            public void SetAIThrmstrC(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6346, value, true, activeChannel);
                AddAIThrmstrCRequest(activeChannel);
            }

            public void ResetAIThrmstrC(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6346, activeChannel);
            }
            /// <summary>
            /// Queues ID 4193 for one channel.
            /// </summary>
            public void AddAIThrmstrR1Request(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(4193, activeChannel);
            }
            /// <summary>
            /// Reads ID 4193 as double.
            /// </summary>
            public void GetAIThrmstrR1(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4193, activeChannel);
            }
            public void AddAIThrmstrR1Request(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmstrR1Request(str);
                }
            }
            public Dictionary<string, double> GetAllAIThrmstrR1()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(4193);
            }
            /// <summary>
            /// Writes 4193 with the flag true, then queues it for the same channel.
            /// </summary>
            public void SetAIThrmstrR1(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(4193, value, true, activeChannel);
                AddAIThrmstrR1Request(activeChannel);
            }

            public void ResetAIThrmstrR1(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(4193, activeChannel);
            }
            /// <summary>
            /// Queues ID 12218, read as ThrmstrScaleType.
            /// </summary>
            public void AddAIThrmstrScaleTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12218, activeChannel);
            }
            /// <summary>
            /// Converts the stored value to ThrmstrScaleType through the generic lookup.
            /// </summary>
            public void GetAIThrmstrScaleType(string activeChannel, out ThrmstrScaleType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ThrmstrScaleType>(12218, activeChannel);
            }
            public void AddAIThrmstrScaleTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmstrScaleTypeRequest(str);
                }
            }
            public Dictionary<string, ThrmstrScaleType> GetAllAIThrmstrScaleType()
            {
                return jsonTaskQueryManager.GetAttributeValues<ThrmstrScaleType>(12218);
            }
            /// <summary>
            /// Unlike most setters here, this one only writes to the builder and queues no query,
            /// so reading 12218 back for this channel relies on a separate
            /// AddAIThrmstrScaleTypeRequest call.
            /// </summary>
            public void SetAIThrmstrScaleType(string activeChannel, ThrmstrScaleType value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12218, value, true, activeChannel);
            }

            /// <summary>
            /// Removes the 12218 entry for this channel.
            /// </summary>
            public void ResetAIThrmstrScaleType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12218, activeChannel);
            }
            /// <summary>
            /// Queues ID 12219, whose values are arrays of double.
            /// </summary>
            public void AddAIThrmstrElectricalValsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12219, activeChannel);
            }
            /// <summary>
            /// Reads ID 12219 as double[]. The array comes straight from GetAttributeValue, so its
            /// length is whatever the query manager holds for this channel.
            /// </summary>
            public void GetAIThrmstrElectricalVals(string activeChannel, out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(12219, activeChannel);
            }
            public void AddAIThrmstrElectricalValsRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmstrElectricalValsRequest(str);
                }
            }
            /// <summary>
            /// Returns one double[] for each key held for ID 12219.
            /// </summary>
            public Dictionary<string, double[]> GetAllAIThrmstrElectricalVals()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(12219);
            }
            /// <summary>
            /// Hands the array reference to the builder and queues no query. A read-back needs
            /// AddAIThrmstrElectricalValsRequest.
            /// </summary>
            public void SetAIThrmstrElectricalVals(string activeChannel, double[] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12219, value, true, activeChannel);
            }

            public void ResetAIThrmstrElectricalVals(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12219, activeChannel);
            }
            /// <summary>
            /// Queues ID 12220, the array attribute that follows 12219.
            /// </summary>
            public void AddAIThrmstrPhysicalValsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12220, activeChannel);
            }
            /// <summary>
            /// Reads ID 12220 as double[] for one channel.
            /// </summary>
            public void GetAIThrmstrPhysicalVals(string activeChannel, out double[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double[]>(12220, activeChannel);
            }
            public void AddAIThrmstrPhysicalValsRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIThrmstrPhysicalValsRequest(str);
                }
            }
            public Dictionary<string, double[]> GetAllAIThrmstrPhysicalVals()
            {
                return jsonTaskQueryManager.GetAttributeValues<double[]>(12220);
            }
            /// <summary>
            /// Like the 12219 setter, this one records the array and queues no query for the
            /// channel.
            /// </summary>
            public void SetAIThrmstrPhysicalVals(string activeChannel, double[] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12220, value, true, activeChannel);
            }

            public void ResetAIThrmstrPhysicalVals(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12220, activeChannel);
            }
            /// <summary>
            /// Queues ID 6392, whose values are int.
            /// </summary>
            public void AddAIForceReadFromChanRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6392, activeChannel);
            }
            /// <summary>
            /// Reads ID 6392 as int.
            /// </summary>
            public void GetAIForceReadFromChan(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6392, activeChannel);
            }
            public void AddAIForceReadFromChanRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIForceReadFromChanRequest(str);
                }
            }
            public Dictionary<string, int> GetAllAIForceReadFromChan()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(6392);
            }
            /// <summary>
            /// Writes 6392 and then queues it for the same channel.
            /// </summary>
            public void SetAIForceReadFromChan(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6392, value, true, activeChannel);
                AddAIForceReadFromChanRequest(activeChannel);
            }

            public void ResetAIForceReadFromChan(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6392, activeChannel);
            }
            /// <summary>
            /// Queues ID 1793. The next attribute is read as the same CurrentUnits1 type but under
            /// ID 6115, so the two must not be swapped.
            /// </summary>
            public void AddAICurrentUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(1793, activeChannel);
            }
            /// <summary>
            /// Reads ID 1793 as CurrentUnits1.
            /// </summary>
            public void GetAICurrentUnits(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.CurrentUnits1>(1793, activeChannel);
            }
            public void AddAICurrentUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAICurrentUnitsRequest(str);
                }
            }
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1> GetAllAICurrentUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.CurrentUnits1>(1793);
            }
            /// <summary>
            /// Writes 1793 and then queues it.
            /// </summary>
            public void SetAICurrentUnits(string activeChannel, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(1793, value, true, activeChannel);
                AddAICurrentUnitsRequest(activeChannel);
            }

            public void ResetAICurrentUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(1793, activeChannel);
            }
            /// <summary>
            /// Queues ID 6115.
            /// </summary>
            public void AddAICurrentACRMSUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6115, activeChannel);
            }
            /// <summary>
            /// Reads ID 6115, sharing the CurrentUnits1 type with ID 1793.
            /// </summary>
            public void GetAICurrentACRMSUnits(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.CurrentUnits1>(6115, activeChannel);
            }
            public void AddAICurrentACRMSUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAICurrentACRMSUnitsRequest(str);
                }
            }
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1> GetAllAICurrentACRMSUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.CurrentUnits1>(6115);
            }
            /// <summary>
            /// Writes 6115 and then queues it for the same channel.
            /// </summary>
            public void SetAICurrentACRMSUnits(string activeChannel, NationalInstruments.DAQmx.Api.Internal.CurrentUnits1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6115, value, true, activeChannel);
                AddAICurrentACRMSUnitsRequest(activeChannel);
            }

            public void ResetAICurrentACRMSUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6115, activeChannel);
            }
            /// <summary>
            /// Queues ID 6116, read as ACRMSMode.
            /// </summary>
            public void AddAICurrentACRMSModeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6116, activeChannel);
            }
            public void GetAICurrentACRMSMode(string activeChannel, out ACRMSMode data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ACRMSMode>(6116, activeChannel);
            }
            public void AddAICurrentACRMSModeRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAICurrentACRMSModeRequest(str);
                }
            }
            public Dictionary<string, ACRMSMode> GetAllAICurrentACRMSMode()
            {
                return jsonTaskQueryManager.GetAttributeValues<ACRMSMode>(6116);
            }
            /// <summary>
            /// Writes 6116 only and queues no query. This is the fourth setter in this file that
            /// doesn't queue one.
            /// </summary>
            public void SetAICurrentACRMSMode(string activeChannel, ACRMSMode value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6116, value, true, activeChannel);
            }

            public void ResetAICurrentACRMSMode(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6116, activeChannel);
            }
            /// <summary>
            /// Queues ID 2433, read as StrainUnits1.
            /// </summary>
            public void AddAIStrainUnitsRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(2433, activeChannel);
            }
            /// <summary>
            /// Reads ID 2433 as StrainUnits1.
            /// </summary>
            public void GetAIStrainUnits(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.StrainUnits1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.StrainUnits1>(2433, activeChannel);
            }
            public void AddAIStrainUnitsRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIStrainUnitsRequest(str);
                }
            }
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.StrainUnits1> GetAllAIStrainUnits()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.StrainUnits1>(2433);
            }
            /// <summary>
            /// Writes 2433 and then queues it.
            /// </summary>
            public void SetAIStrainUnits(string activeChannel, NationalInstruments.DAQmx.Api.Internal.StrainUnits1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2433, value, true, activeChannel);
                AddAIStrainUnitsRequest(activeChannel);
            }

            public void ResetAIStrainUnits(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2433, activeChannel);
            }
            /// <summary>
            /// Queues ID 12282. It holds int values like ID 6392, but under its own ID.
            /// </summary>
            public void AddAIStrainGageForceReadFromChanRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12282, activeChannel);
            }
            /// <summary>
            /// Reads ID 12282 as int.
            /// </summary>
            public void GetAIStrainGageForceReadFromChan(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12282, activeChannel);
            }
            public void AddAIStrainGageForceReadFromChanRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIStrainGageForceReadFromChanRequest(str);
                }
            }
            public Dictionary<string, int> GetAllAIStrainGageForceReadFromChan()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12282);
            }
            /// <summary>
            /// Writes 12282 and then queues it for the same channel.
            /// </summary>
            public void SetAIStrainGageForceReadFromChan(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12282, value, true, activeChannel);
                AddAIStrainGageForceReadFromChanRequest(activeChannel);
            }

            public void ResetAIStrainGageForceReadFromChan(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12282, activeChannel);
            }
            /// <summary>
            /// Queues ID 2452.
            /// </summary>
            public void AddAIStrainGageGageFactorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(2452, activeChannel);
            }
            /// <summary>
            /// Reads ID 2452 as double.
            /// </summary>
            public void GetAIStrainGageGageFactor(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(2452, activeChannel);
            }
            public void AddAIStrainGageGageFactorRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIStrainGageGageFactorRequest(str);
                }
            }
            public Dictionary<string, double> GetAllAIStrainGageGageFactor()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(2452);
            }
            /// <summary>
            /// Writes 2452 and then queues it.
            /// </summary>
            public void SetAIStrainGageGageFactor(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2452, value, true, activeChannel);
                AddAIStrainGageGageFactorRequest(activeChannel);
            }

            public void ResetAIStrainGageGageFactor(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2452, activeChannel);
            }
            /// <summary>
            /// Queues ID 2456.
            /// </summary>
            public void AddAIStrainGagePoissonRatioRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(2456, activeChannel);
            }
            /// <summary>
            /// Reads ID 2456 as double.
            /// </summary>
            public void GetAIStrainGagePoissonRatio(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(2456, activeChannel);
            }
            public void AddAIStrainGagePoissonRatioRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIStrainGagePoissonRatioRequest(str);
                }
            }
            public Dictionary<string, double> GetAllAIStrainGagePoissonRatio()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(2456);
            }
            /// <summary>
            /// Writes 2456 and then queues it.
            /// </summary>
            public void SetAIStrainGagePoissonRatio(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2456, value, true, activeChannel);
                AddAIStrainGagePoissonRatioRequest(activeChannel);
            }

            public void ResetAIStrainGagePoissonRatio(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2456, activeChannel);
            }
            /// <summary>
            /// Queues ID 2434, read as StrainGageBridgeType1.
            /// </summary>
            public void AddAIStrainGageCfgRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(2434, activeChannel);
            }
            /// <summary>
            /// Reads ID 2434 as StrainGageBridgeType1.
            /// </summary>
            public void GetAIStrainGageCfg(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1>(2434, activeChannel);
            }
            public void AddAIStrainGageCfgRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIStrainGageCfgRequest(str);
                }
            }
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1> GetAllAIStrainGageCfg()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1>(2434);
            }
            /// <summary>
            /// Writes 2434 with the flag true, then queues it.
            /// </summary>
            public void SetAIStrainGageCfg(string activeChannel, NationalInstruments.DAQmx.Api.Internal.StrainGageBridgeType1 value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(2434, value, true, activeChannel);
                AddAIStrainGageCfgRequest(activeChannel);
            }

            public void ResetAIStrainGageCfg(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(2434, activeChannel);
            }
            /// <summary>
            /// Queues ID 12286, read as StrainGageRosetteType.
            /// </summary>
            public void AddAIRosetteStrainGageRosetteTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12286, activeChannel);
            }
            /// <summary>
            /// Reads ID 12286 as StrainGageRosetteType.
            /// </summary>
            public void GetAIRosetteStrainGageRosetteType(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteType>(12286, activeChannel);
            }
            public void AddAIRosetteStrainGageRosetteTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIRosetteStrainGageRosetteTypeRequest(str);
                }
            }
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteType> GetAllAIRosetteStrainGageRosetteType()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteType>(12286);
            }
            /// <summary>
            /// The third setter here that passes false as the flag. It then queues 12286 for the
            /// same channel.
            /// </summary>
            public void SetAIRosetteStrainGageRosetteType(string activeChannel, NationalInstruments.DAQmx.Api.Internal.StrainGageRosetteType value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12286, value, false, activeChannel);
                AddAIRosetteStrainGageRosetteTypeRequest(activeChannel);
            }

            /// <summary>
            /// Removes the 12286 entry for this channel.
            /// </summary>
            public void ResetAIRosetteStrainGageRosetteType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12286, activeChannel);
            }
            /// <summary>
            /// Queues ID 12284.
            /// </summary>
            public void AddAIRosetteStrainGageOrientationRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12284, activeChannel);
            }
            /// <summary>
            /// Reads ID 12284 as double.
            /// </summary>
            public void GetAIRosetteStrainGageOrientation(string activeChannel, out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(12284, activeChannel);
            }
            public void AddAIRosetteStrainGageOrientationRequest(IEnumerable<string> activeChannel)
            {
                foreach (string str in activeChannel)
                {
                    AddAIRosetteStrainGageOrientationRequest(str);
                }
            }
            public Dictionary<string, double> GetAllAIRosetteStrainGageOrientation()
            {
                return jsonTaskQueryManager.GetAttributeValues<double>(12284);
            }
            /// <summary>
            /// Writes 12284 with the flag true, then queues it.
            /// </summary>
            public void SetAIRosetteStrainGageOrientation(string activeChannel, double value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12284, value, true, activeChannel);
                AddAIRosetteStrainGageOrientationRequest(activeChannel);
            }

            public void ResetAIRosetteStrainGageOrientation(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12284, activeChannel);
            }
            /// <summary>
            /// Queues ID 12283, whose values are string arrays.
            /// </summary>
            public void AddAIRosetteStrainGageStrainChansRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12283, activeChannel);
            }
            /// <summary>
            /// Reads ID 12283 as string[] for the named channel. It only reads, and writes nothing
            /// to the configuration builder.
            /// </summary>
            public void GetAIRosetteStrainGageStrainChans(string activeChannel, out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12283, activeChannel);
            }
        }
    }
}
