/*
 * Wraps numbered DAQmx attribute IDs in typed Get, Set, Reset and Add...Request methods that split
 * the work between two collaborators: a JsonTaskConfigurationBuilder that records attribute values
 * to configure, and a JsonTaskQueryManager that takes query registrations and returns attribute
 * values. Each attribute has one integer ID shared by all of its methods. Set writes the value
 * under that ID into the builder, Get reads a value under the same ID from the query manager, and
 * Reset removes the ID from the builder only. Most ReadAttributes setters also register a query
 * for their own ID right after storing the value, but the TaskAttributes setters and
 * SetReadNumRecs and SetReadRecNum do not. The boolean passed to AddTaskAttribute is true up to
 * the read-position attributes and false from SetReadCurrReadPos onward.
 */
using NationalInstruments.Restricted;
using NationalInstruments.DAQmx.Api.Internal;

namespace NationalInstruments.Lumberjack.DAQmx.Internal
{
    internal partial class LumberjackAttributes
    {
        public partial class TaskAttributes
        {
            /// <summary>
            /// Reads an int under ID 12707 from the query manager. The value comes from the query
            /// side, not from what SetTaskDebugSessionTargetProcessId put into the builder.
            /// </summary>
            public void GetTaskDebugSessionTargetProcessId(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12707, "");
            }

            /// <summary>
            /// Stores the int in the builder with the flag true. No query is registered for 12707
            /// here, so this write and the Get above touch different collaborators.
            /// </summary>
            public void SetTaskDebugSessionTargetProcessId(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12707, value, true);
            }

