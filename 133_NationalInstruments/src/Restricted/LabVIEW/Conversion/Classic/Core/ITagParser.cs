using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using NationalInstruments.Composition;
using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// Interface for the object we use to parse tagged/chunked data.
    /// </summary>
    public interface ITagParser
    { 
        /// <summary>
        /// The host being used when constructing objects while parsing.
        /// Before calling parse this should just be the default host you are using
        /// plus whatever context is necessary to create objects at the end
        /// of the parse.  Tags that contain list objects will actually add
        /// a parent to the host so that child objects can find their parent.
        /// For example, the front panel tag constructs a FrontPanel object
        /// with heap objects as it's children.   Those heap objects require that
        /// the front panel has already been instantiated before they can be instantiated.
        /// The way they'll find this is if a FrontPanel has already been instantiated
        /// it sits somewhere in the host.  So before each heap object is instantiated
        /// in this case the FrontPanel tag will change the host to include a non exported
        /// ICompositionHost.AddExportParentId(FrontPanel.Id) call.
        /// </summary>
        ICompositionHost Host { get; set; }

        /// <summary>
        /// The Encoding to use when parsing Strings.
        /// </summary>
        Encoding StringEncoding { get; set; }

        /// <summary>
        /// The name of the tag, SIntX's TagID gets mapped to this.
        /// </summary>
        int Name { get; }

        /// <summary>
        /// The scope type of the tag.
        /// ttBegin tags correspond to -3 SIntX tags.
        /// ttSelfContained tags correspond to any positive tag ID that is not an attribute tag ID.
        /// ttEnd tags correspond to the -1 SIntX tag.
        /// Note: Because of the way we're converting, ttBegin tags should have sub tags in the IValidTags
        /// collection used for parsing, but most self contained tags will not.
        /// </summary>
        TagScope Scope { get; }

        /// <summary>
        /// The version this tag is valid for.
        /// </summary>
        LabVIEWVersion Version { get; }

        /// <summary>
        /// Parses the tag and it's children.
        /// </summary>
        bool Parse(IValidTags validTags);

        /// <summary>
        /// Skip to the end of the tag and consume the end tag.
        /// </summary>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::SkipToEndOfTag")]
        void SkipToEndOfTag();

        /// <summary>
        /// returns true if this tag has the specified attribute, false otherwise.
        /// </summary>
        /// <param name="attributeName">The attribute to look for.</param>
        /// <returns>true if the tag has this attribute.</returns>
        bool HasAttribute(TagAttributeName attributeName);

        /// <summary>
        /// returns the attribute value for the specified attribute if the attribute
        /// exists on the tag - it throws an exception otherwise.
        /// </summary>
        /// <param name="attributeName">The attribute tag.</param>
        /// <returns>The attributes value.</returns>
        int GetAttribute(TagAttributeName attributeName);

        /// <summary>
        /// Get a boolean value.
        /// </summary>
        /// <returns>The boolean value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadBool")]
        bool GetBoolean();

        /// <summary>
        /// Get a Compacted Pascal String.
        /// </summary>
        /// <returns>The strings in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadCPStr")]
        List<string> GetCompactPascalString();

        /// <summary>
        /// Get a Color.
        /// </summary>
        /// <returns>The color value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadDColor")]
        Color GetColor();

        /// <summary>
        /// Returns the raw DPattern data.
        /// </summary>
        /// <returns>The resulting byte[].</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadDPattern")]
        byte[] GetDPattern();

        /// <summary>
        /// Get a Float.
        /// </summary>
        /// <returns>The float value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadFloat32")]
        float GetSingle();

        /// <summary>
        /// Get a Double.
        /// </summary>
        /// <returns>The Double value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadFloat64")]
        double GetDouble();

        /// <summary>
        /// Get an Int16.
        /// </summary>
        /// <returns>The Int16 value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadInt16")]
        short GetInt16();

        /// <summary>
        /// Get a UInt16.
        /// </summary>
        /// <returns>The UInt16 value in the tag.</returns>
        ushort GetUInt16();

        /// <summary>
        /// Get an Int32.
        /// </summary>
        /// <returns>The Int32 value in the tag.</returns>
        int GetInt32();

        /// <summary>
        /// Get an UInt32.
        /// </summary>
        /// <returns>The UInt32 value in the tag.</returns>
        uint GetUInt32();

        /// <summary>
        /// Get an Int64.
        /// </summary>
        /// <returns>The Int64 value in the tag.</returns>
        long GetInt64();

        /// <summary>
        /// Get an UInt64.
        /// </summary>
        /// <returns>The UInt64 value in the tag.</returns>
        ulong GetUInt64();

        /// <summary>
        /// Get a byte.
        /// </summary>
        /// <returns>The byte value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadByte")]
        byte GetByte();

        /// <summary>
        /// Get an sbyte.
        /// </summary>
        /// <returns>The sbyte value in the tag.</returns>
        sbyte GetSByte();

        /// <summary>
        /// Get a Long Pascal String.
        /// </summary>
        /// <returns>The string value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadPStr")]
        string GetLongPascalString();

        /// <summary>
        /// Get a path.
        /// </summary>
        /// <returns>The path value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadPath")]
        LVPath GetPath();

        /// <summary>
        /// Get a Point.
        /// </summary>
        /// <returns>The Point value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadPoint")]
        Point GetPoint();

        /// <summary>
        /// Get a Rectangle.
        /// </summary>
        /// <returns>The Rectangle value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadRect")]
        Rectangle GetRectangle();

        /// <summary>
        /// Get a Short Pascal String.
        /// </summary>
        /// <returns>The ShortPascalString value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadStr31")]
        string GetShortPascalString();

        /// <summary>
        /// Get a String.
        /// </summary>
        /// <returns>The string value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadLStr")]
        string GetString();

        /// <summary>
        /// Get a TypeID.
        /// </summary>
        /// <returns>The TypeID value in the tag.</returns>
        [ClassicSource("//labview/branches/Orion/dev/source/include/LabVIEW/saveload.h#14", Symbol = "LoadFormat::ReadTypeID")]
        int GetTypeID();

        /// <summary>
        /// Get a raw string containing the data of the tag value.
        /// </summary>
        /// <returns>A buffer containing the raw data.</returns>
        byte[] GetRawData();

        /// <summary>
        /// Gets the uncompressed bit converter used for parsing bytes in this tag.
        /// </summary>
        IBitConverterWithIndex UncompressedBitConverter { get; }

        /// <summary>
        /// Gets the compressed bit converter used for parsing bytes in this tag.
        /// </summary>
        IBitConverter CompressedBitConverter { get; }
    }
}
