/*
 * Reads a font table in two passes. The first pass reads a header of flags and counts, then
 * fixed-size records that each begin with an offset to the font's name. The second pass seeks to
 * each offset and reads the name as a Pascal string. Because the seeks use SeekOrigin.Begin, the
 * offsets are absolute positions in the reader's underlying stream.
 */
using System.ComponentModel.Composition;
using System.IO;
using NationalInstruments.Conversion.Classic;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;

namespace NationalInstruments.Restricted.Conversion.Classic.VI.Parsers
{
    /// <summary>
    /// Parser for the LabVIEW font table.
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public class LabVIEWFontTableParser
    {
        [ClassicSource(@"//labview/components/LVManager/trunk/10.0/source/fontmgr.cpp#3", Symbol = "BuildFontMap")]
        public LabVIEWFontTable Parse(EndianBinaryReader reader)
        {
            var result = new LabVIEWFontTable();
            result.Flags = reader.ReadInt32();
            result.NumberOfPredefinedFonts = reader.ReadInt16();
            result.NumberOfFonts = reader.ReadInt16();
            // The records and their name offsets share indices, so offsets[i] locates the name of
            // fonts[i].
            var fonts = new LabVIEWFontTableElement[result.NumberOfFonts];
            var offsets = new int[result.NumberOfFonts];
            for (int i = 0; i < result.NumberOfFonts; i++)
            {
                var element = new LabVIEWFontTableElement();
                offsets[i] = reader.ReadInt32();
                element.Size = reader.ReadInt16();
                element.Style = reader.ReadInt16();
                element.Weight = reader.ReadInt16();
                element.Height = reader.ReadInt16();
                element.SmallWidth = reader.ReadInt16();
                element.LargeWidth = reader.ReadInt16();
                fonts[i] = element;                
            }

            // Names are read only after all records, because seeking moves the reader away from
            // the record sequence. The reader is left just past the last name read.
            for (int i = 0; i < result.NumberOfFonts; i++)
            {
                reader.BaseStream.Seek(offsets[i], SeekOrigin.Begin);
                fonts[i].FontName = reader.ReadPascalString();
            }

            result.Fonts = fonts;
            return result;
        }
    }
}
