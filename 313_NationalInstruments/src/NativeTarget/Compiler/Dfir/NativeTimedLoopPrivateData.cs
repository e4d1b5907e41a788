using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DataValues;

namespace NationalInstruments.NativeTarget.Compiler.Dfir
{
    /// <summary>
    /// A helper class to convert DFIR private data to something we can use to read from it and update it.  The underlying DFIR private data is immutable, so a new one will have to be
    /// created.
    /// </summary>
    public class NativeTimedLoopPrivateData
    {
        /// <summary>
        /// Creates a new NativeTimedLoopPrivateData with all valid values based on the defaults provided.
        /// </summary>
        /// <param name="defaultTimingInfo">The default timing information to use.</param>
        /// <param name="period">The period to create.</param>
        /// <param name="priority">The priority to use.</param>
        /// <returns>A new NativeTimedLoopPrivateData with all inputs filled as valid values</returns>
        public static NativeTimedLoopPrivateData CreateWithValidDefaults(NativeTimedLoopDefaultTimingSourceInfo defaultTimingInfo, long period, int priority)
        {
            // The arguments are positional and easy to misplace: deadline -1, offset 0, start -1,
            // then priority, timeout -1, mode TimingLoop and assigned processor -2. Note that
            // CreateForInput takes offset before start.
            return CreateForInput(defaultTimingInfo.DefaultSourceName, defaultTimingInfo.AlarmName, period,
                -1, 0, -1, priority,
                -1, NativeTimedLoopMode.TimingLoop, defaultTimingInfo.DefaultSourceType, -2);
        }

        /// <summary>
        /// Creates a NativeTimedLoopPrivateData with valid 'left ear' default inputs.
        /// </summary>
        /// <param name="defaultTimingInfo">The default timing information to use.</param>
        /// <returns>A new NativeTimedLoopPrivateData with a default period of 1000 and a priority of 100.</returns>
        public static NativeTimedLoopPrivateData CreateLeftEarDefaultInput(NativeTimedLoopDefaultTimingSourceInfo defaultTimingInfo)
        {
            // The period and priority below become the left-ear defaults that
            // CreateWithValidDefaults fills in.
            const long defaultPeriod = 1000;
            const int defaultPriority = 100;

            return CreateWithValidDefaults(defaultTimingInfo, defaultPeriod, defaultPriority);
        }

        /// <summary>
        /// Creates a NativeTimedLoopPrivateData with valid 'right ear' default inputs.
        /// </summary>
        /// <param name="defaultTimingInfo">The default timing information to use.</param>
        /// <returns>A new NativeTimedLoopPrivateData with all its inputs indicating to use the existing input's value.</returns>
        public static NativeTimedLoopPrivateData CreateRightEarDefaultInput(NativeTimedLoopDefaultTimingSourceInfo defaultTimingInfo)
        {
            // This forwards to the do-not-change factory, so left-ear and right-ear defaults
            // differ only in what these two factories pass.
            return CreateWithRightEarDoNotChangeInputs(defaultTimingInfo);
        }

        /// <summary>
        /// Create a NativeTimedLoopPrivateData with all inputs marked as 'do not change'
        /// </summary>
        /// <param name="defaultTimingInfo">The default timing information to use.</param>
        /// <returns>A new NativeTimedLoopPrivateData with all its inputs indicating to use the existing input's value.</returns>
        public static NativeTimedLoopPrivateData CreateWithRightEarDoNotChangeInputs(NativeTimedLoopDefaultTimingSourceInfo defaultTimingInfo)
        {
            // Every numeric input here is -1 except timeout (0) and assigned processor (-1).
            // Together with DoNotChange mode, these mark each input as unchanged, unlike the valid
            // defaults above.
            return CreateForInput(defaultTimingInfo.DefaultSourceName, defaultTimingInfo.AlarmName, -1,
                -1, -1, -1,
                -1, 0, NativeTimedLoopMode.DoNotChange, defaultTimingInfo.DefaultSourceType,
                -1);
        }

