using System.IO;
using System.Linq;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Interop;
using NationalInstruments.DataValues;
using NationalInstruments.Restricted.Matlab.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.Matlab.Tests
{
    // The data the MATLAB node's exporter hands the numeric program (each value escaped for COM with its type) and the
    // importer reads back (each escaped value unescaped into a data element's type and value).
    public sealed class MatlabComDataTests
    {
        private static ValriTor Cluster(params (ValriTor Type, string Name)[] fields)
        {
            var builder = PFTypes.Factory.DefineCluster();
            foreach (var field in fields)
            {
                builder.DefineField(field.Type, field.Name);
            }
            return builder.CreateType();
        }

        [Fact]
        public void EscapedValuesComeBackWithTheirTypeAndValue()
        {
            var pointType = Cluster((PFTypes.Double, "x"), (PFTypes.ComplexDouble, "z"));
            var type = Cluster((PFTypes.Double, "nan"), (PFTypes.Double.MakeArray(3), "cube"), (PFTypes.ComplexSingle.MakeArray(2), "iq"),
                (pointType.MakeArray(2), "points"), (PFTypes.Int32, "count"));
            var cube = new double[2, 3, 4];
            for (int i = 0; i < cube.Length; i++)
            {
                cube[i / 12, i / 4 % 3, i % 4] = i;
            }
            var iq = new[,] { { new ComplexSingle(1, 2), new ComplexSingle(3, -4) } };
            var points = new ICluster[,]
            {
                { new DynamicCluster(new[] { "x", "z" }, new object[] { 1.5, new ComplexDouble(0, 1) }), new DynamicCluster(new[] { "x", "z" }, new object[] { 2.5, new ComplexDouble(3, 0) }) },
            };
            var value = new DynamicCluster(new[] { "nan", "cube", "iq", "points", "count" }, new object[] { double.NaN, cube, iq, points, 7 });

            var data = ComDataHelpers.UnescapeForCom(value.EscapeForCom(type));

            Assert.Equal(type, data.Key);
            var result = (ICluster)data.Value;
            Assert.Equal(value.Names, result.Names);
            Assert.True(double.IsNaN((double)result[0]));
            var cubeBack = (double[,,])result[1];
            Assert.Equal(new[] { 2, 3, 4 }, Enumerable.Range(0, 3).Select(cubeBack.GetLength));
            Assert.Equal(cube.Cast<double>(), cubeBack.Cast<double>());
            Assert.Equal(iq.Cast<ComplexSingle>(), ((ComplexSingle[,])result[2]).Cast<ComplexSingle>());
            Assert.Equal(points.Cast<ICluster>(), ((ICluster[,])result[3]).Cast<ICluster>());
            Assert.Equal(7, result[4]);
        }

        // A struct array whose elements hold a field as a number in one and a complex matrix in another imports as an
        // array of one cluster type (the number becomes a one-element complex matrix); a field that is a number in one
        // and text in another can't be merged, and the importer reports that variable as not imported.
        [Fact]
        public void StructArrayElementsMergeIntoOneTypeOrFail()
        {
            var number = Cluster((PFTypes.Double, "v"));
            var c = new DynamicCluster(new[] { "v" }, new object[] { 2.0 });
            var matrix = new[,] { { new ComplexDouble(1, 1), new ComplexDouble(0, 2) } };
            var complexColumn = ((object[,])new DynamicCluster(new[] { "v" }, new object[] { matrix }).EscapeForCom(Cluster((PFTypes.ComplexDouble.MakeArray(2), "v"))))[0, 1];
            var textColumn = ((object[,])new DynamicCluster(new[] { "v" }, new object[] { "a" }).EscapeForCom(Cluster((PFTypes.String, "v"))))[0, 1];
            object StructArray(object secondColumn)
            {
                var comData = (object[,])new ICluster[,] { { c, c } }.EscapeForCom(number.MakeArray(2));
                ((object[,])comData[0, 1])[0, 1] = secondColumn;
                return comData;
            }

            var data = ComDataHelpers.UnescapeForCom(StructArray(complexColumn));

            Assert.Equal(Cluster((PFTypes.ComplexDouble.MakeArray(2), "v")).MakeArray(2), data.Key);
            var elements = (ICluster[,])data.Value;
            Assert.Equal(new[] { new ComplexDouble(2, 0) }, ((ComplexDouble[,])elements[0, 0][0]).Cast<ComplexDouble>());
            Assert.Equal(matrix.Cast<ComplexDouble>(), ((ComplexDouble[,])elements[0, 1][0]).Cast<ComplexDouble>());
            Assert.Throws<InvalidDataException>(() => ComDataHelpers.UnescapeForCom(StructArray(textColumn)));
        }

        // The exporter takes numbers, Booleans and text, and their arrays and clusters, but no array of text and no
        // extended-precision number.
        [Fact]
        public void ExporterRefusesTypesTheNumericProgramCannotHold()
        {
            var exporter = new MatlabExporter();
            Assert.True(exporter.CanExport(new DataElement(Cluster((PFTypes.Double.MakeArray(2), "a"), (PFTypes.String, "s")), "c", null)));
            Assert.False(exporter.CanExport(new DataElement(PFTypes.String.MakeArray(1), "s", null)));
            Assert.False(exporter.CanExport(new DataElement(Cluster((SolvaNia.Extended, "e")), "c", null)));
        }
    }
}
