/*
 * Reads a tagged binary stream one tag at a time and exposes the current tag's name, scope,
 * attributes and payload through typed getters. Each tag starts with a 16-bit word packing a
 * biased ID, a scope, an attributes flag and a data size code, optionally followed by a 32-bit ID,
 * an attribute list and the payload. Parse reads the next tag and, when its ID is not in the
 * caller's valid set, skips it together with any nested block it opens. Instances come from
 * Binary2ParserFactory, whose import step triggers OnImportsSatisfied, which builds the Reader
 * that every read depends on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.IO;
using System.Linq;
using System.Text;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core.Parsers;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Types.Parsers;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{
	public class Binary2Parser : ITagParser, IPartImportsSatisfiedNotification, IDisposable
	{
		/// <summary>
		/// Codes held in the top three bits of a tag word; the two boolean codes carry the value
		/// themselves and have no payload, while ByteLength is followed by a compressed length and
		/// that many bytes.
		/// </summary>
		protected enum DataSizeSpec : int
		{
			BooleanFalse = 0,
			OneByte = 1,
			TwoBytes = 2,
			ThreeBytes = 3,
			FourBytes = 4,
			ByteLength = 6,
			BooleanTrue = 7
		};

		/// <summary>
		/// One instance is reused for every tag, so all getters read only the most recently read
		/// tag, and its values are overwritten by the next ReadTag.
		/// </summary>
		protected class State
		{
			public int Name { get; set; }
			public TagScope Scope { get; set; }
			internal Dictionary<TagAttributeName, int> Attributes;
			internal DataSizeSpec DataSizeSpec;
			internal byte[] Data;
		}

		/// <summary>
		/// Bit layout of a tag word: bits 13-15 size code, bit 12 attributes flag, bits 10-11
		/// scope, bits 0-9 biased ID.
		/// </summary>
		private const int DataSizeSpecMask = 0x0007;
		private const int DataSizeSpecOffset = 13;
		private const int HasAttributesMask = 0x0001;
		private const int HasAttributesMaskOffset = 12;
		private const int ScopeInfoMask = 0x0003;
		private const int ScopeInfoMaskOffset = 10;
		private const int BiasedTagIDMask = 0x03FF;

		private readonly Stream _stream;

		public Encoding StringEncoding { get; set; }

		public LabVIEWVersion Version { get; }

#pragma warning disable 0169, 0414

		[Import]
		public ICompositionHost Host { get; set; }

#pragma warning restore 0169, 0414

		protected EndianBinaryReader Reader { get; set; }

		protected State CurrentState { get; private set; }

		protected Binary2Parser(Stream stream,
			IBitConverterWithIndex uncompressedBitConverter,
			IBitConverter compressedBitConverter, LabVIEWVersion version,
			Encoding stringEncoding)
		{
			UncompressedBitConverter = uncompressedBitConverter;
			CompressedBitConverter = compressedBitConverter;
			_stream = stream;
			Version = version;
			StringEncoding = stringEncoding;
			CurrentState = new State {Attributes = new Dictionary<TagAttributeName, int>()};
		}

		#region IDisposable Members

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Releases only the Reader and clears it, so repeated calls do nothing more; Close does
		/// the same.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing && Reader != null)
			{
				Reader.Dispose();
				Reader = null;
			}
		}

		#endregion

		public void Close()
		{
			Dispose(true);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::GetNextTag")]
		public bool Parse(IValidTags validTags)
		{
			ReadTag();

			if (CurrentState.Scope != TagScope.End && !validTags.HasTag(CurrentState.Name))
			{
				if (CurrentState.Scope == TagScope.Begin)
				{
					SkipToEndOfTag();
				}
				return false;
			}

			return true;
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadTag")]
		private void ReadTag()
		{
			if (Reader.IsEndOfStream)
			{
				throw new InvalidDataException("Did not expect to reach the end of the stream at the beginning of reading a tag.");
			}

			var tag = Reader.ReadInt16();

			// An ID field of 40 gives Name 9; the all-ones value 0x3FF instead means the real ID
			// follows as a 32-bit integer.
			var idField = (tag & BiasedTagIDMask);

			// In the full range tag case, the 16-bit word with the full range tag flags
			// is followed by 32-bit field with the ID
			if (idField == BiasedTagIDMask)
			{
				CurrentState.Name = Reader.ReadInt32();
			}
			else // biased ID case
			{
				CurrentState.Name = idField - 31;
			}

			CurrentState.Scope = (TagScope) ((tag >> ScopeInfoMaskOffset) & ScopeInfoMask);

			// Attributes are cleared first so a tag without the attributes flag never reports the
			// previous tag's list.
			CurrentState.Attributes.Clear();

			if (((tag >> HasAttributesMaskOffset) & HasAttributesMask) != 0)
			{
				ReadAttributes();
			}

			// The size code must be set before ReadData, which uses it to decide how many payload
			// bytes follow.
			CurrentState.DataSizeSpec = (DataSizeSpec)((tag >> DataSizeSpecOffset) & DataSizeSpecMask);
			ReadData();
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::SkipToEndOfTagWithID")]
		public void SkipToEndOfTag()
		{
			if (CurrentState.Scope != TagScope.Begin)
			{
				throw new NotImplementedException("Binary2Parser assertion failure");
			}

			var tagWithScopeID = CurrentState.Name;

			ReadTag();

			while (true)
			{
				if (CurrentState.Name == tagWithScopeID && CurrentState.Scope == TagScope.End)
				{
					break;
				}
				if (CurrentState.Scope == TagScope.End)
				{
					throw new InvalidDataException("Did not expect to reach the end of a tag with a different name.");
				}
				if (CurrentState.Scope == TagScope.SelfContained)
				{
					ReadTag();
				}
				else if (CurrentState.Scope == TagScope.Begin)
				{
					// The recursive call leaves the nested End tag current, so one more read is
					// needed to move past it.
					SkipToEndOfTag();
					ReadTag();
				}
				else
				{
					throw new InvalidStateException("Unknown scope during skip to end of tag with id.");
				}
			}
		}

		public int Name
		{ get { return CurrentState.Name; } }

		public TagScope Scope
		{ get { return CurrentState.Scope; } }

		public virtual void OnImportsSatisfied()
		{
			// The Reader is created here rather than in the constructor because its factory comes
			// from the imported Host, which is only set once imports are satisfied.
			Reader = Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(_stream, UncompressedBitConverter, StringEncoding);

			// The stream begins with a 32-bit count of the bytes after it; a 100-byte stream must
			// start with 96, or it is rejected.
			if (Reader.ReadInt32() != _stream.Length - 4)
			{
				throw new InvalidDataException();
			}
		}

		public bool HasAttribute(TagAttributeName attributeName)
		{
			return CurrentState.Attributes.ContainsKey(attributeName);
		}

		public int GetAttribute(TagAttributeName attributeName)
		{
			return CurrentState.Attributes[attributeName];
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadBoolean")]
		public bool GetBoolean()
		{
			switch (CurrentState.DataSizeSpec)
			{
				case DataSizeSpec.BooleanFalse:
					return false;
				case DataSizeSpec.BooleanTrue:
					return true;
				default:
					throw new InvalidDataException("invalid data size specification");
			}
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadStr31")]
		public string GetShortPascalString()
		{
			return GetStringCommon();
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadPStr")]
		public string GetLongPascalString()
		{
			return GetStringCommon();
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadLStr")]
		public string GetString()
		{
			return GetStringCommon();
		}

		/// <summary>
		/// Integer getters decode through the compressed converter, while floating-point, color and
		/// geometry getters use the uncompressed one.
		/// </summary>
		public long GetInt64()
		{
			return CompressedBitConverter.ToInt64(CurrentState.Data);
		}

		public ulong GetUInt64()
		{
			return CompressedBitConverter.ToUInt64(CurrentState.Data);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadInt32")]
		public int GetInt32()
		{
			return CompressedBitConverter.ToInt32(CurrentState.Data);
		}

		public uint GetUInt32()
		{
			return CompressedBitConverter.ToUInt32(CurrentState.Data);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadInt16")]
		public short GetInt16()
		{
			return CompressedBitConverter.ToInt16(CurrentState.Data);
		}

		public ushort GetUInt16()
		{
			return CompressedBitConverter.ToUInt16(CurrentState.Data);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadByte")]
		public byte GetByte()
		{
			return CurrentState.Data[0];
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadByte")]
		public sbyte GetSByte()
		{
			// Values 128 and above wrap to negatives: 200 becomes 200 - 256 = -56.
			var byteValue = CurrentState.Data[0];

			if (byteValue < 128)
			{
				return unchecked ((sbyte) byteValue);
			}

			// This is how you get from a byte to an sbyte for relevant byte values
			return unchecked ((sbyte) (byteValue - 256));
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadFloat32")]
		public float GetSingle()
		{
			return UncompressedBitConverter.ToSingle(CurrentState.Data);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadFloat64")]
		public double GetDouble()
		{
			return UncompressedBitConverter.ToDouble(CurrentState.Data);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadDColor")]
		public System.Drawing.Color GetColor()
		{
			// Bit 24 flags a special color: the remaining bits select Window for 0x0a and
			// Transparent for 0 or anything else.
			var uValue = UncompressedBitConverter.ToInt32(CurrentState.Data);

			if ((uValue & 0x01000000) == 0x01000000)
			{
				switch (uValue & (~0x01000000))
				{
					case 0x0000000:
						return System.Drawing.Color.Transparent;
					case 0x0000000a:
						return System.Drawing.SystemColors.Window;
					default:
						return System.Drawing.Color.Transparent;
				}
			}

			// the alpha channel is stuffed into the high byte of the color
			if ((uValue & unchecked((int)0xFF000000)) != 0)
			{
				return System.Drawing.Color.Transparent;
			}

			// Otherwise the value is 0x00RRGGBB, so 0x00336699 yields red 0x33, green 0x66 and
			// blue 0x99 at full opacity.
			var r = (uValue & 0x00FF0000) >> 16;
			var g = (uValue & 0x0000FF00) >> 8;
			var b = uValue & 0x000000FF;

			return System.Drawing.Color.FromArgb(r, g, b);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadDPattern")]
		public byte[] GetDPattern()
		{
			// Returns the payload array itself, as GetRawData does.
			return CurrentState.Data;
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadRectangle")]
		[ClassicSource("//labview/branches/Orion/dev/source/mgcore/CooptedMacTypes.h#5", FirstLine = 74, LastLine = 76)]
		public System.Drawing.Rectangle GetRectangle()
		{
			// Four 16-bit values in the order top, left, bottom, right; top 10, left 20, bottom
			// 50, right 80 gives x 20, y 10, width 60, height 40.
			var top = UncompressedBitConverter.ToInt16(CurrentState.Data, 0);
			var left = UncompressedBitConverter.ToInt16(CurrentState.Data, 2);
			var bottom = UncompressedBitConverter.ToInt16(CurrentState.Data, 4);
			var right = UncompressedBitConverter.ToInt16(CurrentState.Data, 6);

			return new System.Drawing.Rectangle(left, top, right - left, bottom - top);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadPoint")]
		[ClassicSource("//labview/branches/Orion/dev/source/mgcore/CooptedMacTypes.h#5", FirstLine = 70, LastLine = 72)]
		public System.Drawing.Point GetPoint()
		{
			// The vertical coordinate is stored before the horizontal one.
			var y = UncompressedBitConverter.ToInt16(CurrentState.Data, 0);
			var x = UncompressedBitConverter.ToInt16(CurrentState.Data, 2);

			return new System.Drawing.Point(x, y);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadCPStr")]
		public List<string> GetCompactPascalString()
		{
			// An empty payload or a single 0x01 byte yields null rather than an empty list.
			if (CurrentState.Data == null || CurrentState.Data.Length == 0)
			{
				return null;
			}
			if (CurrentState.Data.Length == 1 && CurrentState.Data[0] == 0x01)
			{
				return null;
			}

			// The payload is parsed through a fresh reader over its own bytes, using the same
			// converter and encoding as the main stream.
			using (var stream = new MemoryStream(CurrentState.Data))
			{
				using (var reader = Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(stream, UncompressedBitConverter, StringEncoding))
				{
					return Host.GetSharedExportedValue<CompactPascalStringListParser>().Parse(reader);
				}
			}
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadPath")]
		public LVPath GetPath()
		{
			// A tag without payload yields an empty relative path.
			if (CurrentState.Data == null)
			{
				return new RelativePath(string.Empty);
			}

			using (var stream = new MemoryStream(CurrentState.Data))
			{
				using (var reader = Host.GetSharedExportedValue<EndianBinaryReaderFactory>().CreateInstance(stream, UncompressedBitConverter, StringEncoding))
				{
					return LVPathHelper.CreateLVPath(PathParser.Parse(reader));
				}
			}
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadTypeID")]
		public int GetTypeID()
		{
			return GetInt32();
		}

		public byte[] GetRawData()
		{
			return CurrentState.Data;
		}

		IBitConverterWithIndex ITagParser.UncompressedBitConverter
		{ get { return UncompressedBitConverter; } }

		IBitConverter ITagParser.CompressedBitConverter
		{ get { return CompressedBitConverter; } }

		/// <summary>
		/// Fills Data according to the size code: null for the boolean codes, one to four bytes for
		/// the fixed codes, or a length-prefixed block for ByteLength.
		/// </summary>
		private void ReadData()
		{
			switch (CurrentState.DataSizeSpec)
			{
				case DataSizeSpec.BooleanFalse:
					CurrentState.Data = null;
					break;
				case DataSizeSpec.BooleanTrue:
					CurrentState.Data = null;
					break;
				case DataSizeSpec.OneByte:
					CurrentState.Data = Reader.ReadBytes(1);
					break;
				case DataSizeSpec.TwoBytes:
					CurrentState.Data = Reader.ReadBytes(2);
					break;
				case DataSizeSpec.ThreeBytes:
					CurrentState.Data = Reader.ReadBytes(3);
					break;
				case DataSizeSpec.FourBytes:
					CurrentState.Data = Reader.ReadBytes(4);
					break;
				case DataSizeSpec.ByteLength:
					{
						var dataSize = Reader.ReadUInt32Compressed124();
						CurrentState.Data = Reader.ReadBytes((int)dataSize);
						break;
					}
			}
		}

		protected IBitConverterWithIndex UncompressedBitConverter { get; private set; }

		protected IBitConverter CompressedBitConverter { get; private set; }

		/// <summary>
		/// Derived parsers can replace the current tag's payload, size code and attributes through
		/// these members.
		/// </summary>
		protected void SetData(byte[] data)
		{
			CurrentState.Data = data;
		}

		protected byte[] GetData()
		{
			return CurrentState.Data;
		}

		protected DataSizeSpec SizeSpec
		{
			get { return CurrentState.DataSizeSpec; }
			set { CurrentState.DataSizeSpec = value; }
		}

		/// <summary>
		/// Replaces the attribute dictionary instead of editing it; the next ReadTag clears the
		/// replacement.
		/// </summary>
		protected void SetAttributes(IEnumerable<KeyValuePair<TagAttributeName, int>> attributes)
		{
			CurrentState.Attributes = new Dictionary<TagAttributeName, int>();
			CurrentState.Attributes.AddRange(attributes);
		}

		[ClassicSource("//labview/branches/Orion/dev/source/saveload/saveloadbinary.cpp#12", Symbol = "LoadBinary2::ReadBinaryAttrList")]
		private void ReadAttributes()
		{
			var numAttrs = Reader.ReadUInt32Compressed124();

			for (var i = 0U; i < numAttrs; i++)
			{
				var name = (TagAttributeName)Reader.ReadInt32Compressed124();
				var value = (int)Reader.ReadInt32Compressed24();

				CurrentState.Attributes[name] = value;
			}
		}

		/// <summary>
		/// Shared by all three string getters: no payload gives null, a single zero byte gives an
		/// empty string, and anything else is decoded with StringEncoding.
		/// </summary>
		private string GetStringCommon()
		{
			if (CurrentState.Data == null)
			{
				return null;
			}
			if (CurrentState.Data.Length == 1 && CurrentState.Data[0] == 0x00)
			{
				return string.Empty;
			}
			return StringEncoding.GetString(CurrentState.Data);
		}

		static internal Binary2Parser CreateInstance(Stream stream, UncompressedBitConverter uncompressedBitConverter, CompressedBitConverter compressedBitConverter, LabVIEWVersion version, Encoding stringEncoding)
		{
			return new Binary2Parser(stream, uncompressedBitConverter, compressedBitConverter, version, stringEncoding);
		}
	}

	/// <summary>
	/// Builds parsers and satisfies their imports at once, which sets Host and creates the Reader
	/// through OnImportsSatisfied; a parser built any other way has no Reader.
	/// </summary>
	[Export]
	[PartCreationPolicy(CreationPolicy.Shared)]
	public class Binary2ParserFactory : ComposingFactory
	{
		public virtual Binary2Parser CreateInstance(Stream stream,
			UncompressedBitConverter uncompressedBitConverter,
			CompressedBitConverter compressedBitConverter,
			LabVIEWVersion version,
			Encoding stringEncoding)
		{
			var instance = Binary2Parser.CreateInstance(stream, uncompressedBitConverter, compressedBitConverter, version, stringEncoding);
			SatisfyImportsOnce(instance);
			return instance;
		}
	}
}
