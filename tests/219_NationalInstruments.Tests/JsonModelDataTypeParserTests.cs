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
    }
}