            /// <summary>
            /// Removes ID 12707 from the configuration builder only. The query manager is not
            /// touched, so any value it already holds for 12707 is still what the getter returns.
            /// </summary>
            public void ResetTaskDebugSessionTargetProcessId()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12707);
            }
            /// <summary>
            /// Registers a query for ID 12708 on the query manager, which is the same object
            /// GetTaskDebugSessionTargetTaskName reads from.
            /// </summary>
            public void AddTaskDebugSessionTargetTaskNameRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12708, "");
            }

            /// <summary>
            /// Asks the query manager for a string under ID 12708. The generic argument fixes the
            /// type requested, so it must stay in step with the setter's type.
            /// </summary>
            public void GetTaskDebugSessionTargetTaskName(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12708, "");
            }

            /// <summary>
            /// Writes the name into the builder but does not call
            /// AddTaskDebugSessionTargetTaskNameRequest. A caller that wants the query registered
            /// has to call that method separately.
            /// </summary>
            public void SetTaskDebugSessionTargetTaskName(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12708, value, true);
            }

            /// <summary>
            /// Drops 12708 from the builder. A query registered through
            /// AddTaskDebugSessionTargetTaskNameRequest is not withdrawn.
            /// </summary>
            public void ResetTaskDebugSessionTargetTaskName()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12708);
            }
            /// <summary>
            /// Queues ID 12709 on the query manager. The getter below reads the same ID back as an
            /// array.
            /// </summary>
            public void AddTaskDebugSessionTargetDevicesRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12709, "");
            }

            /// <summary>
            /// Requests string[] rather than a single string for 12709, which is the same element
            /// type the matching setter stores.
            /// </summary>
            public void GetTaskDebugSessionTargetDevices(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12709, "");
            }

            /// <summary>
            /// Passes the array reference straight to AddTaskAttribute with the flag true. No query
            /// is registered in this method.
            /// </summary>
            public void SetTaskDebugSessionTargetDevices(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12709, value, true);
            }

            /// <summary>
            /// Removes the builder entry for 12709. The query registration made by
            /// AddTaskDebugSessionTargetDevicesRequest, if any, remains.
            /// </summary>
            public void ResetTaskDebugSessionTargetDevices()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12709);
            }
            /// <summary>
            /// Registers ID 12710 as a query. Like the devices attribute, this ID carries an array
            /// of strings.
            /// </summary>
            public void AddTaskDebugSessionTargetPhysChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12710, "");
            }

            /// <summary>
            /// Reads the string[] stored on the query side under 12710.
            /// </summary>
            public void GetTaskDebugSessionTargetPhysChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12710, "");
            }

            /// <summary>
            /// Stores the array under 12710 in the builder without queuing a query, following the
            /// same pattern as the other TaskAttributes setters.
            /// </summary>
            public void SetTaskDebugSessionTargetPhysChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12710, value, true);
            }

            /// <summary>
            /// Only the configuration builder loses 12710. Query state is left as it was.
            /// </summary>
            public void ResetTaskDebugSessionTargetPhysChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12710);
            }
            /// <summary>
            /// Registers ID 12713 on the query manager for the string read by
            /// GetTaskDebugSessionTargetPipeName.
            /// </summary>
            public void AddTaskDebugSessionTargetPipeNameRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12713, "");
            }

            /// <summary>
            /// Reads a string under ID 12713. The ID is shared with the Set, Reset and Add methods
            /// for this attribute.
            /// </summary>
            public void GetTaskDebugSessionTargetPipeName(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(12713, "");
            }

            /// <summary>
            /// Writes the string into the builder with the flag true. To read it back through the
            /// query manager, the Add...Request above must be called as well.
            /// </summary>
            public void SetTaskDebugSessionTargetPipeName(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(12713, value, true);
            }

            /// <summary>
            /// Removes ID 12713 from the builder only.
            /// </summary>
            public void ResetTaskDebugSessionTargetPipeName()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12713);
            }
        }
        public partial class ReadAttributes
        {
            /// <summary>
            /// Receives every value the setters store and every removal the Reset methods make. It
            /// is assigned once, in the constructor.
            /// </summary>
            private JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder;
            /// <summary>
            /// Target of every Add...Request call and the source of every Get value. It is also
            /// assigned once, in the constructor.
            /// </summary>
            private JsonTaskQueryManager jsonTaskQueryManager;

    /// <summary>
    /// Keeps the two collaborators passed in. No null check is made, so a null argument surfaces as
    /// a NullReferenceException only when a method first uses that field.
    /// </summary>
    internal ReadAttributes(JsonTaskConfigurationBuilder jsonTaskConfigurationBuilder, JsonTaskQueryManager jsonTaskQueryManager)
        {
            this.jsonTaskConfigurationBuilder = jsonTaskConfigurationBuilder;
            this.jsonTaskQueryManager = jsonTaskQueryManager;
        }
            /// <summary>
            /// Registers ID 6410 on the query manager. SetReadRelativeTo calls this too, so it runs
            /// once per Set plus once per direct call.
            /// </summary>
            public void AddReadRelativeToRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6410, "");
            }

            /// <summary>
            /// Reads the value as the ReadRelativeTo enum under ID 6410. The enum type is passed as
            /// the generic argument, so the query manager is asked for that exact type.
            /// </summary>
            public void GetReadRelativeTo(out ReadRelativeTo data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ReadRelativeTo>(6410, "");
            }

            /// <summary>
            /// Two steps in a fixed order: the value goes into the builder under 6410 with the flag
            /// true, then the same ID is registered as a query. Calling Set twice also calls
            /// AddQueryAttribute twice with 6410, and how that duplicate is handled is left to the
            /// query manager.
            /// </summary>
            public void SetReadRelativeTo(ReadRelativeTo value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<ReadRelativeTo>(6410, value, true);
                AddReadRelativeToRequest();
            }

            /// <summary>
            /// Removes only the builder entry for 6410. A query registered by an earlier
            /// SetReadRelativeTo stays with the query manager.
            /// </summary>
            public void ResetReadRelativeTo()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6410);
            }
            /// <summary>
            /// Registers the offset attribute, ID 6411, as a query.
            /// </summary>
            public void AddReadOffsetRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6411, "");
            }

            /// <summary>
            /// Reads the offset as an int. The ID 6411 must match the one used in SetReadOffset and
            /// ResetReadOffset.
            /// </summary>
            public void GetReadOffset(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6411, "");
            }

            /// <summary>
            /// Uses the same store-then-register sequence as SetReadRelativeTo, with an int under
            /// ID 6411.
            /// </summary>
            public void SetReadOffset(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(6411, value, true);
                AddReadOffsetRequest();
            }

            /// <summary>
            /// Clears 6411 from the builder. The query registered by SetReadOffset is not undone.
            /// </summary>
            public void ResetReadOffset()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6411);
            }
            /// <summary>
            /// Registers ID 6179. Its value is a single string rather than an array.
            /// </summary>
            public void AddReadChannelsToReadRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6179, "");
            }

            /// <summary>
            /// Reads the channels-to-read value as one string under 6179.
            /// </summary>
            public void GetReadChannelsToRead(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(6179, "");
            }

            /// <summary>
            /// Stores the string under 6179 and then queues the matching query, so a later
            /// GetReadChannelsToRead has a registration for the same ID.
            /// </summary>
            public void SetReadChannelsToRead(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(6179, value, true);
                AddReadChannelsToReadRequest();
            }

            public void ResetReadChannelsToRead()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6179);
            }
            /// <summary>
            /// Registers ID 4645. The value type for this attribute is the fully qualified
            /// NationalInstruments.DAQmx.Internal.WaveformAttributes.
            /// </summary>
            public void AddReadWfmAttrRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4645, "");
            }

            /// <summary>
            /// Names the type with its full namespace both here and in the setter, so the builder
            /// and the query manager see the same type for 4645.
            /// </summary>
            public void GetReadWfmAttr(out NationalInstruments.DAQmx.Internal.WaveformAttributes data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<NationalInstruments.DAQmx.Internal.WaveformAttributes>(4645, "");
            }

            /// <summary>
            /// Stores the WaveformAttributes value with the flag true, then registers 4645 as a
            /// query.
            /// </summary>
            public void SetReadWfmAttr(NationalInstruments.DAQmx.Internal.WaveformAttributes value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<NationalInstruments.DAQmx.Internal.WaveformAttributes>(4645, value, true);
                AddReadWfmAttrRequest();
            }

            public void ResetReadWfmAttr()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4645);
            }
            /// <summary>
            /// Registers ID 4629 on the query manager.
            /// </summary>
            public void AddReadReadAllAvailSampRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4629, "");
            }

            /// <summary>
            /// Reads an int under 4629. The int type is shared by the setter, which stores the same
            /// type.
            /// </summary>
            public void GetReadReadAllAvailSamp(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(4629, "");
            }

            /// <summary>
            /// Store under 4629 first, then register the query for the same ID.
            /// </summary>
            public void SetReadReadAllAvailSamp(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(4629, value, true);
                AddReadReadAllAvailSampRequest();
            }

            public void ResetReadReadAllAvailSamp()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4629);
            }
            /// <summary>
            /// Registers ID 6182 on the query side.
            /// </summary>
            public void AddReadAutoStartRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6182, "");
            }

            /// <summary>
            /// Reads the auto-start value as an int from the query manager.
            /// </summary>
            public void GetReadAutoStart(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(6182, "");
            }

            /// <summary>
            /// Follows the store-then-register sequence for ID 6182.
            /// </summary>
            public void SetReadAutoStart(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(6182, value, true);
                AddReadAutoStartRequest();
            }

            public void ResetReadAutoStart()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6182);
            }
            /// <summary>
            /// Registers ID 4627. Unlike most IDs in this class, this call is not made by the
            /// matching setter.
            /// </summary>
            public void AddReadNumRecsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4627, "");
            }

            /// <summary>
            /// Reads an int under 4627. The value comes from whatever the query manager holds,
            /// independent of SetReadNumRecs.
            /// </summary>
            public void GetReadNumRecs(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(4627, "");
            }

            /// <summary>
            /// Unlike its neighbours, this setter stores the value under 4627 without calling
            /// AddReadNumRecsRequest. The query is registered only if a caller invokes that method
            /// directly.
            /// </summary>
            public void SetReadNumRecs(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(4627, value, true);
            }

            public void ResetReadNumRecs()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4627);
            }
            /// <summary>
            /// Registers ID 4628. SetReadRecNum does not call this method.
            /// </summary>
            public void AddReadRecNumRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4628, "");
            }

            /// <summary>
            /// Reads the record number as an unsigned int. The setter must use the same uint type
            /// for ID 4628.
            /// </summary>
            public void GetReadRecNum(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(4628, "");
            }

            /// <summary>
            /// Stores a uint under 4628 with the flag true and registers no query, matching
            /// SetReadNumRecs.
            /// </summary>
            public void SetReadRecNum(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>(4628, value, true);
            }

            public void ResetReadRecNum()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4628);
            }
            /// <summary>
            /// Registers ID 4625 for the overwrite setting.
            /// </summary>
            public void AddReadOverWriteRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4625, "");
            }

            /// <summary>
            /// Reads the value as the OverwriteMode1 enum under 4625.
            /// </summary>
            public void GetReadOverWrite(out OverwriteMode1 data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<OverwriteMode1>(4625, "");
            }

            /// <summary>
            /// Stores the OverwriteMode1 value, then queues 4625 as a query.
            /// </summary>
            public void SetReadOverWrite(OverwriteMode1 value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<OverwriteMode1>(4625, value, true);
                AddReadOverWriteRequest();
            }

            public void ResetReadOverWrite()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4625);
            }
            /// <summary>
            /// Registers ID 11972. This is the first of the logging attributes in this class, all
            /// of which use the same three-part pattern.
            /// </summary>
            public void AddLoggingFilePathRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(11972, "");
            }

            /// <summary>
            /// Reads the logging file path as a string under 11972.
            /// </summary>
            public void GetLoggingFilePath(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(11972, "");
            }

            /// <summary>
            /// Writes the path with the flag true, then registers 11972 so the getter's ID is also
            /// queued.
            /// </summary>
            public void SetLoggingFilePath(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(11972, value, true);
                AddLoggingFilePathRequest();
            }

            /// <summary>
            /// Removes the path from the builder only. The query for 11972 remains registered.
            /// </summary>
            public void ResetLoggingFilePath()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(11972);
            }
            public void AddLoggingModeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(11973, "");
            }

            /// <summary>
            /// Reads the value as the LoggingMode enum under ID 11973.
            /// </summary>
            public void GetLoggingMode(out LoggingMode data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<LoggingMode>(11973, "");
            }

            /// <summary>
            /// Store then register, using the LoggingMode type for 11973.
            /// </summary>
            public void SetLoggingMode(LoggingMode value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<LoggingMode>(11973, value, true);
                AddLoggingModeRequest();
            }

            public void ResetLoggingMode()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(11973);
            }
            /// <summary>
            /// Registers ID 11974, a string attribute.
            /// </summary>
            public void AddLoggingTDMSGroupNameRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(11974, "");
            }

            /// <summary>
            /// Reads the TDMS group name as a string under 11974.
            /// </summary>
            public void GetLoggingTDMSGroupName(out string data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string>(11974, "");
            }

            /// <summary>
            /// Stores the group name under 11974, then queues the query for it.
            /// </summary>
            public void SetLoggingTDMSGroupName(string value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string>(11974, value, true);
                AddLoggingTDMSGroupNameRequest();
            }

            public void ResetLoggingTDMSGroupName()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(11974);
            }
            public void AddLoggingTDMSOperationRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(11975, "");
            }

            /// <summary>
            /// Reads a LoggingOperation enum value under ID 11975.
            /// </summary>
            public void GetLoggingTDMSOperation(out LoggingOperation data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<LoggingOperation>(11975, "");
            }

            /// <summary>
            /// Stores the LoggingOperation value, then registers 11975.
            /// </summary>
            public void SetLoggingTDMSOperation(LoggingOperation value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<LoggingOperation>(11975, value, true);
                AddLoggingTDMSOperationRequest();
            }

            public void ResetLoggingTDMSOperation()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(11975);
            }
            public void AddLoggingPauseRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12259, "");
            }

            /// <summary>
            /// Reads the pause value under 12259 as an int, the same type the setter stores.
            /// </summary>
            public void GetLoggingPause(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12259, "");
            }

            /// <summary>
            /// Store under 12259, then register the query.
            /// </summary>
            public void SetLoggingPause(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12259, value, true);
                AddLoggingPauseRequest();
            }

            public void ResetLoggingPause()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12259);
            }
            public void AddLoggingSampsPerFileRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12260, "");
            }

            /// <summary>
            /// Reads an unsigned 64-bit value under 12260. The setter must also use ulong for the
            /// types to line up.
            /// </summary>
            public void GetLoggingSampsPerFile(out ulong data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ulong>(12260, "");
            }

            /// <summary>
            /// Stores the ulong under 12260, then registers the same ID.
            /// </summary>
            public void SetLoggingSampsPerFile(ulong value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<ulong>(12260, value, true);
                AddLoggingSampsPerFileRequest();
            }

            public void ResetLoggingSampsPerFile()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12260);
            }
            public void AddLoggingFileWriteSizeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12227, "");
            }

            /// <summary>
            /// Reads the write size under 12227 as a uint, a narrower type than the ulong used for
            /// 12260 and 12230.
            /// </summary>
            public void GetLoggingFileWriteSize(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(12227, "");
            }

            /// <summary>
            /// Stores the uint under 12227, then queues the query.
            /// </summary>
            public void SetLoggingFileWriteSize(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>(12227, value, true);
                AddLoggingFileWriteSizeRequest();
            }

            public void ResetLoggingFileWriteSize()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12227);
            }
            public void AddLoggingFilePreallocationSizeRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12230, "");
            }

            /// <summary>
            /// Reads a ulong under ID 12230.
            /// </summary>
            public void GetLoggingFilePreallocationSize(out ulong data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<ulong>(12230, "");
            }

            /// <summary>
            /// Stores the ulong preallocation size, then registers 12230.
            /// </summary>
            public void SetLoggingFilePreallocationSize(ulong value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<ulong>(12230, value, true);
                AddLoggingFilePreallocationSizeRequest();
            }

            public void ResetLoggingFilePreallocationSize()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12230);
            }
            /// <summary>
            /// Registers ID 4641. From this attribute to the end of the class, the setters pass
            /// false instead of true to AddTaskAttribute.
            /// </summary>
            public void AddReadCurrReadPosRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4641, "");
            }

            /// <summary>
            /// Reads the current read position as a double, not an integer type.
            /// </summary>
            public void GetReadCurrReadPos(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(4641, "");
            }

            /// <summary>
            /// Passes false as the last argument to AddTaskAttribute, then still registers the
            /// query for 4641 afterwards.
            /// </summary>
            public void SetReadCurrReadPos(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(4641, value, false);
                AddReadCurrReadPosRequest();
            }

            public void ResetReadCurrReadPos()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4641);
            }
            /// <summary>
            /// Registers ID 4643.
            /// </summary>
            public void AddReadAvailSampPerChanRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(4643, "");
            }

            /// <summary>
            /// Reads the available samples per channel as a uint under 4643.
            /// </summary>
            public void GetReadAvailSampPerChan(out uint data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<uint>(4643, "");
            }

            /// <summary>
            /// Stores the uint with the flag false, then registers 4643.
            /// </summary>
            public void SetReadAvailSampPerChan(uint value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<uint>(4643, value, false);
                AddReadAvailSampPerChanRequest();
            }

            public void ResetReadAvailSampPerChan()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(4643);
            }
            public void AddReadTotalSampPerChanAcquiredRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(6442, "");
            }

            /// <summary>
            /// Reads the total acquired count as a double under ID 6442.
            /// </summary>
            public void GetReadTotalSampPerChanAcquired(out double data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<double>(6442, "");
            }

            /// <summary>
            /// Stores with the flag false, then registers 6442 as a query.
            /// </summary>
            public void SetReadTotalSampPerChanAcquired(double value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<double>(6442, value, false);
                AddReadTotalSampPerChanAcquiredRequest();
            }

            public void ResetReadTotalSampPerChanAcquired()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(6442);
            }
            /// <summary>
            /// Registers ID 10904. Each ...ChansExist attribute from here on is an int paired with
            /// a string[] attribute whose ID is one higher.
            /// </summary>
            public void AddReadCommonModeRangeErrorChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10904, "");
            }

            /// <summary>
            /// Reads the existence value under 10904 as an int. Its partner list is read by
            /// GetReadCommonModeRangeErrorChans under 10905.
            /// </summary>
            public void GetReadCommonModeRangeErrorChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(10904, "");
            }

            /// <summary>
            /// Stores the int with the flag false, then registers 10904.
            /// </summary>
            public void SetReadCommonModeRangeErrorChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(10904, value, false);
                AddReadCommonModeRangeErrorChansExistRequest();
            }

            public void ResetReadCommonModeRangeErrorChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10904);
            }
            public void AddReadCommonModeRangeErrorChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10905, "");
            }

            /// <summary>
            /// Reads the channel list under 10905 as a string array.
            /// </summary>
            public void GetReadCommonModeRangeErrorChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(10905, "");
            }

            /// <summary>
            /// Stores the array reference with the flag false, then queues 10905.
            /// </summary>
            public void SetReadCommonModeRangeErrorChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(10905, value, false);
                AddReadCommonModeRangeErrorChansRequest();
            }

            public void ResetReadCommonModeRangeErrorChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10905);
            }
            public void AddReadExcitFaultChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12424, "");
            }

            /// <summary>
            /// Reads an int under 12424. Its paired list uses ID 12425.
            /// </summary>
            public void GetReadExcitFaultChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12424, "");
            }

            /// <summary>
            /// Store with the flag false, then register 12424.
            /// </summary>
            public void SetReadExcitFaultChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12424, value, false);
                AddReadExcitFaultChansExistRequest();
            }

            public void ResetReadExcitFaultChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12424);
            }
            public void AddReadExcitFaultChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12425, "");
            }

            /// <summary>
            /// Reads the string[] under 12425.
            /// </summary>
            public void GetReadExcitFaultChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12425, "");
            }

            /// <summary>
            /// Stores the array, then registers 12425.
            /// </summary>
            public void SetReadExcitFaultChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12425, value, false);
                AddReadExcitFaultChansRequest();
            }

            public void ResetReadExcitFaultChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12425);
            }
            public void AddReadOvercurrentChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10726, "");
            }

            /// <summary>
            /// Reads an int under 10726. Its paired list uses ID 10727.
            /// </summary>
            public void GetReadOvercurrentChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(10726, "");
            }

            /// <summary>
            /// Same false-flag store followed by query registration, for ID 10726.
            /// </summary>
            public void SetReadOvercurrentChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(10726, value, false);
                AddReadOvercurrentChansExistRequest();
            }

            public void ResetReadOvercurrentChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10726);
            }
            public void AddReadOvercurrentChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10727, "");
            }

            /// <summary>
            /// Reads the string[] under 10727.
            /// </summary>
            public void GetReadOvercurrentChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(10727, "");
            }

            public void SetReadOvercurrentChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(10727, value, false);
                AddReadOvercurrentChansRequest();
            }

            public void ResetReadOvercurrentChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10727);
            }
            public void AddReadOvertemperatureChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12417, "");
            }

            /// <summary>
            /// Reads an int under 12417. Its paired list uses ID 12418.
            /// </summary>
            public void GetReadOvertemperatureChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12417, "");
            }

            public void SetReadOvertemperatureChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12417, value, false);
                AddReadOvertemperatureChansExistRequest();
            }

            public void ResetReadOvertemperatureChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12417);
            }
            public void AddReadOvertemperatureChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12418, "");
            }

            /// <summary>
            /// Reads the string[] under 12418.
            /// </summary>
            public void GetReadOvertemperatureChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12418, "");
            }

            public void SetReadOvertemperatureChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12418, value, false);
                AddReadOvertemperatureChansRequest();
            }

            public void ResetReadOvertemperatureChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12418);
            }
            public void AddReadOpenChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12544, "");
            }

            /// <summary>
            /// Reads an int under 12544. Two list attributes follow it, 12545 and 12546, rather
            /// than one.
            /// </summary>
            public void GetReadOpenChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12544, "");
            }

            public void SetReadOpenChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12544, value, false);
                AddReadOpenChansExistRequest();
            }

            public void ResetReadOpenChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12544);
            }
            public void AddReadOpenChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12545, "");
            }

            /// <summary>
            /// Reads the string[] under 12545.
            /// </summary>
            public void GetReadOpenChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12545, "");
            }

            public void SetReadOpenChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12545, value, false);
                AddReadOpenChansRequest();
            }

            public void ResetReadOpenChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12545);
            }
            public void AddReadOpenChansDetailsRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12546, "");
            }

            /// <summary>
            /// Reads a second string[] under 12546, separate from the list under 12545.
            /// </summary>
            public void GetReadOpenChansDetails(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12546, "");
            }

            /// <summary>
            /// Stores the details array with the flag false, then registers 12546.
            /// </summary>
            public void SetReadOpenChansDetails(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12546, value, false);
                AddReadOpenChansDetailsRequest();
            }

            public void ResetReadOpenChansDetails()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12546);
            }
            public void AddReadOpenCurrentLoopChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10761, "");
            }

            /// <summary>
            /// Reads an int under 10761. Its paired list uses ID 10762.
            /// </summary>
            public void GetReadOpenCurrentLoopChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(10761, "");
            }

            public void SetReadOpenCurrentLoopChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(10761, value, false);
                AddReadOpenCurrentLoopChansExistRequest();
            }

            public void ResetReadOpenCurrentLoopChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10761);
            }
            public void AddReadOpenCurrentLoopChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10762, "");
            }

            /// <summary>
            /// Reads the string[] under 10762.
            /// </summary>
            public void GetReadOpenCurrentLoopChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(10762, "");
            }

            public void SetReadOpenCurrentLoopChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(10762, value, false);
                AddReadOpenCurrentLoopChansRequest();
            }

            public void ResetReadOpenCurrentLoopChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10762);
            }
            public void AddReadOpenThrmcplChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10902, "");
            }

            /// <summary>
            /// Reads an int under 10902. Its paired list uses ID 10903.
            /// </summary>
            public void GetReadOpenThrmcplChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(10902, "");
            }

            public void SetReadOpenThrmcplChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(10902, value, false);
                AddReadOpenThrmcplChansExistRequest();
            }

            public void ResetReadOpenThrmcplChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10902);
            }
            public void AddReadOpenThrmcplChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(10903, "");
            }

            /// <summary>
            /// Reads the string[] under 10903.
            /// </summary>
            public void GetReadOpenThrmcplChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(10903, "");
            }

            public void SetReadOpenThrmcplChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(10903, value, false);
                AddReadOpenThrmcplChansRequest();
            }

            public void ResetReadOpenThrmcplChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(10903);
            }
            public void AddReadOverloadedChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8564, "");
            }

            /// <summary>
            /// Reads an int under 8564. Its paired list uses ID 8565.
            /// </summary>
            public void GetReadOverloadedChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(8564, "");
            }

            public void SetReadOverloadedChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(8564, value, false);
                AddReadOverloadedChansExistRequest();
            }

            public void ResetReadOverloadedChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8564);
            }
            public void AddReadOverloadedChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(8565, "");
            }

            /// <summary>
            /// Reads the string[] under 8565.
            /// </summary>
            public void GetReadOverloadedChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(8565, "");
            }

            public void SetReadOverloadedChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(8565, value, false);
                AddReadOverloadedChansRequest();
            }

            public void ResetReadOverloadedChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(8565);
            }
            public void AddReadInputLimitsFaultChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12687, "");
            }

            /// <summary>
            /// Reads an int under 12687. Its paired list uses ID 12688.
            /// </summary>
            public void GetReadInputLimitsFaultChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12687, "");
            }

            public void SetReadInputLimitsFaultChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12687, value, false);
                AddReadInputLimitsFaultChansExistRequest();
            }

            public void ResetReadInputLimitsFaultChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12687);
            }
            public void AddReadInputLimitsFaultChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12688, "");
            }

            /// <summary>
            /// Reads the string[] under 12688.
            /// </summary>
            public void GetReadInputLimitsFaultChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12688, "");
            }

            public void SetReadInputLimitsFaultChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12688, value, false);
                AddReadInputLimitsFaultChansRequest();
            }

            public void ResetReadInputLimitsFaultChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12688);
            }
            public void AddReadPLLUnlockedChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12568, "");
            }

            /// <summary>
            /// Reads an int under 12568. Its paired list uses ID 12569.
            /// </summary>
            public void GetReadPLLUnlockedChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12568, "");
            }

            public void SetReadPLLUnlockedChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12568, value, false);
                AddReadPLLUnlockedChansExistRequest();
            }

            public void ResetReadPLLUnlockedChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12568);
            }
            public void AddReadPLLUnlockedChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12569, "");
            }

            /// <summary>
            /// Reads the string[] under 12569.
            /// </summary>
            public void GetReadPLLUnlockedChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12569, "");
            }

            public void SetReadPLLUnlockedChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12569, value, false);
                AddReadPLLUnlockedChansRequest();
            }

            public void ResetReadPLLUnlockedChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12569);
            }
            public void AddReadPowerSupplyFaultChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12690, "");
            }

            /// <summary>
            /// Reads an int under 12690. Its paired list uses ID 12691.
            /// </summary>
            public void GetReadPowerSupplyFaultChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12690, "");
            }

            public void SetReadPowerSupplyFaultChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12690, value, false);
                AddReadPowerSupplyFaultChansExistRequest();
            }

            public void ResetReadPowerSupplyFaultChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12690);
            }
            public void AddReadPowerSupplyFaultChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12691, "");
            }

            /// <summary>
            /// Reads the string[] under 12691.
            /// </summary>
            public void GetReadPowerSupplyFaultChans(out string[] data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<string[]>(12691, "");
            }

            /// <summary>
            /// Stores the array with the flag false, then registers 12691.
            /// </summary>
            public void SetReadPowerSupplyFaultChans(string[] value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<string[]>(12691, value, false);
                AddReadPowerSupplyFaultChansRequest();
            }

            public void ResetReadPowerSupplyFaultChans()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12691);
            }
            public void AddReadSyncUnlockedChansExistRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12605, "");
            }

            /// <summary>
            /// Reads an int under 12605. Its paired list uses ID 12606.
            /// </summary>
            public void GetReadSyncUnlockedChansExist(out int data)
            {
                data = jsonTaskQueryManager.GetAttributeValue<int>(12605, "");
            }

            /// <summary>
            /// Stores the int with the flag false, then registers 12605.
            /// </summary>
            public void SetReadSyncUnlockedChansExist(int value)
            {
                jsonTaskConfigurationBuilder.AddTaskAttribute<int>(12605, value, false);
                AddReadSyncUnlockedChansExistRequest();
            }

            /// <summary>
            /// Removes 12605 from the builder only. The query registration stays.
            /// </summary>
            public void ResetReadSyncUnlockedChansExist()
            {
                jsonTaskConfigurationBuilder.RemoveTaskAttribute(12605);
            }
            /// <summary>
            /// Registers ID 12606, the list paired with 12605. Like every other Add...Request here,
            /// it only calls AddQueryAttribute and returns nothing.
            /// </summary>
            public void AddReadSyncUnlockedChansRequest()
            {
                jsonTaskQueryManager.AddQueryAttribute(12606, "");
            }
        }
    }
}
