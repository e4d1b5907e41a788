using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using Xunit;

namespace NationalInstruments.Compiler.Tests
{
    /// <summary>
    /// Rules of the semantic analysis that a slip broke: a positional format modifier of zero, the pre-converter of a
    /// recursive type conversion, and the element differences a type distance adds up over a cluster's fields.
    /// </summary>
    public class SemanticAnalysisTests
    {
        [Fact]
        public void APositionalModifierOfZeroIsAnInvalidSpecifierNotACrash()
        {
            var root = DfirRoot.Create();
            var node = Constant.Create(root.BlockDiagram, "%0$d", SolvaNia.String);

            var types = FormatStrings.VerifyFormatStringAndReturnTypes("%0$d %s", StringNodeMode.FormatIntoString, node);

            Assert.Equal(new[] { SolvaNia.String }, types);
            Assert.Contains(node.GetDfirMessages(), message => message.Descriptor == StringNodesUserMessages.CreateInvalidFormatSpecifier("%0$d").Descriptor);
        }

        [Fact]
        public void TheScalarConverterAndTheArrayShapeFollowThePreConvertedType()
        {
            // An error wired to a boolean input is compared as a boolean.
            Assert.Equal(SolvaNia.Boolean, TypeConversion.RecursiveConvert(SolvaNia.Error, type => type, TypeConversion.ErrorsToBoolean));

            // A 2D fixed-size array demoted to 1D stays 1D when its element type changes too.
            var converted = TypeConversion.RecursiveConvert(SolvaNia.Int8.MakeFixedSizeArray(2, 3), TypeConversion.FloatPromoter, TypeConversion.ArrayDemoterTo1D);
            Assert.Equal(1, converted.GetRank());
            Assert.True(converted.GetElementType().IsFloatingPoint());
        }

        [Fact]
        public void EveryDifferingClusterFieldAddsToTheElementDifference()
        {
            var target = Cluster(SolvaNia.Int32, SolvaNia.Int32);
            var oneFieldOff = new TypeDistance(new DfirGraphCompileTests.TestTarget(), Cluster(SolvaNia.String, SolvaNia.Int32), target);
            var twoFieldsOff = new TypeDistance(new DfirGraphCompileTests.TestTarget(), Cluster(SolvaNia.String, SolvaNia.String), target);

            Assert.True(oneFieldOff.ElementalTypeDifference < twoFieldsOff.ElementalTypeDifference);
        }

        private static ValriTor Cluster(ValriTor first, ValriTor second)
        {
            var cluster = SolvaNia.Factory.DefineCluster();
            cluster.DefineField(first, "first");
            cluster.DefineField(second, "second");
            return cluster.CreateType();
        }
    }
}