        /// <summary>
        /// Creates a new NativeTimedLoopPrivateData with the specific set of inputs.
        /// </summary>
        /// <param name="sourceName">The source name of the new private data.</param>
        /// <param name="structureName">The instance suffix of the new private data.</param>
        /// <param name="period">The period of the new private data.</param>
        /// <param name="deadline">The deadline of the new private data.</param>
        /// <param name="offset">The offset of the new private data.</param>
        /// <param name="start">The start of the new private data.</param>
        /// <param name="priority">The priority of the new private data.</param>
        /// <param name="timeout">The timeout of the new private data.</param>
        /// <param name="mode">The NativeTimedLoopMode of the new private data.</param>
        /// <param name="sourceType">The source type of the new private data.</param>
        /// <param name="assignedProcessor">The assigned processor of the new private data.</param>
        /// <returns>A new NativeTimedLoopPrivateData with the specified inputs.</returns>
        public static NativeTimedLoopPrivateData CreateForInput(string sourceName, string structureName, long period, long deadline, long offset, long start,
            int priority, int timeout, NativeTimedLoopMode mode, string sourceType, int assignedProcessor)
        {
            // Only the input settings are assigned. Timing, wakeup and error fields keep their
            // defaults (0, false, null) until the data is read back through CreateFromOutputData.
            return new NativeTimedLoopPrivateData()
            {
                SourceName = sourceName,
                StructureName = structureName,
                Period = period,
                Deadline = deadline,
                Start = start,
                Offset = offset,
                Priority = priority,
                Timeout = timeout,
                Mode = mode,
                SourceType = sourceType,
                AssignedProcessor = assignedProcessor,
            };
        }

        /// <summary>
        /// Creates a NativeTimedLoopPrivateData from passed in output data.
        /// </summary>
        /// <param name="data">The data used to create a NativeTimedLoopPrivateData.  Must be a cluster.</param>
        /// <returns>A new NativeTimedLoopPrivateData.</returns>
        public static NativeTimedLoopPrivateData CreateFromOutputData(object data)
        {
            // Anything other than an ICluster, including null, is rejected with ArgumentException
            // before any field is touched.
            ICluster dataCluster = data as ICluster;
            if (dataCluster == null)
            {
                throw new ArgumentException("invalid non-cluster input into CreateFromOutputData");
            }

            NativeTimedLoopPrivateData privateData = new NativeTimedLoopPrivateData();
            // Fields are matched by name, not position, so the cluster may hold any subset in any
            // order. Fields it omits keep their defaults.
            for (int i = 0; i < dataCluster.Count; i++)
            {
                string name = dataCluster.Names[i];
                // A name with no entry in FieldMap throws KeyNotFoundException, so the incoming
                // cluster may only use names defined below.
                var info = FieldMap[name];
                // Each setter unboxes to an exact type. An element boxed as a different numeric
                // type, such as an int where a long is expected, throws InvalidCastException.
                info.Setter(privateData, dataCluster[i]);
            }
            return privateData;
        }

        /// <summary>
        /// This is private so instances only come from the factories above, which keeps every
        /// property set through them or through FieldMap.
        /// </summary>
        private NativeTimedLoopPrivateData()
        {
        }

        /// <summary>
        /// Gets the ValriTor for a native timed loop's private data.
        /// </summary>
        public static ValriTor Type
        {
            get
            {
                // Lazy builds the cluster type once, on first read, using its default thread-safe
                // mode. Each later read returns the same ValriTor.
                var type = _createPrivateDataType.Value;
                return type;
            }
        }

        /// <summary>
        /// Builds a cluster value from the properties on this class.
        /// </summary>
        public object BuildValue()
        {
            // Keys and values both enumerate the same unmodified dictionary, so they come out in
            // the same order. Each value therefore lines up with its name and with the field order
            // of Type.
            var keys = FieldMap.Keys;
            // This Select is deferred. Getters run only when the sequence is enumerated, reading
            // this instance's values at that time.
            var values = keys.Select(key => FieldMap[key].Getter(this));
            var cluster = new DynamicCluster(keys, values);

            return cluster;
        }


        /// <summary>
        /// Gets the field type for a native timed loop private data field.
        /// </summary>
        /// <param name="fieldName">The name of the field to query the type for.</param>
        /// <returns>The ValriTor of the private data.</returns>
        public static ValriTor GetFieldType(string fieldName)
        {
            // An unknown field name throws KeyNotFoundException. The type is built from the same
            // factory that Type uses.
            return _fieldMap[fieldName].GetTypeFunction(SolvaNia.Factory);
        }

