/*
 * One test round-trips a relative path: the serializer writes it, the parser reads it back with
 * its type and components, and a bare JSON string for a Path type throws ArgumentException. The
 * other parses a ragged three-level JSON array into a rectangular int[,,].
 */
using System;
using System.Json;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    public class JsonModelDataTypeParserTests
    {
        [Fact]
        public void ParseValue_PathFromThePanel_ReadsWhatTheSerializerWrote()
        {
            var written = JsonDataTypeSerializer.SerializePath(new NIPath(NIPathType.Relative, "dir", "file.txt"));

            var path = (NIPath)JsonModelDataTypeParser.ParseValue(written, PFTypes.Path);

            Assert.Equal(NIPathType.Relative, path.PathType);
            Assert.Equal(new[] { "dir", "file.txt" }, path.Components);
            Assert.Throws<ArgumentException>(() => JsonModelDataTypeParser.ParseValue(new JsonPrimitive("dir"), PFTypes.Path));
        }

        [Fact]
        public void ParseArray_ThreeLevelsWithShorterRowsInTheLastBlock_SizesEachDimensionToItsLongestRow()
        {
            var json = JsonValue.Parse("[[[1,2,3],[4,5,6]],[[7],[8]]]");

            // Two blocks of two rows each, with rows of length 3 in the first block and 1 in the
            // second; the last dimension takes the longest row, 3.
            var array = (int[,,])JsonModelDataTypeParser.ParseArray(json, PFTypes.Int32.MakeArray(3));

            Assert.Equal(3, array.GetLength(2));
            // Block 0, row 1, third entry holds 6; block 1, row 1, first entry holds 8.
            Assert.Equal(6, array[0, 1, 2]);
            Assert.Equal(8, array[1, 1, 0]);
        }
    }
}
