// Stand-in for the maker's TDMS file library, which no registry serves; written from the calls of
// NationalInstruments.DataManagement's DefaultDataIOProvider. A TdmsFile holds a file's groups, channels and
// properties and its channels' values in memory; Load reads a .tdms file (its segments one after the other: new
// and repeated object lists, reused raw-data indexes, property changes, contiguous data of the numeric, Boolean,
// string and time-stamp types) and Save writes the whole file back as one segment. Interleaved, big-endian and
// DAQmx raw data are not read (NotSupportedException).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace NationalInstruments.Tdms
{
    /// <summary>The data types of TDMS values (the numbers the file format gives them).</summary>
    public enum TdmsDataType : uint
    {
        /// <summary>
        /// Only these types are known to this stub. The TDMS format also defines others, such as
        /// extended-precision, complex and fixed-point values. ClrType rejects any of them with
        /// NotSupportedException, so a file that uses one can't be loaded here.
        /// </summary>
        Void = 0, Int8 = 1, Int16 = 2, Int32 = 3, Int64 = 4, UInt8 = 5, UInt16 = 6, UInt32 = 7, UInt64 = 8,
        Single = 9, Double = 10, String = 0x20, Boolean = 0x21, Timestamp = 0x44
    }

    /// <summary>A named object of a file (the file itself, a group or a channel) with its properties.</summary>
    public abstract class TdmsObject
    {
        /// <summary>The properties. Values are .NET numbers, strings, Booleans and <see cref="DateTime"/>s (UTC).</summary>
        public IDictionary<string, object> Properties { get; } = new Dictionary<string, object>();

        internal abstract string Path { get; }

        internal static string Quote(string name) => "'" + name.Replace("'", "''") + "'";
    }

    /// <summary>A channel: values of one data type.</summary>
    public sealed class TdmsChannel : TdmsObject
    {
        private IList _values;

        internal TdmsChannel(TdmsGroup group, string name, TdmsDataType dataType)
        {
            Group = group;
            Name = name;
            DataType = dataType;
            _values = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(TdmsValues.ClrType(dataType)));
        }

        public TdmsGroup Group { get; }

        public string Name { get; set; }

        /// <summary>The type of the values; <see cref="TdmsDataType.Void"/> while the channel holds none.</summary>
        public TdmsDataType DataType { get; private set; }

        public long Length => _values.Count;

        internal override string Path => Group.Path + "/" + Quote(Name);

        /// <summary>Appends values of the channel's type (or of any type while it holds none).</summary>
        public void Append(Array values)
        {
            var type = TdmsValues.DataTypeOf(values.GetType().GetElementType());
            if (values.Length == 0)
            {
                return;
            }
            if (DataType == TdmsDataType.Void)
            {
                DataType = type;
                _values = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(TdmsValues.ClrType(type)));
            }
            else if (type != DataType)
            {
                throw new ArgumentException($"The channel {Name} holds {DataType} values, not {type}.", nameof(values));
            }
            foreach (var value in values)
            {
                _values.Add(value);
            }
        }

        /// <summary>Reads <paramref name="count"/> values from <paramref name="offset"/> (fewer at the end; all that
        /// follow when <paramref name="count"/> is negative).</summary>
        public Array Read(long offset, long count)
        {
            var available = Math.Max(0, Length - offset);
            var length = count < 0 ? available : Math.Min(count, available);
            var result = Array.CreateInstance(TdmsValues.ClrType(DataType), length);
            for (long i = 0; i < length; i++)
            {
                result.SetValue(_values[(int)(offset + i)], i);
            }
            return result;
        }
    }

    /// <summary>A channel group.</summary>
    public sealed class TdmsGroup : TdmsObject
    {
        internal TdmsGroup(string name)
        {
            Name = name;
        }

        public string Name { get; set; }

        public IList<TdmsChannel> Channels { get; } = new List<TdmsChannel>();

        internal override string Path => "/" + Quote(Name);

        public TdmsChannel GetChannel(string name) => Channels.FirstOrDefault(c => c.Name == name);

        public TdmsChannel AddChannel(string name, TdmsDataType dataType)
        {
            var channel = new TdmsChannel(this, name, dataType);
            Channels.Add(channel);
            return channel;
        }
    }

    /// <summary>A TDMS file in memory.</summary>
    public sealed class TdmsFile : TdmsObject
    {
        private const uint TocMetaData = 1 << 1;
        private const uint TocNewObjList = 1 << 2;
        private const uint TocRawData = 1 << 3;
        private const uint TocInterleavedData = 1 << 5;
        private const uint TocBigEndian = 1 << 6;
        private const uint TocDAQmxRawData = 1 << 7;
        private const int Version = 4713;
        private const uint NoRawData = 0xFFFFFFFF;
        private const uint SameRawDataIndex = 0;

        public IList<TdmsGroup> Groups { get; } = new List<TdmsGroup>();

        internal override string Path => "/";

        public TdmsGroup GetGroup(string name) => Groups.FirstOrDefault(g => g.Name == name);

        public TdmsGroup AddGroup(string name)
        {
            var group = new TdmsGroup(name);
            Groups.Add(group);
            return group;
        }

        /// <summary>Reads a TDMS file.</summary>
        /// <exception cref="InvalidDataException">The file is not a TDMS file.</exception>
        public static TdmsFile Load(string path)
        {
            using (var reader = new BinaryReader(File.OpenRead(path), Encoding.UTF8))
            {
                var file = new TdmsFile();
                file.Read(reader);
                return file;
            }
        }

        /// <summary>Writes the file as one segment that holds all its objects, properties and values.</summary>
        public void Save(string path)
        {
            var objects = new List<TdmsObject> { this };
            foreach (var group in Groups)
            {
                objects.Add(group);
                objects.AddRange(group.Channels);
            }
            var metadata = new MemoryStream();
            var raw = new MemoryStream();
            using (var metaWriter = new BinaryWriter(metadata, Encoding.UTF8, true))
            using (var rawWriter = new BinaryWriter(raw, Encoding.UTF8, true))
            {
                metaWriter.Write((uint)objects.Count);
                foreach (var tdmsObject in objects)
                {
                    TdmsValues.WriteString(metaWriter, tdmsObject.Path);
                    var channel = tdmsObject as TdmsChannel;
                    if (channel == null || channel.Length == 0)
                    {
                        metaWriter.Write(NoRawData);
                    }
                    else
                    {
                        var values = channel.Read(0, -1);
                        var isString = channel.DataType == TdmsDataType.String;
                        metaWriter.Write(isString ? 28u : 20u);
                        metaWriter.Write((uint)channel.DataType);
                        metaWriter.Write(1u);
                        metaWriter.Write((ulong)values.Length);
                        var start = raw.Position;
                        TdmsValues.WriteArray(rawWriter, channel.DataType, values);
                        rawWriter.Flush();
                        if (isString)
                        {
                            metaWriter.Write((ulong)(raw.Position - start));
                        }
                    }
                    var properties = tdmsObject.Properties.ToList();
                    metaWriter.Write((uint)properties.Count);
                    foreach (var property in properties)
                    {
                        TdmsValues.WriteString(metaWriter, property.Key);
                        var type = TdmsValues.DataTypeOf(property.Value.GetType());
                        metaWriter.Write((uint)type);
                        TdmsValues.WriteValue(metaWriter, type, property.Value);
                    }
                }
            }
            using (var writer = new BinaryWriter(File.Create(path), Encoding.UTF8))
            {
                writer.Write(Encoding.ASCII.GetBytes("TDSm"));
                writer.Write(TocMetaData | TocNewObjList | TocRawData);
                writer.Write(Version);
                writer.Write((ulong)(metadata.Length + raw.Length));
                writer.Write((ulong)metadata.Length);
                writer.Write(metadata.ToArray());
                writer.Write(raw.ToArray());
            }
        }

        private sealed class RawIndex
        {
            public TdmsDataType DataType;
            public ulong Count;
            public ulong ByteSize;
        }

        private void Read(BinaryReader reader)
        {
            var stream = reader.BaseStream;
            var active = new List<string>();
            var indexes = new Dictionary<string, RawIndex>();
            while (stream.Position + 28 <= stream.Length)
            {
                var segmentStart = stream.Position;
                if (Encoding.ASCII.GetString(reader.ReadBytes(4)) != "TDSm")
                {
                    throw new InvalidDataException("Not a TDMS segment.");
                }
                var toc = reader.ReadUInt32();
                // The version field is read and dropped. Segments marked 4712 and 4713, the
                // format's two versions, are therefore parsed the same way, and no version number
                // is rejected.
                reader.ReadInt32();
                var nextOffset = reader.ReadUInt64();
                var rawOffset = reader.ReadUInt64();
                if ((toc & (TocBigEndian | TocInterleavedData | TocDAQmxRawData)) != 0)
                {
                    throw new NotSupportedException("Big-endian, interleaved and DAQmx raw data are not read.");
                }
                var dataStart = segmentStart + 28 + (long)rawOffset;
                var segmentEnd = nextOffset == ulong.MaxValue ? stream.Length : segmentStart + 28 + (long)nextOffset;
                if ((toc & TocNewObjList) != 0)
                {
                    active.Clear();
                }
                if ((toc & TocMetaData) != 0)
                {
                    ReadMetaData(reader, active, indexes);
                }
                stream.Position = dataStart;
                if ((toc & TocRawData) != 0)
                {
                    var withData = active.Where(p => indexes.ContainsKey(p)).ToList();
                    var chunkSize = withData.Sum(p => (long)indexes[p].ByteSize);
                    var chunks = chunkSize == 0 ? 0 : (segmentEnd - dataStart) / chunkSize;
                    for (long chunk = 0; chunk < chunks; chunk++)
                    {
                        foreach (var path in withData)
                        {
                            var index = indexes[path];
                            var values = TdmsValues.ReadArray(reader, index.DataType, (long)index.Count);
                            ((TdmsChannel)Find(path, index.DataType)).Append(values);
                        }
                    }
                }
                stream.Position = segmentEnd;
            }
        }

        private void ReadMetaData(BinaryReader reader, List<string> active, Dictionary<string, RawIndex> indexes)
        {
            var count = reader.ReadUInt32();
            for (var i = 0; i < count; i++)
            {
                var path = TdmsValues.ReadString(reader);
                var indexLength = reader.ReadUInt32();
                var tdmsObject = Find(path, TdmsDataType.Void);
                if (indexLength == NoRawData)
                {
                    indexes.Remove(path);
                }
                else if (indexLength != SameRawDataIndex)
                {
                    var index = new RawIndex { DataType = (TdmsDataType)reader.ReadUInt32() };
                    reader.ReadUInt32();
                    index.Count = reader.ReadUInt64();
                    index.ByteSize = index.DataType == TdmsDataType.String
                        ? reader.ReadUInt64()
                        : index.Count * (ulong)TdmsValues.SizeOf(index.DataType);
                    indexes[path] = index;
                }
                if (!active.Contains(path))
                {
                    active.Add(path);
                }
                var propertyCount = reader.ReadUInt32();
                for (var p = 0; p < propertyCount; p++)
                {
                    var name = TdmsValues.ReadString(reader);
                    var type = (TdmsDataType)reader.ReadUInt32();
                    tdmsObject.Properties[name] = TdmsValues.ReadValue(reader, type);
                }
            }
        }

        private TdmsObject Find(string path, TdmsDataType dataType)
        {
            var names = SplitPath(path);
            if (names.Count == 0)
            {
                return this;
            }
            var group = GetGroup(names[0]) ?? AddGroup(names[0]);
            if (names.Count == 1)
            {
                return group;
            }
            return group.GetChannel(names[1]) ?? group.AddChannel(names[1], dataType);
        }

        private static List<string> SplitPath(string path)
        {
            var names = new List<string>();
            var i = 0;
            while (i < path.Length)
            {
                if (path[i] != '\'')
                {
                    i++;
                    continue;
                }
                var name = new StringBuilder();
                for (i++; i < path.Length; i++)
                {
                    if (path[i] == '\'' && i + 1 < path.Length && path[i + 1] == '\'')
                    {
                        name.Append('\'');
                        i++;
                    }
                    else if (path[i] == '\'')
                    {
                        i++;
                        break;
                    }
                    else
                    {
                        name.Append(path[i]);
                    }
                }
                names.Add(name.ToString());
            }
            return names;
        }
    }
}
