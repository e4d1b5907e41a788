/*
 * Records DAQmx channel-level and task-level attribute values and read requests against two shared
 * collaborators, with each attribute addressed by a fixed numeric ID. Writes go to the JSON task
 * configuration builder through AddChannelAttribute or AddTaskAttribute, and Reset calls remove
 * them again. Read requests go to the JSON task query manager through AddQueryAttribute, and the
 * Get methods pull typed values back by the same ID and channel key. Many setters also queue a
 * read request for the value they just wrote, so a later query can report it. Task-level calls use
 * the empty string as their channel key.
 */
using System.Collections.Generic;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class ChannelAttributes
        {
            /// <summary>
            /// Records the value for attribute 10738 on the given channel, then queues a read of
            /// the same ID and channel. The value is written before the request is queued, and both
            /// calls use the identical channel string, so a later read matches this write. It
            /// passes true as the third builder argument, as most channel setters in this class do.
            /// </summary>
            public void SetCOConstrainedGenMode(string activeChannel, NationalInstruments.DAQmx.Api.Internal.ConstrainedGenMode value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10738, value, true, activeChannel);
                AddCOConstrainedGenModeRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes only the configured value for 10738 on this channel. Any read request that
            /// the setter queued earlier stays registered with the query manager.
            /// </summary>
            public void ResetCOConstrainedGenMode(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10738, activeChannel);
            }

            /// <summary>
            /// Registers a read of attribute 11979 for one channel. The default empty string is the
            /// same key that the task-level methods use, so calling this with no argument targets
            /// that key rather than a named channel.
            /// </summary>
            public void AddCOUseOnlyOnBrdMemRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(11979, activeChannel);
            }
            
            /// <summary>
            /// Returns through the out parameter whatever the query manager holds for 11979 under
            /// this exact channel string, as an int. The lookup key must match the one passed to
            /// the request method; for example, request "ch0" and then read "ch0".
            /// </summary>
            public void GetCOUseOnlyOnBrdMem(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(11979, activeChannel);
            }

            /// <summary>
            /// Queues one request per element, in enumeration order. For example, {"a", "b"}
            /// registers (11979, "a") and then (11979, "b"). An empty sequence queues nothing, and
            /// a null sequence throws NullReferenceException from the foreach. The inner call
            /// resolves to the string overload because string is not an IEnumerable&lt;string&gt;,
            /// so the recursion cannot loop back here.
            /// </summary>
            public void AddCOUseOnlyOnBrdMemRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCOUseOnlyOnBrdMemRequest(i);
                }
            }

            /// <summary>
            /// Returns the query manager's string-keyed map for 11979 in one call, instead of one
            /// Get per key. It takes no channel argument, so the result covers whatever keys the
            /// manager holds for this ID.
            /// </summary>
            public Dictionary<string, int> GetAllCOUseOnlyOnBrdMem()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(11979);
            }
            
            /// <summary>
            /// Uses the same write-then-request order as the other queuing setters. For "ch0" and
            /// 1, it records (11979, 1, true, "ch0") and then registers (11979, "ch0").
            /// </summary>
            public void SetCOUseOnlyOnBrdMem(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(11979, value, true, activeChannel);
                AddCOUseOnlyOnBrdMemRequest(activeChannel);
            }
            
            /// <summary>
            /// Clears the 11979 value for this channel from the configuration only. The query side
            /// is left as it was.
            /// </summary>
            public void ResetCOUseOnlyOnBrdMem(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(11979, activeChannel);
            }

            /// <summary>
            /// Read request for 11980. The Get methods below return its values typed as
            /// DataTransferMechanism.
            /// </summary>
            public void AddCODataXferMechRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(11980, activeChannel);
            }
            
            /// <summary>
            /// The generic argument selects DataTransferMechanism as the result type for 11980. The
            /// key is the channel string exactly as given.
            /// </summary>
            public void GetCODataXferMech(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>(11980, activeChannel);
            }

            /// <summary>
            /// Fans out over the single-channel overload, with the same empty and null behavior as
            /// the 11979 version.
            /// </summary>
            public void AddCODataXferMechRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCODataXferMechRequest(i);
                }
            }

            /// <summary>
            /// Returns one map for 11980 covering the keys the query manager holds for that ID.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism> GetAllCODataXferMech()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism>(11980);
            }
            
            /// <summary>
            /// Writes 11980 with true and then queues its read, so the setter and the getter share
            /// the same channel key.
            /// </summary>
            public void SetCODataXferMech(string activeChannel, NationalInstruments.DAQmx.Api.Internal.DataTransferMechanism value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(11980, value, true, activeChannel);
                AddCODataXferMechRequest(activeChannel);
            }
            
            /// <summary>
            /// Drops the configured 11980 value for this channel. A read registered by the setter
            /// is not withdrawn.
            /// </summary>
            public void ResetCODataXferMech(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(11980, activeChannel);
            }

            /// <summary>
            /// Read request for 11981. The methods below return its values typed as
            /// OutputDataTransferCondition.
            /// </summary>
            public void AddCODataXferReqCondRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(11981, activeChannel);
            }
            
            /// <summary>
            /// Looks up 11981 under this channel and returns it as OutputDataTransferCondition.
            /// </summary>
            public void GetCODataXferReqCond(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition>(11981, activeChannel);
            }

            /// <summary>
            /// Registers 11981 once per channel in the sequence. The sequence must not be null.
            /// </summary>
            public void AddCODataXferReqCondRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCODataXferReqCondRequest(i);
                }
            }

            /// <summary>
            /// Returns the 11981 values for all keys at once, each typed as
            /// OutputDataTransferCondition.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition> GetAllCODataXferReqCond()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition>(11981);
            }
            
            /// <summary>
            /// Records the value for 11981 and then requests it. Calling this twice for one channel
            /// issues two AddChannelAttribute calls and two AddQueryAttribute calls; how repeats
            /// combine depends on the builder and the query manager.
            /// </summary>
            public void SetCODataXferReqCond(string activeChannel, NationalInstruments.DAQmx.Api.Internal.OutputDataTransferCondition value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(11981, value, true, activeChannel);
                AddCODataXferReqCondRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the 11981 value for this channel from the configuration.
            /// </summary>
            public void ResetCODataXferReqCond(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(11981, activeChannel);
            }

            /// <summary>
            /// Read request for 10899, whose value is read as an unsigned 32-bit integer.
            /// </summary>
            public void AddCOUsbXferReqSizeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10899, activeChannel);
            }
            
            /// <summary>
            /// Because the result type is uint, the value read for 10899 has no negative range. The
            /// conversion happens inside GetAttributeValue.
            /// </summary>
            public void GetCOUsbXferReqSize(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(10899, activeChannel);
            }

            /// <summary>
            /// Queues 10899 for each channel in the order the sequence yields them.
            /// </summary>
            public void AddCOUsbXferReqSizeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCOUsbXferReqSizeRequest(i);
                }
            }

            /// <summary>
            /// Returns every key's 10899 value as a uint map.
            /// </summary>
            public Dictionary<string, uint> GetAllCOUsbXferReqSize()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(10899);
            }
            
            /// <summary>
            /// Records the uint for 10899 and queues its read under the same channel.
            /// </summary>
            public void SetCOUsbXferReqSize(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10899, value, true, activeChannel);
                AddCOUsbXferReqSizeRequest(activeChannel);
            }
            
            /// <summary>
            /// Clears the configured 10899 value for the channel.
            /// </summary>
            public void ResetCOUsbXferReqSize(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10899, activeChannel);
            }

            /// <summary>
            /// Read request for 12293, which is also typed uint.
            /// </summary>
            public void AddCOUsbXferReqCountRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12293, activeChannel);
            }
            
            /// <summary>
            /// Reads the 12293 value for the channel as uint.
            /// </summary>
            public void GetCOUsbXferReqCount(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(12293, activeChannel);
            }

            /// <summary>
            /// Repeats the single-channel 12293 request for each element.
            /// </summary>
            public void AddCOUsbXferReqCountRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCOUsbXferReqCountRequest(i);
                }
            }

            /// <summary>
            /// Returns the map of uint values held for 12293.
            /// </summary>
            public Dictionary<string, uint> GetAllCOUsbXferReqCount()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(12293);
            }
            
            /// <summary>
            /// Records 12293 with true and then queues its read for the same channel.
            /// </summary>
            public void SetCOUsbXferReqCount(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12293, value, true, activeChannel);
                AddCOUsbXferReqCountRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the configured 12293 value.
            /// </summary>
            public void ResetCOUsbXferReqCount(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12293, activeChannel);
            }

            /// <summary>
            /// Read request for 11987, whose value is read as int.
            /// </summary>
            public void AddCOMemMapEnableRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(11987, activeChannel);
            }
            
            /// <summary>
            /// Returns the int held for 11987 under this channel key.
            /// </summary>
            public void GetCOMemMapEnable(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(11987, activeChannel);
            }

            /// <summary>
            /// Registers 11987 for every channel in the sequence. An empty sequence registers none.
            /// </summary>
            public void AddCOMemMapEnableRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCOMemMapEnableRequest(i);
                }
            }

            /// <summary>
            /// Returns the int map for 11987 across all keys.
            /// </summary>
            public Dictionary<string, int> GetAllCOMemMapEnable()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(11987);
            }
            
            /// <summary>
            /// Records the int for 11987 and then queues the matching read.
            /// </summary>
            public void SetCOMemMapEnable(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(11987, value, true, activeChannel);
                AddCOMemMapEnableRequest(activeChannel);
            }
            
            /// <summary>
            /// Clears the 11987 value for this channel.
            /// </summary>
            public void ResetCOMemMapEnable(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(11987, activeChannel);
            }

            /// <summary>
            /// Read request for 8813, typed uint.
            /// </summary>
            public void AddCOPrescalerRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8813, activeChannel);
            }
            
            /// <summary>
            /// Reads 8813 for the given channel as uint.
            /// </summary>
            public void GetCOPrescaler(string activeChannel, out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(8813, activeChannel);
            }

            /// <summary>
            /// Queues 8813 once per listed channel.
            /// </summary>
            public void AddCOPrescalerRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCOPrescalerRequest(i);
                }
            }

            /// <summary>
            /// Returns the uint values for 8813, keyed by string.
            /// </summary>
            public Dictionary<string, uint> GetAllCOPrescaler()
            {
                return jsonTaskQueryManager.GetAttributeValues<uint>(8813);
            }
            
            /// <summary>
            /// Example trace: ("ch0", 8) records (8813, 8, true, "ch0") and then registers (8813,
            /// "ch0"). A later GetCOPrescaler("ch0", out x) looks up that same pair.
            /// </summary>
            public void SetCOPrescaler(string activeChannel, uint value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8813, value, true, activeChannel);
                AddCOPrescalerRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the 8813 value for this channel from the configuration.
            /// </summary>
            public void ResetCOPrescaler(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8813, activeChannel);
            }

            /// <summary>
            /// Read request for 8959, whose value is read as int.
            /// </summary>
            public void AddCORdyForNewValRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8959, activeChannel);
            }
            
            /// <summary>
            /// Returns the int held for 8959 under this channel.
            /// </summary>
            public void GetCORdyForNewVal(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8959, activeChannel);
            }

            /// <summary>
            /// Queues 8959 for each channel in turn.
            /// </summary>
            public void AddCORdyForNewValRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddCORdyForNewValRequest(i);
                }
            }

            /// <summary>
            /// Returns the 8959 map across all keys.
            /// </summary>
            public Dictionary<string, int> GetAllCORdyForNewVal()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8959);
            }
            
            /// <summary>
            /// Passes false as the third builder argument, unlike the true used by the transfer and
            /// prescaler setters above. It still queues a read of 8959 for the same channel.
            /// </summary>
            public void SetCORdyForNewVal(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8959, value, false, activeChannel);
                AddCORdyForNewValRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the configured 8959 value for this channel.
            /// </summary>
            public void ResetCORdyForNewVal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8959, activeChannel);
            }

            /// <summary>
            /// Read request for 6271, whose values are typed as ChannelType.
            /// </summary>
            public void AddChanTypeRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6271, activeChannel);
            }
            
            /// <summary>
            /// Reads 6271 for the channel as a ChannelType value.
            /// </summary>
            public void GetChanType(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.ChannelType data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.ChannelType>(6271, activeChannel);
            }

            /// <summary>
            /// Queues 6271 for each channel in the sequence.
            /// </summary>
            public void AddChanTypeRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddChanTypeRequest(i);
                }
            }

            /// <summary>
            /// Returns one ChannelType per key held for 6271.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.ChannelType> GetAllChanType()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.ChannelType>(6271);
            }
            
            /// <summary>
            /// Also passes false to the builder, then queues the 6271 read.
            /// </summary>
            public void SetChanType(string activeChannel, NationalInstruments.DAQmx.Api.Internal.ChannelType value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6271, value, false, activeChannel);
                AddChanTypeRequest(activeChannel);
            }
            
            /// <summary>
            /// Clears the configured 6271 value for this channel.
            /// </summary>
            public void ResetChanType(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6271, activeChannel);
            }

            /// <summary>
            /// Read request for 6389, whose values are read as strings.
            /// </summary>
            public void AddPhysicalChanNameRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6389, activeChannel);
            }
            
            /// <summary>
            /// Returns the string result for 6389 under this key through the out parameter.
            /// </summary>
            public void GetPhysicalChanName(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6389, activeChannel);
            }

            /// <summary>
            /// Example: {"a", "b"} queues (6389, "a") and then (6389, "b").
            /// </summary>
            public void AddPhysicalChanNameRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddPhysicalChanNameRequest(i);
                }
            }

            /// <summary>
            /// Returns the string-to-string map for 6389.
            /// </summary>
            public Dictionary<string, string> GetAllPhysicalChanName()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(6389);
            }
            
            /// <summary>
            /// Records the string for 6389 with true and queues its read.
            /// </summary>
            public void SetPhysicalChanName(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6389, value, true, activeChannel);
                AddPhysicalChanNameRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the 6389 value for this channel.
            /// </summary>
            public void ResetPhysicalChanName(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6389, activeChannel);
            }

            /// <summary>
            /// Read request for 6438, whose values are read as strings.
            /// </summary>
            public void AddChanDescrRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(6438, activeChannel);
            }
            
            /// <summary>
            /// Returns the string held for 6438 under this channel.
            /// </summary>
            public void GetChanDescr(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6438, activeChannel);
            }

            /// <summary>
            /// Registers 6438 for each channel given.
            /// </summary>
            public void AddChanDescrRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddChanDescrRequest(i);
                }
            }

            /// <summary>
            /// Returns all 6438 values at once as a string map.
            /// </summary>
            public Dictionary<string, string> GetAllChanDescr()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(6438);
            }
            
            /// <summary>
            /// Records the string for 6438 with true and then queues the read under the same key.
            /// </summary>
            public void SetChanDescr(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(6438, value, true, activeChannel);
                AddChanDescrRequest(activeChannel);
            }
            
            /// <summary>
            /// Clears the 6438 value for this channel.
            /// </summary>
            public void ResetChanDescr(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(6438, activeChannel);
            }

            /// <summary>
            /// Read request for 8964, whose value is read as int.
            /// </summary>
            public void AddChanIsGlobalRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(8964, activeChannel);
            }
            
            /// <summary>
            /// Reads the int for 8964 under this channel.
            /// </summary>
            public void GetChanIsGlobal(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8964, activeChannel);
            }

            /// <summary>
            /// Queues 8964 once per listed channel.
            /// </summary>
            public void AddChanIsGlobalRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddChanIsGlobalRequest(i);
                }
            }

            /// <summary>
            /// Returns the int map for 8964.
            /// </summary>
            public Dictionary<string, int> GetAllChanIsGlobal()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(8964);
            }
            
            /// <summary>
            /// This is the third channel setter here that passes false. Like the others, it queues
            /// the 8964 read afterwards.
            /// </summary>
            public void SetChanIsGlobal(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(8964, value, false, activeChannel);
                AddChanIsGlobalRequest(activeChannel);
            }
            
            /// <summary>
            /// Removes the configured 8964 value.
            /// </summary>
            public void ResetChanIsGlobal(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(8964, activeChannel);
            }

            /// <summary>
            /// Read request for 12604, whose values are typed as SyncUnlockBehavior.
            /// </summary>
            public void AddChanSyncUnlockBehaviorRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12604, activeChannel);
            }
            
            /// <summary>
            /// Returns the SyncUnlockBehavior held for 12604 under this key.
            /// </summary>
            public void GetChanSyncUnlockBehavior(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.SyncUnlockBehavior data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.SyncUnlockBehavior>(12604, activeChannel);
            }

            /// <summary>
            /// Queues 12604 for each channel in order.
            /// </summary>
            public void AddChanSyncUnlockBehaviorRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddChanSyncUnlockBehaviorRequest(i);
                }
            }

            /// <summary>
            /// Returns the 12604 values for all keys as SyncUnlockBehavior.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.SyncUnlockBehavior> GetAllChanSyncUnlockBehavior()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.SyncUnlockBehavior>(12604);
            }
            
            /// <summary>
            /// Records 12604 with true and then queues its read.
            /// </summary>
            public void SetChanSyncUnlockBehavior(string activeChannel, NationalInstruments.DAQmx.Api.Internal.SyncUnlockBehavior value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12604, value, true, activeChannel);
                AddChanSyncUnlockBehaviorRequest(activeChannel);
            }
            
            /// <summary>
            /// Clears the configured 12604 value.
            /// </summary>
            public void ResetChanSyncUnlockBehavior(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12604, activeChannel);
            }

            /// <summary>
            /// Read request for 11976, whose value is read as int.
            /// </summary>
            public void AddMSeriesLegacyCompatibilityRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(11976, activeChannel);
            }
            
            /// <summary>
            /// Returns the int held for 11976 under this channel.
            /// </summary>
            public void GetMSeriesLegacyCompatibility(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(11976, activeChannel);
            }

            /// <summary>
            /// Registers 11976 for each element of the sequence.
            /// </summary>
            public void AddMSeriesLegacyCompatibilityRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddMSeriesLegacyCompatibilityRequest(i);
                }
            }

            /// <summary>
            /// Returns the int map for 11976.
            /// </summary>
            public Dictionary<string, int> GetAllMSeriesLegacyCompatibility()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(11976);
            }
            
            /// <summary>
            /// Records 11976 with true but, unlike the setters above it, queues no read. Reading
            /// the value back needs a separate AddMSeriesLegacyCompatibilityRequest call for the
            /// same channel.
            /// </summary>
            public void SetMSeriesLegacyCompatibility(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(11976, value, true, activeChannel);
            }
            
            /// <summary>
            /// Removes the 11976 value for this channel.
            /// </summary>
            public void ResetMSeriesLegacyCompatibility(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(11976, activeChannel);
            }

            /// <summary>
            /// Read request for 12280, whose value is read as int.
            /// </summary>
            public void AddEnableHWAutoRangingRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12280, activeChannel);
            }
            
            /// <summary>
            /// Reads 12280 for the channel as int.
            /// </summary>
            public void GetEnableHWAutoRanging(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12280, activeChannel);
            }

            /// <summary>
            /// Queues 12280 once per channel.
            /// </summary>
            public void AddEnableHWAutoRangingRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddEnableHWAutoRangingRequest(i);
                }
            }

            /// <summary>
            /// Returns the int map for 12280.
            /// </summary>
            public Dictionary<string, int> GetAllEnableHWAutoRanging()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12280);
            }
            
            /// <summary>
            /// Writes 12280 only. No read request is queued alongside it, so
            /// AddEnableHWAutoRangingRequest must be called before a read can find the value.
            /// </summary>
            public void SetEnableHWAutoRanging(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12280, value, true, activeChannel);
            }
            
            /// <summary>
            /// Clears the configured 12280 value.
            /// </summary>
            public void ResetEnableHWAutoRanging(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12280, activeChannel);
            }

            /// <summary>
            /// Read request for 10872, whose value is an array rather than a single item.
            /// </summary>
            public void AddFakeChannelI32EnumVtrRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10872, activeChannel);
            }
            
            /// <summary>
            /// Asks the query manager for an ACExcitWireMode[] under 10872, giving one array for
            /// this channel key.
            /// </summary>
            public void GetFakeChannelI32EnumVtr(string activeChannel, out NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode[]>(10872, activeChannel);
            }

            /// <summary>
            /// Queues 10872 for each channel in the sequence.
            /// </summary>
            public void AddFakeChannelI32EnumVtrRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddFakeChannelI32EnumVtrRequest(i);
                }
            }

            /// <summary>
            /// Returns a map from each key to its ACExcitWireMode array for 10872.
            /// </summary>
            public Dictionary<string, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode[]> GetAllFakeChannelI32EnumVtr()
            {
                return jsonTaskQueryManager.GetAttributeValues<NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode[]>(10872);
            }
            
            /// <summary>
            /// Hands the array and false to the builder and queues no read.
            /// </summary>
            public void SetFakeChannelI32EnumVtr(string activeChannel, NationalInstruments.DAQmx.Api.Internal.ACExcitWireMode[] value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10872, value, false, activeChannel);
            }
            
            /// <summary>
            /// Removes the 10872 array for this channel.
            /// </summary>
            public void ResetFakeChannelI32EnumVtr(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10872, activeChannel);
            }

            /// <summary>
            /// Read request for 10873, whose value is read as a string.
            /// </summary>
            public void AddFakeChannelTerminalVtrRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(10873, activeChannel);
            }
            
            /// <summary>
            /// Returns the string held for 10873 under this key.
            /// </summary>
            public void GetFakeChannelTerminalVtr(string activeChannel, out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(10873, activeChannel);
            }

            /// <summary>
            /// Registers 10873 per listed channel.
            /// </summary>
            public void AddFakeChannelTerminalVtrRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddFakeChannelTerminalVtrRequest(i);
                }
            }

            /// <summary>
            /// Returns the string map for 10873.
            /// </summary>
            public Dictionary<string, string> GetAllFakeChannelTerminalVtr()
            {
                return jsonTaskQueryManager.GetAttributeValues<string>(10873);
            }
            
            /// <summary>
            /// Passes false and queues no read, as the 10872 setter above does.
            /// </summary>
            public void SetFakeChannelTerminalVtr(string activeChannel, string value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(10873, value, false, activeChannel);
            }
            
            /// <summary>
            /// Clears the configured 10873 value.
            /// </summary>
            public void ResetFakeChannelTerminalVtr(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(10873, activeChannel);
            }

            /// <summary>
            /// Read request for 12358, whose value is read as int.
            /// </summary>
            public void AddHWTSPSlowBackgroundConvertRequest(string activeChannel = "")
            {
                jsonTaskQueryManager.AddQueryAttribute(12358, activeChannel);
            }
            
            /// <summary>
            /// Reads 12358 for the channel as int.
            /// </summary>
            public void GetHWTSPSlowBackgroundConvert(string activeChannel, out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12358, activeChannel);
            }

            /// <summary>
            /// Queues 12358 for each channel.
            /// </summary>
            public void AddHWTSPSlowBackgroundConvertRequest(IEnumerable<string> activeChannel)
            {
                foreach (var i in activeChannel)
                {
                    AddHWTSPSlowBackgroundConvertRequest(i);
                }
            }

            /// <summary>
            /// Returns the int map for 12358.
            /// </summary>
            public Dictionary<string, int> GetAllHWTSPSlowBackgroundConvert()
            {
                return jsonTaskQueryManager.GetAttributeValues<int>(12358);
            }
            
            /// <summary>
            /// Passes true and queues no read. This is the last channel attribute in this class.
            /// </summary>
            public void SetHWTSPSlowBackgroundConvert(string activeChannel, int value)
            {
                jsonTaskConfigurationBuilder.AddChannelAttribute(12358, value, true, activeChannel);
            }
            
            /// <summary>
            /// Removes the 12358 value for this channel.
            /// </summary>
            public void ResetHWTSPSlowBackgroundConvert(string activeChannel)
            {
                jsonTaskConfigurationBuilder.RemoveChannelAttribute(12358, activeChannel);
            }
        }

        public partial class TaskAttributes
        {
            /// <summary>
            /// The builder and the query manager are shared by every task-level method below. The
            /// builder receives writes and removals, and the query manager receives read requests
            /// and answers Gets.
            /// </summary>
            private JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder;
            private JsonTaskQueryManager jsonTaskQueryManager;
            
            /// <summary>
            /// Keeps both collaborators exactly as passed. Every method dereferences one of them,
            /// so a null argument surfaces as a NullReferenceException on the first call that uses
            /// it.
            /// </summary>
            internal TaskAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
            {
                this.jsonTaskConfigurationBuilder = jsonTaskConfigurationBuilder;
                this.jsonTaskQueryManager = jsonTaskQueryManager;
            }

            /// <summary>
            /// Task-level requests have no channel parameter and always pass the empty string as
            /// the key. Task attributes therefore occupy the "" slot of the query manager for their
            /// ID.
            /// </summary>
            public void AddTaskNameRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4726, "");
            }
            
            /// <summary>
            /// Reads 4726 under the same empty key that the request uses.
            /// </summary>
            public void GetTaskName(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(4726, "");
            }
            
            /// <summary>
            /// Calls AddTaskAttribute with false and then queues the 4726 read. Among the task
            /// setters here, each one that queues a read passes false.
            /// </summary>
            public void SetTaskName(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4726, value, false);
                AddTaskNameRequest();
            }
            
            /// <summary>
            /// Removes the 4726 value from the configuration. The queued read remains.
            /// </summary>
            public void ResetTaskName()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4726);
            }

            /// <summary>
            /// Registers a task-level read of 6439.
            /// </summary>
            public void AddTaskDescrRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6439, "");
            }
            
            /// <summary>
            /// Returns the string held for 6439 under the empty key.
            /// </summary>
            public void GetTaskDescr(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6439, "");
            }
            
            /// <summary>
            /// Records 6439 with true and queues nothing, so GetTaskDescr depends on an earlier
            /// AddTaskDescrRequest call.
            /// </summary>
            public void SetTaskDescr(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(6439, value, true);
            }
            
            public void ResetTaskDescr()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6439);
            }

            /// <summary>
            /// Registers a task-level read of 4723.
            /// </summary>
            public void AddTaskChannelsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4723, "");
            }
            
            /// <summary>
            /// Returns 4723 as a string array.
            /// </summary>
            public void GetTaskChannels(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(4723, "");
            }
            
            /// <summary>
            /// Stores the array under 4723 with false and then queues its read.
            /// </summary>
            public void SetTaskChannels(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4723, value, false);
                AddTaskChannelsRequest();
            }
            
            public void ResetTaskChannels()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4723);
            }

            /// <summary>
            /// Registers a task-level read of 8577, typed uint.
            /// </summary>
            public void AddTaskNumChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8577, "");
            }
            
            public void GetTaskNumChans(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(8577, "");
            }
            
            /// <summary>
            /// Records the uint for 8577 and queues its read.
            /// </summary>
            public void SetTaskNumChans(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8577, value, false);
                AddTaskNumChansRequest();
            }
            
            public void ResetTaskNumChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8577);
            }

            /// <summary>
            /// Registers a task-level read of 8974, which is read back as a string array.
            /// </summary>
            public void AddTaskDevicesRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8974, "");
            }
            
            public void GetTaskDevices(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(8974, "");
            }
            
            /// <summary>
            /// Stores the array for 8974 with false and queues the matching read.
            /// </summary>
            public void SetTaskDevices(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8974, value, false);
                AddTaskDevicesRequest();
            }
            
            public void ResetTaskDevices()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8974);
            }

            /// <summary>
            /// Registers a task-level read of 10682, typed uint.
            /// </summary>
            public void AddTaskNumDevicesRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10682, "");
            }
            
            public void GetTaskNumDevices(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(10682, "");
            }
            
            /// <summary>
            /// Records 10682 with false and then queues its read.
            /// </summary>
            public void SetTaskNumDevices(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(10682, value, false);
                AddTaskNumDevicesRequest();
            }
            
            public void ResetTaskNumDevices()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10682);
            }

            /// <summary>
            /// Registers a task-level read of 4724, whose value is read as int.
            /// </summary>
            public void AddTaskCompleteRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4724, "");
            }
            
            public void GetTaskComplete(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(4724, "");
            }
            
            /// <summary>
            /// Records 4724 with false and then queues its read.
            /// </summary>
            public void SetTaskComplete(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(4724, value, false);
                AddTaskCompleteRequest();
            }
            
            public void ResetTaskComplete()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4724);
            }

            /// <summary>
            /// Registers a task-level read of 8566, typed HardwareState.
            /// </summary>
            public void AddTaskHardwareStateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8566, "");
            }
            
            public void GetTaskHardwareState(out HardwareState data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<HardwareState>(8566, "");
            }
            
            /// <summary>
            /// Passes true and queues no read, so AddTaskHardwareStateRequest is needed before
            /// reading.
            /// </summary>
            public void SetTaskHardwareState(HardwareState value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8566, value, true);
            }
            
            public void ResetTaskHardwareState()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8566);
            }

            /// <summary>
            /// Registers a task-level read of 8983, whose value is read as int.
            /// </summary>
            public void AddTaskVerifiedRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8983, "");
            }
            
            public void GetTaskVerified(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8983, "");
            }
            
            /// <summary>
            /// Passes true and queues no read for 8983.
            /// </summary>
            public void SetTaskVerified(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8983, value, true);
            }
            
            public void ResetTaskVerified()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8983);
            }

            /// <summary>
            /// Registers a task-level read of 8984, which is read back as a string array.
            /// </summary>
            public void AddTaskHiddenChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8984, "");
            }
            
            public void GetTaskHiddenChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(8984, "");
            }
            
            /// <summary>
            /// Stores the array for 8984 with true and queues nothing.
            /// </summary>
            public void SetTaskHiddenChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(8984, value, true);
            }
            
            public void ResetTaskHiddenChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8984);
            }

            /// <summary>
            /// Registers a task-level read of 12697, typed AttributeState.
            /// </summary>
            public void AddTaskAttributeStateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12697, "");
            }
            
            public void GetTaskAttributeState(out AttributeState data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<AttributeState>(12697, "");
            }
            
            /// <summary>
            /// Passes false, as the queuing task setters do, but queues no read. The same holds for
            /// 12698 and 12699 below.
            /// </summary>
            public void SetTaskAttributeState(AttributeState value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12697, value, false);
            }
            
            public void ResetTaskAttributeState()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12697);
            }

            /// <summary>
            /// Registers a task-level read of 12698, typed InternalTaskState.
            /// </summary>
            public void AddTaskInternalTaskStateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12698, "");
            }
            
            public void GetTaskInternalTaskState(out InternalTaskState data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<InternalTaskState>(12698, "");
            }
            
            /// <summary>
            /// Records 12698 with false, with no read queued.
            /// </summary>
            public void SetTaskInternalTaskState(InternalTaskState value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12698, value, false);
            }
            
            public void ResetTaskInternalTaskState()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12698);
            }

            /// <summary>
            /// Registers a task-level read of 12699, typed RuntimeState.
            /// </summary>
            public void AddTaskRuntimeStateRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12699, "");
            }
            
            public void GetTaskRuntimeState(out RuntimeState data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<RuntimeState>(12699, "");
            }
            
            /// <summary>
            /// Records 12699 with false, with no read queued.
            /// </summary>
            public void SetTaskRuntimeState(RuntimeState value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12699, value, false);
            }
            
            public void ResetTaskRuntimeState()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12699);
            }

            /// <summary>
            /// Registers a task-level read of 12705, whose value is read as int.
            /// </summary>
            public void AddTaskDebugSessionEnableRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12705, "");
            }
            
            public void GetTaskDebugSessionEnable(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12705, "");
            }
            
            /// <summary>
            /// Passes true for 12705 and queues no read.
            /// </summary>
            public void SetTaskDebugSessionEnable(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12705, value, true);
            }
            
            public void ResetTaskDebugSessionEnable()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12705);
            }

            /// <summary>
            /// Registers a task-level read of 12706, typed DebugPrivilegeLevel.
            /// </summary>
            public void AddTaskDebugSessionPrivilegeLevelRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12706, "");
            }
            
            public void GetTaskDebugSessionPrivilegeLevel(out DebugPrivilegeLevel data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<DebugPrivilegeLevel>(12706, "");
            }
            
            /// <summary>
            /// Passes true for 12706 and queues no read.
            /// </summary>
            public void SetTaskDebugSessionPrivilegeLevel(DebugPrivilegeLevel value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute(12706, value, true);
            }
            
            public void ResetTaskDebugSessionPrivilegeLevel()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12706);
            }

            /// <summary>
            /// Registers a read of 12707 under the task-level empty key.
            /// </summary>
            public void AddTaskDebugSessionTargetProcessIdRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12707, "");
            }
        }
    }
}
