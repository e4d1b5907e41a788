/*
 * Pins the comparison rules of FunctionExport and its Parameter values. Export adds parameters in
 * the order given, so a parameter's position in the list is its index, and In makes input
 * parameters. The tests go from full equivalence, which needs the name, signature, label and file,
 * through IsSignatureIdenticalTo, which needs the return type and each parameter but not the name.
 * They then cover IsSignatureDerivedFrom, whose out mapping pairs this export's parameter indexes
 * with the other's. They end with value equality of Parameter and PreprocessorRegion.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using Xunit;

namespace NationalInstruments.TextCode.CLanguageParsing.Tests
{
    /// <summary>
    /// How C function exports compare: the same function, the same signature, or a signature derived
    /// from another one, with the mapping of parameters between the two.
    /// </summary>
    public class FunctionExportTests
    {
        private static Parameter In(string name, ValriTor type) => new Parameter(name, type, ParameterDirections.Input);

        private static FunctionExport Export(string name, ValriTor returnType, params Parameter[] parameters)
        {
            // Every export built here shares lib.h, the range 0 to 10 and the last argument 1, so
            // each comparison differs only in what the test changes.
            var export = new FunctionExport(name, returnType, "lib.h", new TextOffsetRange(0, 10), 1);
            foreach (var parameter in parameters)
            {
                export.AddParameter(parameter);
            }
            return export;
        }

        [Fact]
        public void IsEquivalent_NeedsNameSignatureLabelAndFile()
        {
            var export = Export("scale", SolvaNia.Double, In("x", SolvaNia.Double), In("n", SolvaNia.Int32));
            Assert.True(export.IsEquivalent(Export("scale", SolvaNia.Double, In("x", SolvaNia.Double), In("n", SolvaNia.Int32))));
            // The signature string lists each parameter as direction/type, separated by commas,
            // then a colon and the return type.
            Assert.Equal("scale(Input/" + SolvaNia.Double + ",Input/" + SolvaNia.Int32 + "):" + SolvaNia.Double, export.SignatureString);

            var otherFile = Export("scale", SolvaNia.Double, In("x", SolvaNia.Double), In("n", SolvaNia.Int32));
            // Only the file name differs, and that is enough to break equivalence.
            otherFile.FileName = "other.h";
            Assert.False(export.IsEquivalent(otherFile));
            // The extra trailing "result" is the only difference from export.
            var labelled = new FunctionExport("scale", SolvaNia.Double, "lib.h", new TextOffsetRange(0, 10), 1, "result");
            labelled.AddParameter(In("x", SolvaNia.Double));
            labelled.AddParameter(In("n", SolvaNia.Int32));
            Assert.False(export.IsEquivalent(labelled));
        }

        [Fact]
        public void IsSignatureIdenticalTo_ComparesReturnTypeAndEachParameter()
        {
            var export = Export("f", SolvaNia.Int32, In("a", SolvaNia.Int32));
            // The function name is ignored here, so g matches f.
            Assert.True(export.IsSignatureIdenticalTo(Export("g", SolvaNia.Int32, In("a", SolvaNia.Int32))));
            Assert.False(export.IsSignatureIdenticalTo(Export("f", SolvaNia.Double, In("a", SolvaNia.Int32))));
            Assert.False(export.IsSignatureIdenticalTo(Export("f", SolvaNia.Int32)));
            // Identity also fails on a missing parameter or on InputOutput in place of Input.
            Assert.False(export.IsSignatureIdenticalTo(Export("f", SolvaNia.Int32, new Parameter("a", SolvaNia.Int32, ParameterDirections.InputOutput))));

            // A new but equal instance removes the parameter, so removal goes by value equality.
            export.RemoveParameter(In("a", SolvaNia.Int32));
            Assert.True(export.IsSignatureIdenticalTo(Export("f", SolvaNia.Int32)));
        }

        [Fact]
        public void IsSignatureDerivedFrom_SameCountMapsByPositionOrByLookup()
        {
            Dictionary<int, int> mapping;

            // Same names, other types: related, mapped by position.
            var export = Export("f", SolvaNia.Int32, In("a", SolvaNia.Int32), In("b", SolvaNia.Int32));
            // With equal counts and matching names, parameters map by position even when every
            // type differs, the return type included.
            Assert.True(export.IsSignatureDerivedFrom(Export("f", SolvaNia.Double, In("a", SolvaNia.Double), In("b", SolvaNia.Double)), out mapping));
            Assert.Equal(new Dictionary<int, int> { { 0, 0 }, { 1, 1 } }, mapping);

            // One parameter changed: still related by position.
            Assert.True(export.IsSignatureDerivedFrom(Export("f", SolvaNia.Int32, In("a", SolvaNia.Int32), In("c", SolvaNia.Double)), out mapping));
            Assert.Equal(new Dictionary<int, int> { { 0, 0 }, { 1, 1 } }, mapping);

            // The same parameters reordered: mapped to where each one went.
            var mixed = Export("f", SolvaNia.Int32, In("a", SolvaNia.Int32), In("b", SolvaNia.Double));
            // Names and types match but are swapped, so each parameter maps to its new index: a
            // goes from 0 to 1 and b from 1 to 0.
            Assert.True(mixed.IsSignatureDerivedFrom(Export("f", SolvaNia.Int32, In("b", SolvaNia.Double), In("a", SolvaNia.Int32)), out mapping));
            Assert.Equal(new Dictionary<int, int> { { 0, 1 }, { 1, 0 } }, mapping);

            // Two parameters changed: unrelated.
            Assert.False(export.IsSignatureDerivedFrom(Export("f", SolvaNia.Int32, In("c", SolvaNia.Double), In("d", SolvaNia.Double)), out mapping));
            // A failed match leaves the out mapping null.
            Assert.Null(mapping);
        }

        [Fact]
        public void IsSignatureDerivedFrom_OtherCountNeedsAnOrderedSubset()
        {
            Dictionary<int, int> mapping;
            var a = In("a", SolvaNia.Int32);
            var b = In("b", SolvaNia.Double);
            var c = In("c", SolvaNia.Int32);
            var longer = Export("f", SolvaNia.Int32, a, b, c);

            Assert.True(Export("f", SolvaNia.Int32, a, c).IsSignatureDerivedFrom(longer, out mapping));
            // The shorter list must appear in the longer one in the same order. a and c sit at 0
            // and 2 in longer, which gives 0 to 0 and 1 to 2.
            Assert.Equal(new Dictionary<int, int> { { 0, 0 }, { 1, 2 } }, mapping);
            Assert.True(longer.IsSignatureDerivedFrom(Export("f", SolvaNia.Int32, b), out mapping));
            // This also works from the longer side: only b, index 1 in longer, maps to index 0.
            Assert.Equal(new Dictionary<int, int> { { 1, 0 } }, mapping);

            Assert.False(Export("f", SolvaNia.Int32, c, a).IsSignatureDerivedFrom(longer, out mapping));
            // With different counts a different return type fails, unlike the equal-count case
            // above.
            Assert.False(Export("f", SolvaNia.Double, a, c).IsSignatureDerivedFrom(longer, out mapping));
            Assert.Null(mapping);
        }

        /// <summary>
        /// A subclass with the same fields, used to show that equality also needs the same runtime
        /// class.
        /// </summary>
        private sealed class NamedParameter : Parameter
        {
            public NamedParameter(string name, ValriTor type, ParameterDirections direction) : base(name, type, direction)
            {
            }
        }

        [Fact]
        public void Parameter_EqualByNameTypeAndDirectionInTheSameClass()
        {
            var parameter = In("a", SolvaNia.Int32);
            Assert.Equal(parameter, In("a", SolvaNia.Int32));
            // Equal parameters hash alike, so they behave as set and dictionary keys.
            Assert.Equal(parameter.GetHashCode(), In("a", SolvaNia.Int32).GetHashCode());
            Assert.NotEqual(parameter, new Parameter("a", SolvaNia.Int32, ParameterDirections.Output));
            Assert.False(parameter.Equals((object)new NamedParameter("a", SolvaNia.Int32, ParameterDirections.Input)));
            Assert.True(parameter.IsInput && !parameter.IsOutput);
        }

        [Fact]
        public void PreprocessorRegion_IncompleteRegionsDifferFromClosedOnes()
        {
            var closed = new PreprocessorRegion(1, 10, 20);
            // Leaving out the last argument compares equal to passing false.
            Assert.Equal(closed, new PreprocessorRegion(1, 10, 20, false));
            Assert.NotEqual(closed, new PreprocessorRegion(1, 10, 20, true));
            Assert.NotEqual(closed, new PreprocessorRegion(0, 10, 20));
            // Equal regions also hash alike, so the set keeps a single entry.
            Assert.Single(new HashSet<PreprocessorRegion> { closed, new PreprocessorRegion(1, 10, 20) });
        }
    }
}
