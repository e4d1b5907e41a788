/*
 * Maps data items onto TDMS files through a private Session that holds one in-memory TdmsFile,
 * loaded or newly made by NewSession; every other public method takes such a session, except
 * DeleteData, which opens its own. Lookups go through FindChannel and FindObject, which match a
 * channel by its data name (its Name property, else its channel name) unless the session treats
 * names as channel names. The methods that change the file set Session.Changed, and Dispose saves
 * the file only when the session is writable and changed. Written values pass through StoredType
 * and ToStored, and read values through FromStored. Waveforms are stored as raw samples plus wf_
 * timing properties and rebuilt by reflection on read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Tdms;

namespace NationalInstruments.DataManagement.IO
{
    /// <summary>
    /// The TDMS files of the default provider: a data item is a channel, named by the channel's
    /// <see cref="DataElementStandardPropertyNames.Name"/> property where it has one; a waveform's samples are its channel's
    /// values and its timing the channel's wf_ properties; time stamps are stored as UTC date-times.
    /// </summary>
    public partial class DefaultDataIOProvider
    {
        /// <summary>The error of a read session on a file that does not exist ("file not found").</summary>
        public const int FileNotFoundErrorCode = 7;

        /// <summary>
        /// A channel that has wf_increment is what ReadData rebuilds as a waveform, what
        /// GetDataType reports as one, and what makes WriteData keep wf_samples up to date.
        /// </summary>
        private const string WaveformStartTime = "wf_start_time";
        private const string WaveformIncrement = "wf_increment";
        private const string WaveformStartOffset = "wf_start_offset";
        private const string WaveformSamples = "wf_samples";
        /// <summary>
        /// These two names are never written to the file; GetProperties adds them to a channel's
        /// properties, the length as a ulong and the TdmsDataType as an int.
        /// </summary>
        private const string ChannelLengthProperty = "NI_ChannelLength";
        private const string DataTypeProperty = "NI_DataType";

        public IDataIOSession NewSession(string filePath, FileOpenMode mode = FileOpenMode.Load, PrecisionDateTime? timestamp = null)
        {
            // Load, Read, ReadOnly, OpenReadOnly and ReadFast are the modes left out here, so
            // their sessions never save on Dispose.
            var writable = mode == FileOpenMode.Open || mode == FileOpenMode.OpenWrite || mode == FileOpenMode.ReadWrite
                || mode == FileOpenMode.OpenOrCreate || mode == FileOpenMode.Create;
            TdmsFile file;
            // Create skips loading even when the file exists, so its session starts from an empty
            // file and replaces the old one when disposed.
            if (mode != FileOpenMode.Create && System.IO.File.Exists(filePath))
            {
                file = TdmsFile.Load(filePath);
            }
            else if (writable)
            {
                file = new TdmsFile();
                if (timestamp.HasValue)
                {
                    // Only a new file takes the time stamp; a loaded file keeps the properties it
                    // already has.
                    file.Properties[DataElementStandardPropertyNames.Timestamp] = timestamp.Value.ToDateTime();
                }
            }
            else
            {
                // Reached only by a read mode on a missing file, since every write mode makes a
                // new file instead.
                throw new NIErrorException(FileNotFoundErrorCode, filePath);
            }
            // Changed starts true only for Create, so Create saves even an empty file, while a
            // file made by OpenOrCreate is saved only once something changes it.
            return new Session(this, filePath, file, writable, mode == FileOpenMode.Create);
        }

        public object ReadData(IDataIOSession session, string groupName, string dataName, ValriTor? dataType, long offset, long count, out bool endOfFile)
        {
            // Set before the lookup so that a missing channel returns null and also reports the
            // end.
            endOfFile = true;
            var channel = FindChannel(session, groupName, dataName);
            if (channel == null)
            {
                return null;
            }
            var stored = channel.Read(offset, count);
            // With offset 10, 5 values read and a channel length of 15, 10 + 5 >= 15 gives true.
            endOfFile = offset + stored.Length >= channel.Length;
            // Without a given type, GetDataType decides, and it reports only arrays or waveforms,
            // so the scalar branch at the end is taken only when the caller asks for a scalar
            // type.
            var type = dataType ?? GetDataType(session, groupName, dataName);
            var isWaveform = type.IsAnalogWaveform();
            var isArray = type.IsArray();
            // Each stored value is converted to this runtime type: a waveform's sample type, an
            // array's element type, or the scalar type itself.
            var elementType = (isWaveform ? type.GetAnalogWaveformSampleType() : isArray ? type.GetElementType() : type).ValriTorToRuntimeType();
            var values = Array.CreateInstance(elementType, stored.Length);
            for (int i = 0; i < stored.Length; i++)
            {
                values.SetValue(FromStored(stored.GetValue(i), elementType), i);
            }
            if (isWaveform)
            {
                var waveformType = typeof(AnalogWaveform<>).MakeGenericType(elementType);
                // The sample type is known only at run time, so the generic waveform type is built
                // and its static FromArray1D is invoked with a null target.
                var waveform = waveformType.GetMethod(nameof(AnalogWaveform<double>.FromArray1D)).Invoke(null, new object[] { values });
                if (channel.Properties.TryGetValue(WaveformIncrement, out var increment))
                {
                    // The increment is in seconds: 0.001 s times 10,000,000 ticks per second gives
                    // 10,000 ticks, and the cast to long drops any fraction of a tick.
                    var interval = TimeSpan.FromTicks((long)(Convert.ToDouble(increment) * TimeSpan.TicksPerSecond));
                    // The start time is moved forward by the offset, so reading from sample 100 at
                    // 10,000 ticks per sample starts 1,000,000 ticks (0.1 s) after the stored
                    // start; without a DateTime start the timing has an interval only.
                    var timing = channel.Properties.TryGetValue(WaveformStartTime, out var start) && start is DateTime startTime
                        ? WaveformTiming.CreateWithRegularInterval(interval, startTime.AddTicks(offset * interval.Ticks))
                        : WaveformTiming.CreateWithRegularInterval(interval);
                    waveformType.GetProperty(nameof(AnalogWaveform<double>.Timing)).SetValue(waveform, timing);
                }
                return waveform;
            }
            if (isArray)
            {
                return values;
            }
            // A scalar read returns the first value, or the type's default when nothing was read.
            return values.Length > 0 ? values.GetValue(0) : type.CreateDefaultValue();
        }

        public void WriteData(IDataIOSession session, string groupName, string dataName, ValriTor dataType, object value)
        {
            var tdmsSession = (Session)session;
            var group = tdmsSession.File.GetGroup(groupName) ?? tdmsSession.File.AddGroup(groupName);
            var channel = FindChannel(session, groupName, dataName);
            if (channel == null)
            {
                // A new channel starts as Void; its stored type is fixed by the first values
                // appended below.
                channel = group.AddChannel(dataName, TdmsDataType.Void);
                if (!tdmsSession.TreatDataNamesAsChannelNames)
                {
                    // The Name property is what lets later lookups by data name find this channel.
                    channel.Properties[DataElementStandardPropertyNames.Name] = dataName;
                }
            }
            // Set before the null check, so a null value still makes the group and the channel and
            // gets them saved.
            tdmsSession.Changed = true;
            var data = value;
            if (data == null)
            {
                return;
            }
            if (data is IWaveform)
            {
                var timing = (WaveformTiming)data.GetType().GetProperty(nameof(AnalogWaveform<double>.Timing)).GetValue(data);
                channel.Properties[WaveformIncrement] = timing.SampleInterval.TotalSeconds;
                channel.Properties[WaveformStartOffset] = 0.0;
                // The start time is written only by the first waveform, so appended waveforms keep
                // the first start, which ReadData then shifts by the read offset.
                if (timing.HasTimeStamp && !channel.Properties.ContainsKey(WaveformStartTime))
                {
                    channel.Properties[WaveformStartTime] = timing.StartTime.ToUniversalTime();
                }
                // Type.EmptyTypes selects the parameterless GetRawData overload.
                data = data.GetType().GetMethod(nameof(AnalogWaveform<double>.GetRawData), Type.EmptyTypes).Invoke(data, null);
            }
            // A string is one value even though it is enumerable; any other non-enumerable value
            // is wrapped as a one-value array.
            var values = data is string || !(data is IEnumerable enumerable) ? new[] { data } : enumerable.Cast<object>().ToArray();
            // An existing channel keeps its element type, taken from a zero-length read; a new one
            // takes the first value's stored type, or double when there are no values.
            var storedType = channel.DataType != TdmsDataType.Void
                ? channel.Read(0, 0).GetType().GetElementType()
                : StoredType(values.Length > 0 ? values[0].GetType() : typeof(double));
            var stored = Array.CreateInstance(storedType, values.Length);
            for (int i = 0; i < values.Length; i++)
            {
                stored.SetValue(ToStored(values[i], storedType), i);
            }
            channel.Append(stored);
            if (channel.Properties.ContainsKey(WaveformIncrement))
            {
                // This holds the channel's total length, so two appends of 100 samples each leave
                // 200.
                channel.Properties[WaveformSamples] = (int)channel.Length;
            }
        }

        public void GetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, out string[] foundPropNames, out object[] propValues)
        {
            var tdmsObject = FindObject(session, groupName, dataName);
            if (tdmsObject == null)
            {
                // Both arrays are null only when the object is missing; names asked for but not
                // present are simply left out of the results.
                foundPropNames = null;
                propValues = null;
                return;
            }
            var properties = tdmsObject.Properties.ToList();
            if (tdmsObject is TdmsChannel channel)
            {
                properties.Add(new KeyValuePair<string, object>(ChannelLengthProperty, (ulong)channel.Length));
                properties.Add(new KeyValuePair<string, object>(DataTypeProperty, (int)channel.DataType));
            }
            if (propNames != null)
            {
                // Filtering keeps the object's order, not the order of propNames.
                properties = properties.Where(p => propNames.Contains(p.Key)).ToList();
            }
            foundPropNames = properties.Select(p => p.Key).ToArray();
            // A stored DateTime comes back as a UTC PrecisionDateTime; every other value is
            // returned as it is stored, since the target type is its own type.
            propValues = properties.Select(p => FromStored(p.Value, p.Value is DateTime ? typeof(PrecisionDateTime) : p.Value.GetType())).ToArray();
        }

        public void SetProperties(IDataIOSession session, string groupName, string dataName, string[] propNames, object[] propValues)
        {
            var tdmsSession = (Session)session;
            var tdmsObject = FindObject(session, groupName, dataName);
            if (tdmsObject == null)
            {
                var group = tdmsSession.File.GetGroup(groupName) ?? tdmsSession.File.AddGroup(groupName);
                // A null data name makes the group itself the target; otherwise a new Void channel
                // is made.
                tdmsObject = dataName == null ? (TdmsObject)group : group.AddChannel(dataName, TdmsDataType.Void);
            }
            for (int i = 0; i < propNames.Length; i++)
            {
                // The check runs per name inside the loop, so the properties before a read-only
                // name are already set when it throws.
                if (TdmsHelper.IsReadOnlyProperty(propNames[i]))
                {
                    throw new InvalidOperationException($"The property {propNames[i]} is kept by the file itself.");
                }
                var value = propValues[i];
                if (value == null)
                {
                    // A null value removes the property instead of storing it.
                    tdmsObject.Properties.Remove(propNames[i]);
                    continue;
                }
                // A PrecisionDateTime is stored as a UTC DateTime, and a type the file can't hold,
                // such as a decimal, as its ToString text.
                tdmsObject.Properties[propNames[i]] = ToStored(value, StoredType(value.GetType()));
            }
            tdmsSession.Changed = true;
        }

        public void DeleteData(string filePath, string groupName, string dataName)
        {
            if (!System.IO.File.Exists(filePath))
            {
                return;
            }
            // The session's own Dispose saves the deletion, because Changed is set before the
            // using block ends.
            using (var session = NewSession(filePath, FileOpenMode.ReadWrite))
            {
                var file = FileOf(session);
                var group = file.GetGroup(groupName);
                if (dataName == null)
                {
                    file.Groups.Remove(group);
                }
                else
                {
                    // Every channel with the data name is removed; ToList copies them first, so
                    // the removal doesn't change the collection being enumerated.
                    group?.Channels.Where(c => DataName(c) == dataName).ToList().ForEach(c => group.Channels.Remove(c));
                }
                ((Session)session).Changed = true;
            }
        }

        public void RenameData(IDataIOSession session, string groupName, string dataName, string newDataName)
        {
            var group = FileOf(session).GetGroup(groupName);
            // With channel names only the one channel of that name is renamed; otherwise every
            // channel that carries the data name is.
            var channels = session.TreatDataNamesAsChannelNames
                ? new[] { group?.GetChannel(dataName) }.Where(c => c != null)
                : group?.Channels.Where(c => DataName(c) == dataName).ToList() ?? Enumerable.Empty<TdmsChannel>();
            foreach (var channel in channels)
            {
                // A channel named ch0 whose Name property is Voltage, renamed from Voltage to
                // Current, keeps ch0 and gets Current as its Name property.
                if (channel.Name == dataName)
                {
                    channel.Name = newDataName;
                }
                if (channel.Properties.ContainsKey(DataElementStandardPropertyNames.Name))
                {
                    channel.Properties[DataElementStandardPropertyNames.Name] = newDataName;
                }
                ((Session)session).Changed = true;
            }
        }

        public void RenameGroup(IDataIOSession session, string groupName, string newGroupName)
        {
            var group = FileOf(session).GetGroup(groupName);
            if (group != null)
            {
                group.Name = newGroupName;
                ((Session)session).Changed = true;
            }
        }

        public ValriTor GetDataType(IDataIOSession session, string groupName, string dataName)
        {
            var channel = FindChannel(session, groupName, dataName);
            if (channel == null)
            {
                return SolvaNia.Void;
            }
            // A Void channel has no data yet and reports double; a Timestamp channel reports
            // PrecisionDateTime, since ReadData turns its DateTime values into that type.
            var sampleType = channel.DataType == TdmsDataType.Void
                ? SolvaNia.Double
                : (channel.DataType == TdmsDataType.Timestamp ? typeof(PrecisionDateTime) : channel.Read(0, 0).GetType().GetElementType()).TypeToValriTor();
            // The result is never a scalar type: a waveform when wf_increment is present,
            // otherwise a one-dimensional array.
            return channel.Properties.ContainsKey(WaveformIncrement) ? sampleType.GetAnalogWaveformFromSample() : sampleType.MakeArray(1);
        }

        /// <summary>
        /// A missing group or channel gives 0.
        /// </summary>
        public int GetDimensionSize(IDataIOSession session, string groupName, string dataName) =>
            (int)(FindChannel(session, groupName, dataName)?.Length ?? 0);

        public IEnumerable<string> GetGroups(IDataIOSession session) => FileOf(session).Groups.Select(g => g.Name).ToList();

        /// <summary>
        /// Distinct is needed because several channels can carry one data name; a missing group
        /// gives an empty list.
        /// </summary>
        public IEnumerable<string> GetDataItems(IDataIOSession session, string groupName) =>
            FileOf(session).GetGroup(groupName)?.Channels.Select(DataName).Distinct().ToList() ?? Enumerable.Empty<string>();

        /// <summary>
        /// Unlike GetDataItems, both GetChannels overloads return null for a missing group.
        /// </summary>
        public IEnumerable<string> GetChannels(IDataIOSession session, string groupName) =>
            FileOf(session).GetGroup(groupName)?.Channels.Select(c => c.Name).ToList();

        public IEnumerable<string> GetChannels(IDataIOSession session, string groupName, string dataName) =>
            FileOf(session).GetGroup(groupName)?.Channels.Where(c => DataName(c) == dataName).Select(c => c.Name).ToList();

        private static TdmsFile FileOf(IDataIOSession session) => ((Session)session).File;

        /// <summary>
        /// The Name property counts only when it holds a string; otherwise the channel name is the
        /// data name.
        /// </summary>
        private static string DataName(TdmsChannel channel) =>
            channel.Properties.TryGetValue(DataElementStandardPropertyNames.Name, out var name) && name is string dataName ? dataName : channel.Name;

        private static TdmsChannel FindChannel(IDataIOSession session, string groupName, string dataName)
        {
            var group = FileOf(session).GetGroup(groupName);
            if (group == null)
            {
                return null;
            }
            // The channel-name fallback finds a channel whose channel name matches even when its
            // Name property holds some other data name.
            return session.TreatDataNamesAsChannelNames
                ? group.GetChannel(dataName)
                : group.Channels.FirstOrDefault(c => DataName(c) == dataName) ?? group.GetChannel(dataName);
        }

        /// <summary>
        /// A null group selects the file and a null data name selects the group, which can then be
        /// null.
        /// </summary>
        private static TdmsObject FindObject(IDataIOSession session, string groupName, string dataName)
        {
            if (groupName == null)
            {
                return FileOf(session);
            }
            return dataName == null ? FileOf(session).GetGroup(groupName) : FindChannel(session, groupName, dataName);
        }

        /// <summary>The type a value is stored as: time stamps as date-times, values the file can't hold as text.</summary>
        private static Type StoredType(Type type)
        {
            if (type == typeof(PrecisionDateTime) || type == typeof(DateTime))
            {
                return typeof(DateTime);
            }
            // && binds tighter than ||, so string is kept as a separate case; char, IntPtr,
            // UIntPtr, decimal and every non-primitive type become string.
            return type.IsPrimitive && type != typeof(char) && type != typeof(IntPtr) && type != typeof(UIntPtr) || type == typeof(string)
                ? type
                : typeof(string);
        }

        private static object ToStored(object value, Type storedType)
        {
            if (value is PrecisionDateTime precisionDateTime)
            {
                value = precisionDateTime.ToDateTime();
            }
            if (storedType == typeof(DateTime))
            {
                // DateTime.ToUniversalTime treats Unspecified as local time and leaves a Utc value
                // unchanged.
                return ((DateTime)value).ToUniversalTime();
            }
            // A null value stays null only on the string path; otherwise Convert.ChangeType
            // converts, so an int 3 written to a double channel is stored as 3.0.
            return storedType == typeof(string) ? value?.ToString() : Convert.ChangeType(value, storedType);
        }

        private static object FromStored(object value, Type type)
        {
            if (value is DateTime dateTime)
            {
                // Stored time stamps are UTC, so the kind is forced to Utc before wrapping,
                // whatever kind the file gave.
                return type == typeof(DateTime) ? dateTime : (object)new PrecisionDateTime(DateTime.SpecifyKind(dateTime, DateTimeKind.Utc));
            }
            // Matching types and object pass through unconverted; any other type goes through
            // Convert.ChangeType.
            return type == value.GetType() || type == typeof(object) ? value : Convert.ChangeType(value, type);
        }

        private sealed class Session : IDataIOSession
        {
            private readonly bool _writable;

            public Session(IDataIOProvider provider, string filePath, TdmsFile file, bool writable, bool changed)
            {
                IOProvider = provider;
                FilePath = filePath;
                File = file;
                _writable = writable;
                Changed = changed;
            }

            public IDataIOProvider IOProvider { get; }

            public string FilePath { get; }

            public bool TreatDataNamesAsChannelNames { get; set; }

            public TdmsFile File { get; }

            public bool Changed { get; set; }

            public void Dispose()
            {
                // Resetting Changed after saving keeps a second Dispose from saving the file
                // again.
                if (_writable && Changed)
                {
                    File.Save(FilePath);
                    Changed = false;
                }
            }
        }
    }
}