        #region DFIR Private Data Fields

        /// <summary>
        /// Gets the expected end time from the previous timing frame.
        /// </summary>
        public ulong PreviousFrameExpectedEnd { get; private set; }

        /// <summary>
        /// Gets the actual end time from the previous timing frame.
        /// </summary>
        public ulong PreviousFrameActualEnd { get; private set; }

        /// <summary>
        /// Gets if the previous timing frame finished late.
        /// </summary>
        public bool PreviousFrameFinishedLate { get; private set; }

        /// <summary>
        /// Gets the expected end time of the previous iteration.
        /// </summary>
        public ulong PreviousIterationExpectedEnd { get; private set; }

        /// <summary>
        /// Gets the actual end time of the previous iteration.
        /// </summary>
        public ulong PreviousIterationActualEnd { get; private set; }

        /// <summary>
        /// Gets if the previous iteration finished late.
        /// </summary>
        public bool PreviousIterationFinishedLate { get; private set; }

        /// <summary>
        /// Gets the expected start time of the current iteration.
        /// </summary>
        public ulong CurrentIterationExpectedStart { get; private set; }

        /// <summary>
        /// Gets the actual start time of the current iteration.
        /// </summary>
        public ulong CurrentIterationActualStart { get; private set; }

        /// <summary>
        /// Gets the expected start time of the current frame.
        /// </summary>
        public ulong CurrentFrameExpectedStart { get; private set; }

        /// <summary>
        /// Gets the actual start time of the current frame.
        /// </summary>
        public ulong CurrentFrameActualStart { get; private set; }

        /// <summary>
        /// Gets the source name.
        /// </summary>
        public string SourceName { get; private set; }

        /// <summary>
        /// Gets the structure name.
        /// </summary>
        public string StructureName { get; private set; }

        /// <summary>
        /// Gets the period of the timed loop.
        /// </summary>
        public long Period { get; private set; }

        /// <summary>
        /// Gets the deadline of the timed loop.
        /// </summary>
        public long Deadline { get; private set; }

        /// <summary>
        /// Gets the offset of the timed loop.
        /// </summary>
        public long Offset { get; private set; }

        /// <summary>
        /// Gets the start of the timed loop.
        /// </summary>
        public long Start { get; private set; }

        /// <summary>
        /// Gets the priority of the timed loop.
        /// </summary>
        public int Priority { get; private set; }

        /// <summary>
        /// Gets the timeout of the timed loop.
        /// </summary>
        public int Timeout { get; private set; }

        /// <summary>
        /// Gets the mode the timed loop is in.
        /// </summary>
        public NativeTimedLoopMode Mode { get; private set; }

        /// <summary>
        /// Gets the wakeup reason of the current loop wakeup.
        /// </summary>
        public NativeTimedLoopWakeupReason WakeupReason { get; private set; }

        /// <summary>
        /// Gets if an error occurred in the timed loop.
        /// </summary>
        public bool ErrorStatus { get; private set; }

        /// <summary>
        /// Gets the error code if an error occurred.
        /// </summary>
        public int ErrorCode { get; private set; }

        /// <summary>
        /// Gets the error source if an error occurred.
        /// </summary>
        public string ErrorSource { get; private set; }

        /// <summary>
        /// Gets the source type of the current loop.
        /// </summary>
        public string SourceType { get; private set; }

        /// <summary>
        /// Gets the secondary source type of the current loop (e.g. the data source type for IO scan).
        /// </summary>
        public string SecondarySourceType { get; private set; }

        /// <summary>
        /// Gets the global end time of the current loop.
        /// </summary>
        public ulong GlobalEndTime { get; private set; }

        /// <summary>
        /// Gets the global start time of the current loop.
        /// </summary>
        public ulong GlobalStartTime { get; private set; }

        /// <summary>
        /// Gets the duration of the current frame.
        /// </summary>
        public ulong FrameDuration { get; private set; }

        /// <summary>
        /// Gets the duration of the current iteration.
        /// </summary>
        public ulong IterationDuration { get; private set; }

        /// <summary>
        /// Gets the assigned processor of the current loop.
        /// </summary>
        public int AssignedProcessor { get; private set; }

