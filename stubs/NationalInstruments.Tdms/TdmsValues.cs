// Stand-in for the maker's TDMS file library (see TdmsFile.cs): the TDMS encodings of values, little-endian.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace NationalInstruments.Tdms
{
    internal static class TdmsValues
    {
        private static readonly DateTime Epoch = new DateTime(1904, 1, 1, 0, 0, 0, DateTimeKind.Utc);

        private static readonly Dictionary<TdmsDataType, Type> Types = new Dictionary<TdmsDataType, Type>
        {
            { TdmsDataType.Int8, typeof(sbyte) }, { TdmsDataType.Int16, typeof(short) }, { TdmsDataType.Int32, typeof(int) },
            { TdmsDataType.Int64, typeof(long) }, { TdmsDataType.UInt8, typeof(byte) }, { TdmsDataType.UInt16, typeof(ushort) },
            { TdmsDataType.UInt32, typeof(uint) }, { TdmsDataType.UInt64, typeof(ulong) }, { TdmsDataType.Single, typeof(float) },
            { TdmsDataType.Double, typeof(double) }, { TdmsDataType.String, typeof(string) }, { TdmsDataType.Boolean, typeof(bool) },
            { TdmsDataType.Timestamp, typeof(DateTime) }, { TdmsDataType.Void, typeof(object) }
        };

        public static Type ClrType(TdmsDataType type)
        {
            if (!Types.TryGetValue(type, out var clrType))
            {
                throw new NotSupportedException($"TDMS data type {type} is not supported.");
            }
            return clrType;
        }

        public static TdmsDataType DataTypeOf(Type clrType)
        {
            foreach (var pair in Types)
            {
                if (pair.Value == clrType && pair.Key != TdmsDataType.Void)
                {
                    return pair.Key;
                }
            }
            throw new NotSupportedException($"{clrType} values can't be stored in a TDMS file.");
        }

        public static int SizeOf(TdmsDataType type)
        {
            switch (type)
            {
                case TdmsDataType.Int8:
                case TdmsDataType.UInt8:
                case TdmsDataType.Boolean:
                    return 1;
                case TdmsDataType.Int16:
                case TdmsDataType.UInt16:
                    return 2;
                case TdmsDataType.Int32:
                case TdmsDataType.UInt32:
                case TdmsDataType.Single:
                    return 4;
                case TdmsDataType.Timestamp:
                    return 16;
                default:
                    return 8;
            }
        }

        public static string ReadString(BinaryReader reader) => Encoding.UTF8.GetString(reader.ReadBytes((int)reader.ReadUInt32()));

        public static void WriteString(BinaryWriter writer, string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            writer.Write((uint)bytes.Length);
            writer.Write(bytes);
        }

        public static object ReadValue(BinaryReader reader, TdmsDataType type)
        {
            switch (type)
            {
                case TdmsDataType.Int8: return reader.ReadSByte();
                case TdmsDataType.Int16: return reader.ReadInt16();
                case TdmsDataType.Int32: return reader.ReadInt32();
                case TdmsDataType.Int64: return reader.ReadInt64();
                case TdmsDataType.UInt8: return reader.ReadByte();
                case TdmsDataType.UInt16: return reader.ReadUInt16();
                case TdmsDataType.UInt32: return reader.ReadUInt32();
                case TdmsDataType.UInt64: return reader.ReadUInt64();
                case TdmsDataType.Single: return reader.ReadSingle();
                case TdmsDataType.Double: return reader.ReadDouble();
                case TdmsDataType.String: return ReadString(reader);
                case TdmsDataType.Boolean: return reader.ReadByte() != 0;
                case TdmsDataType.Timestamp:
                    var fractions = reader.ReadUInt64();
                    var seconds = reader.ReadInt64();
                    // DateTime counts in 100 ns ticks, so the format's fractions of 2^-64 s are
                    // cut to that step on reading. The format's 128-bit time can also reach
                    // outside DateTime's years 1 to 9999, and AddSeconds throws
                    // ArgumentOutOfRangeException for such a value.
                    return Epoch.AddSeconds(seconds).AddTicks((long)(fractions / (double)ulong.MaxValue * TimeSpan.TicksPerSecond));
                default:
                    throw new NotSupportedException($"TDMS data type {type} is not supported.");
            }
        }

        public static void WriteValue(BinaryWriter writer, TdmsDataType type, object value)
        {
            switch (type)
            {
                case TdmsDataType.Int8: writer.Write((sbyte)value); break;
                case TdmsDataType.Int16: writer.Write((short)value); break;
                case TdmsDataType.Int32: writer.Write((int)value); break;
                case TdmsDataType.Int64: writer.Write((long)value); break;
                case TdmsDataType.UInt8: writer.Write((byte)value); break;
                case TdmsDataType.UInt16: writer.Write((ushort)value); break;
                case TdmsDataType.UInt32: writer.Write((uint)value); break;
                case TdmsDataType.UInt64: writer.Write((ulong)value); break;
                case TdmsDataType.Single: writer.Write((float)value); break;
                case TdmsDataType.Double: writer.Write((double)value); break;
                case TdmsDataType.String: WriteString(writer, (string)value); break;
                case TdmsDataType.Boolean: writer.Write((byte)((bool)value ? 1 : 0)); break;
                case TdmsDataType.Timestamp:
                    var sinceEpoch = ((DateTime)value).ToUniversalTime() - Epoch;
                    var seconds = (long)Math.Floor(sinceEpoch.TotalSeconds);
                    var ticks = sinceEpoch.Ticks - seconds * TimeSpan.TicksPerSecond;
                    // Only the 100 ns ticks of the DateTime go into the fraction. A time loaded
                    // from a file with finer fractions is therefore not written back bit for bit.
                    writer.Write((ulong)(ticks / (double)TimeSpan.TicksPerSecond * ulong.MaxValue));
                    writer.Write(seconds);
                    break;
                default:
                    throw new NotSupportedException($"TDMS data type {type} is not supported.");
            }
        }

        /// <summary>Reads the raw data of one channel in one chunk: strings as their end offsets, then their text.</summary>
        public static Array ReadArray(BinaryReader reader, TdmsDataType type, long count)
        {
            var values = Array.CreateInstance(ClrType(type), count);
            if (type == TdmsDataType.String)
            {
                var ends = new uint[count];
                for (long i = 0; i < count; i++)
                {
                    ends[i] = reader.ReadUInt32();
                }
                uint start = 0;
                for (long i = 0; i < count; i++)
                {
                    values.SetValue(Encoding.UTF8.GetString(reader.ReadBytes((int)(ends[i] - start))), i);
                    start = ends[i];
                }
                return values;
            }
            for (long i = 0; i < count; i++)
            {
                values.SetValue(ReadValue(reader, type), i);
            }
            return values;
        }

        public static void WriteArray(BinaryWriter writer, TdmsDataType type, Array values)
        {
            if (type == TdmsDataType.String)
            {
                var texts = new List<byte[]>();
                uint end = 0;
                foreach (string value in values)
                {
                    var bytes = Encoding.UTF8.GetBytes(value ?? string.Empty);
                    texts.Add(bytes);
                    end += (uint)bytes.Length;
                    writer.Write(end);
                }
                texts.ForEach(writer.Write);
                return;
            }
            foreach (var value in values)
            {
                WriteValue(writer, type, value);
            }
        }
    }
}
