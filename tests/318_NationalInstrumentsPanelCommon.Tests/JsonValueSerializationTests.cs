/*
 * Calls the static JsonModelDataTypeSerializer directly, with no composition host or source file.
 * Each test passes a value with its data type, or a path format, and compares the text of the JSON
 * value that comes back, or checks that an exception is thrown. Clusters are built from a defined
 * cluster type and a DynamicCluster whose field names match it.
 */
using System;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.PanelCommon.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // How a panel's data values are written to the JSON model of an HTML panel: the value's type picks the form,
    // numbers JSON can't hold (NaN, infinities, 64-bit integers) become strings, clusters become objects by field
    // name, arrays nest by dimension, and selector values accept only indices.
    public class JsonValueSerializationTests
    {
        [Fact]
        public void AClusterOfAnArrayAndScalarsIsWrittenAsAnObjectByFieldName()
        {
            // The cluster type's field names match the names the DynamicCluster below is built
            // with, and the object's keys in the output are these names.
            var clusterType = SolvaNia.Factory.DefineCluster();
            clusterType.DefineField(SolvaNia.Int32Array1D, "Counts");
            clusterType.DefineField(SolvaNia.Boolean, "On");
            clusterType.DefineField(SolvaNia.String, "Name");
            var cluster = new DynamicCluster(new[] { "Counts", "On", "Name" }, new object[] { new[] { 1, 2 }, true, "x" });

            // The result is cast to a JsonObject, so a cluster must come back as an object, not as
            // an array.
            var json = (System.Json.JsonObject)JsonModelDataTypeSerializer.SerializeValue(cluster, clusterType.CreateType());

            Assert.Equal(3, json.Count);
            // The array field nests as a JSON array inside the object: the int[] {1, 2} prints as
            // [1, 2].
            Assert.Equal("[1, 2]", json["Counts"].ToString());
            Assert.Equal("true", json["On"].ToString());
            // String values keep their JSON quotes in ToString, so the expected text includes
            // them.
            Assert.Equal("\"x\"", json["Name"].ToString());
        }

        [Fact]
        public void NumbersJsonCantHoldExactlyAreWrittenAsStrings()
        {
            Assert.Equal("\"NaN\"", JsonModelDataTypeSerializer.SerializeValue(double.NaN, SolvaNia.Double).ToString());
            Assert.Equal("\"-Infinity\"", JsonModelDataTypeSerializer.SerializeValue(double.NegativeInfinity, SolvaNia.Double).ToString());
            // 9007199254740993 is 2^53 + 1, the first integer a double can't hold exactly, so an
            // Int64 value goes out as a quoted string.
            Assert.Equal("\"9007199254740993\"", JsonModelDataTypeSerializer.SerializeValue(9007199254740993L, SolvaNia.Int64).ToString());
            Assert.Equal("2.5", JsonModelDataTypeSerializer.SerializeValue(2.5, SolvaNia.Double).ToString());
            // IsJsonNumber answers by type alone: Int64 is not a JSON number, while Double is,
            // even though some double values such as NaN are written as strings.
            Assert.False(JsonModelDataTypeSerializer.IsJsonNumber(SolvaNia.Int64));
            Assert.True(JsonModelDataTypeSerializer.IsJsonNumber(SolvaNia.Double));
        }

        [Fact]
        public void AMultiDimensionalArrayIsWrittenAsNestedArraysRowByRow()
        {
            // A 2 by 3 array: the first dimension gives the outer array's two rows, the second
            // dimension the three numbers in each row.
            var values = new double[,] { { 1, 2, 3 }, { 4, 5, 6 } };

            var json = JsonModelDataTypeSerializer.SerializeValue(values, SolvaNia.DoubleArray2D).ToString();

            Assert.Equal("[[1, 2, 3], [4, 5, 6]]", json);
        }

        [Fact]
        public void ASelectorValueIsAnIndexOrIndicesAndAnEmptyValueMeansNoSelection()
        {
            // A scalar Int32 type takes a single index, and an Int32 array type takes a list of
            // indices.
            Assert.Equal("3", JsonModelDataTypeSerializer.SerializeSelectorValue(3, SolvaNia.Int32).ToString());
            Assert.Equal("[1, 4]", JsonModelDataTypeSerializer.SerializeSelectorValue(new[] { 1, 4 }, SolvaNia.Int32Array1D).ToString());
            // An empty string against an array type gives an empty list, and null against a scalar
            // gives -1, so "no selection" has a form in both shapes.
            Assert.Equal("[]", JsonModelDataTypeSerializer.SerializeSelectorValue(string.Empty, SolvaNia.Int32Array1D).ToString());
            Assert.Equal("-1", JsonModelDataTypeSerializer.SerializeSelectorValue(null, SolvaNia.Int32).ToString());
            // A string that isn't empty and isn't an index is rejected with ArgumentException
            // rather than written.
            Assert.Throws<ArgumentException>(() => JsonModelDataTypeSerializer.SerializeSelectorValue("one", SolvaNia.Int32));
        }

        [Fact]
        public void OnlyTheUnixAndWindowsPathFormatsCanBeWritten()
        {
            Assert.Equal("\"unix\"", JsonModelDataTypeSerializer.SerializePathFormat(NIPathDisplayFormatter.Linux).ToString());
            Assert.Equal("\"windows\"", JsonModelDataTypeSerializer.SerializePathFormat(NIPathDisplayFormatter.Windows).ToString());
            // Any format other than these two, here one cast from 7, throws ArgumentException.
            Assert.Throws<ArgumentException>(() => JsonModelDataTypeSerializer.SerializePathFormat((NIPathDisplayFormatter)7));
        }
    }
}