        /// <summary>
        /// Gets the scan engine mode of the current IO scan loop.
        /// </summary>
        public uint ScanEngineMode { get; private set; }
        #endregion

        #region Private Methods
        /// <summary>
        /// Gets the dictionary of field names to FieldInfos.
        /// </summary>
        private static IDictionary<string, PrivateDataFieldInfo> FieldMap => _fieldMap;

        /// <summary>
        /// Builds the field dictionary from the existing properties on this class.
        /// </summary>
        /// <returns>The field map of field names to <see cref="PrivateDataFieldInfo"/>.</returns>
        public static IDictionary<string, PrivateDataFieldInfo> BuildFieldMap()
        {
            // This dictionary is the single list of fields. Type, BuildValue, CreateFromOutputData
            // and GetFieldType all derive from it, so adding a property here is enough to expose
            // it everywhere. The entry order sets the field order of the cluster type.
            Dictionary<string, PrivateDataFieldInfo> retval = new Dictionary<string, PrivateDataFieldInfo>
            {
                { PreviousFrameExpectedEndFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.PreviousFrameExpectedEnd,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.PreviousFrameExpectedEnd = (ulong)value)},
                { PreviousFrameActualEndFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.PreviousFrameActualEnd,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.PreviousFrameActualEnd = (ulong)value)},
                { PreviousFrameLateFieldName, new PrivateDataFieldInfo(
                    factory => factory.Boolean, 
                    (NativeTimedLoopPrivateData privateData) => privateData.PreviousFrameFinishedLate,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.PreviousFrameFinishedLate = (bool)value)},
                { PreviousIterationExpectedEndFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.PreviousIterationExpectedEnd,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.PreviousIterationExpectedEnd = (ulong)value)},
                { PreviousIterationActualEndFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.PreviousIterationActualEnd,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.PreviousIterationActualEnd = (ulong)value)},
                { PreviousIterationLateFieldName, new PrivateDataFieldInfo(
                    factory => factory.Boolean, 
                    (NativeTimedLoopPrivateData privateData) => privateData.PreviousIterationFinishedLate,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.PreviousIterationFinishedLate = (bool)value)},
                { ExpectedIterationStartFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.CurrentIterationExpectedStart,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.CurrentIterationExpectedStart = (ulong)value)},
                { ActualIterationStartFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.CurrentIterationActualStart,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.CurrentIterationActualStart = (ulong)value)},
                { ExpectedFrameStartFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.CurrentFrameExpectedStart,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.CurrentFrameExpectedStart = (ulong)value)},
                { ActualFrameStartFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.CurrentFrameActualStart,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.CurrentFrameActualStart = (ulong)value)},
                { SourceNameFieldName, new PrivateDataFieldInfo(
                    factory => factory.String, 
                    (NativeTimedLoopPrivateData privateData) => privateData.SourceName,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.SourceName = (string)value)},
                { NameFieldName, new PrivateDataFieldInfo(
                    factory => factory.String, 
                    (NativeTimedLoopPrivateData privateData) => privateData.StructureName,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.StructureName = (string)value)},
                { PeriodFieldName, new PrivateDataFieldInfo(
                    factory => factory.Int64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.Period,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.Period = (long)value)},
                { DeadlineFieldName, new PrivateDataFieldInfo(
                    factory => factory.Int64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.Deadline,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.Deadline = (long)value)},
                { OffsetFieldName, new PrivateDataFieldInfo(
                    factory => factory.Int64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.Offset,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.Offset = (long)value)},
                { StartFieldName, new PrivateDataFieldInfo(
                    factory => factory.Int64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.Start,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.Start = (long)value)},
                { PriorityFieldName, new PrivateDataFieldInfo(
                    factory => factory.Int32, 
                    (NativeTimedLoopPrivateData privateData) => privateData.Priority,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.Priority = (int)value)},
                { TimeoutFieldName, new PrivateDataFieldInfo(
                    factory => factory.Int32, 
                    (NativeTimedLoopPrivateData privateData) => privateData.Timeout,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.Timeout = (int)value)},
                { ModeFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt32, 
                    (NativeTimedLoopPrivateData privateData) => (uint)privateData.Mode,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.Mode = (NativeTimedLoopMode)value)},
                { WakeupReasonFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt32, 
                    (NativeTimedLoopPrivateData privateData) => (uint)privateData.WakeupReason,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.WakeupReason = (NativeTimedLoopWakeupReason)value)},
                { ErrorFieldName, new PrivateDataFieldInfo(
                    factory => factory.Error, 
                    (NativeTimedLoopPrivateData privateData) => privateData.BuildError(),
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.UnpackError(value))},
                { SourceTypeFieldName, new PrivateDataFieldInfo(
                    factory => factory.String, 
                    (NativeTimedLoopPrivateData privateData) => privateData.SourceType,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.SourceType = (string)value)},
                { SecondarySourceTypeFieldName, new PrivateDataFieldInfo(
                    factory => factory.String, 
                    (NativeTimedLoopPrivateData privateData) => privateData.SecondarySourceType,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.SecondarySourceType = (string)value)},
                { GlobalEndTimeFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.GlobalEndTime,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.GlobalEndTime = (ulong)value)},
                { GlobalStartTimeFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.GlobalStartTime,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.GlobalStartTime = (ulong)value)},
                { FrameDurationFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.FrameDuration,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.FrameDuration = (ulong)value)},
                { IterationDurationFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt64, 
                    (NativeTimedLoopPrivateData privateData) => privateData.IterationDuration,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.IterationDuration = (ulong)value)},
                { AssignedProcessorFieldName, new PrivateDataFieldInfo(
                    factory => factory.Int32, 
                    (NativeTimedLoopPrivateData privateData) => privateData.AssignedProcessor,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.AssignedProcessor = (int)value)},
                { ScanEngineModeFieldName, new PrivateDataFieldInfo(
                    factory => factory.UInt32, 
                    (NativeTimedLoopPrivateData privateData) => privateData.ScanEngineMode,
                    (NativeTimedLoopPrivateData privateData, object value) => privateData.ScanEngineMode = (uint)value)},
            };

            // Every key comes from a static readonly name field declared above _fieldMap. A null
            // or duplicate name would make the collection initializer throw while the class is
            // being initialized.
            return retval;
        }

        /// <summary>
        /// Unpack an error cluster to the individual members in this instance
        /// </summary>
        /// <param name="value">The error cluster to unpack.</param>
        private void UnpackError(object value)
        {
            // The error value is read by position, not name: element 0 is status, 1 is code and 2
            // is source. A cluster in any other layout fails the casts.
            ICluster cluster = (ICluster)value;
            ErrorStatus = (bool)cluster[0];
            ErrorCode = (int)cluster[1];
            ErrorSource = (string)cluster[2];
        }

        /// <summary>
        /// Build the error cluster from the individual members in this instance
        /// </summary>
        /// <returns>The resulting error cluster.</returns>
        private object BuildError()
        {
            // This packs the three separate error properties back into one value so that the Error
            // field round-trips with UnpackError.
            return DataServices.CreateErrorCluster(ErrorStatus, ErrorCode, ErrorSource);
        }

        /// <summary>
        /// Creates the ValriTor that this represents.
        /// </summary>
        /// <returns>The created ValriTor.</returns>
        private static ValriTor CreatePrivateDataType()
        {
            // The same factory instance is passed to every type function so that all field types
            // come from one source.
            var factory = SolvaNia.Factory;
            var bld = factory.DefineCluster();
            foreach (var kvp in FieldMap)
            {
                // The fields are defined in FieldMap enumeration order, which is the order
                // BuildValue also uses for keys and values.
                bld.DefineField(kvp.Value.GetTypeFunction(factory), kvp.Key);
            }

            return bld.CreateType();
        }
        #endregion

        #region Private Data Field Names
        /// <summary>
        /// Gets PrevFrmExpEnd as a string.
        /// </summary>
        public static readonly string PreviousFrameExpectedEndFieldName = "prevFrmExpEnd";

        /// <summary>
        /// Gets PrevFrmActEnd as a string.
        /// </summary>
        public static readonly string PreviousFrameActualEndFieldName = "prevFrmActEnd";
        /// <summary>
        /// Gets PrevFrmLate as a string.
        /// </summary>
        public static readonly string PreviousFrameLateFieldName = "prevFrmLate";

        /// <summary>
        /// Gets PrevIterExpEnd as a string.
        /// </summary>
        public static readonly string PreviousIterationExpectedEndFieldName = "prevIterExpEnd";

        /// <summary>
        /// Gets PrevIterActEnd as a string.
        /// </summary>
        public static readonly string PreviousIterationActualEndFieldName = "prevIterActEnd";

        /// <summary>
        /// Gets PrevIterLate as a string.
        /// </summary>
        public static readonly string PreviousIterationLateFieldName = "prevIterLate";

        /// <summary>
        /// Gets ExpIterStart as a string.
        /// </summary>
        public static readonly string ExpectedIterationStartFieldName = "ExpIterStart";

        /// <summary>
        /// Gets ActIterStart as a string.
        /// </summary>
        public static readonly string ActualIterationStartFieldName = "ActIterStart";

        /// <summary>
        /// Gets ExpFrmStart as a string.
        /// </summary>
        public static readonly string ExpectedFrameStartFieldName = "ExpFrmStart";

        /// <summary>
        /// Gets ActFrmStart as a string.
        /// </summary>
        public static readonly string ActualFrameStartFieldName = "ActFrmStart";

        /// <summary>
        /// Gets SrcName as a string.
        /// </summary>
        public static readonly string SourceNameFieldName = "srcName";

        /// <summary>
        /// Gets Name as a string.
        /// </summary>
        public static readonly string NameFieldName = "name";

        /// <summary>
        /// Gets period as a string.
        /// </summary>
        public static readonly string PeriodFieldName = "period";

        /// <summary>
        /// Gets deadline as a string.
        /// </summary>
        public static readonly string DeadlineFieldName = "deadline";

        /// <summary>
        /// Gets offset as a string.
        /// </summary>
        public static readonly string OffsetFieldName = "offset";

        /// <summary>
        /// Gets start as a string.
        /// </summary>
        public static readonly string StartFieldName = "start";

        /// <summary>
        /// Gets priority as a string.
        /// </summary>
        public static readonly string PriorityFieldName = "priority";
        /// <summary>
        /// Gets timeout as a string.
        /// </summary>
        public static readonly string TimeoutFieldName = "timeout";

        /// <summary>
        /// Gets mode as a string.
        /// </summary>
        public static readonly string ModeFieldName = "mode";

        /// <summary>
        /// Gets wakeupR as a string.
        /// </summary>
        public static readonly string WakeupReasonFieldName = "wakeupR";

        /// <summary>
        /// Gets Error as a string.
        /// </summary>
        public static readonly string ErrorFieldName = "Error";

        /// <summary>
        /// Gets SrcType as a string.
        /// </summary>
        public static readonly string SourceTypeFieldName = "srcType";

        /// <summary>
        /// Gets SecondarySrcType as a string.
        /// </summary>
        public static readonly string SecondarySourceTypeFieldName = "secondSrcType";

        /// <summary>
        /// Gets GlobalEndTime as a string.
        /// </summary>
        public static readonly string GlobalEndTimeFieldName = "globalEndTime";

        /// <summary>
        /// Gets GlobalStartTime as a string.
        /// </summary>
        public static readonly string GlobalStartTimeFieldName = "globalStartTime";

        /// <summary>
        /// Gets frameDuration as a string.
        /// </summary>
        public static readonly string FrameDurationFieldName = "frameDuration";

        /// <summary>
        /// Gets iterDuration as a string.
        /// </summary>
        public static readonly string IterationDurationFieldName = "iterDuration";

        /// <summary>
        /// Gets assignedCpu as a string.
        /// </summary>
        public static readonly string AssignedProcessorFieldName = "assignedCpu";

        /// <summary>
        /// Gets ioScanEngineMode as a string.
        /// </summary>
        public static readonly string ScanEngineModeFieldName = "ioScanEngineMode";
        #endregion
        /// <summary>
        /// Static initializers run in textual order. This line must stay below the name fields, or
        /// BuildFieldMap would read them while still null.
        /// </summary>
        private static readonly IDictionary<string, PrivateDataFieldInfo> _fieldMap = BuildFieldMap();
        /// <summary>
        /// Deferring through Lazy means CreatePrivateDataType runs only after _fieldMap is
        /// assigned, whatever this line's position.
        /// </summary>
        private static readonly Lazy<ValriTor> _createPrivateDataType = new Lazy<ValriTor>(() => CreatePrivateDataType());
    }
}
