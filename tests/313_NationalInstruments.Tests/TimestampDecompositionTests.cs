using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native compile's decomposition of To Time Stamp on a fixed-point value: two conversions (whole seconds,
    /// saturating and truncating; fractional seconds, wrapping and rounding half up) built into a cluster that a type
    /// cast turns into the time stamp.
    /// </summary>
    public class TimestampDecompositionTests
    {
        [Fact]
        public void AFixedPointToTimestampBecomesTwoConversionsCastIntoATimestamp()
        {
            var root = DfirRoot.Create();
            var diagram = root.BlockDiagram;
            var toTimestamp = ToTimestampPrimitive.Create(diagram);
            toTimestamp.InputTerminal.DataType = SolvaNia.Factory.MakeFixedPointSpecifyWordLength(true, 32, 16);

            new TimestampDecomposition(null, null).ExecuteAsync(root, CompileCancellationToken.NonCancellableToken).Wait();

            Assert.DoesNotContain(toTimestamp, diagram.Nodes);
            var conversions = diagram.Nodes.OfType<ToFixedPointPrimitive>().ToList();
            Assert.Equal(2, conversions.Count);
            var whole = conversions.Single(c => c.ValueOutTerminal.GetOverflowMode() == OverflowMode.Saturate);
            var fraction = conversions.Single(c => c.ValueOutTerminal.GetOverflowMode() == OverflowMode.Wrap);
            Assert.Equal(QuantizationMode.Truncate, whole.ValueOutTerminal.GetQuantizationMode());
            Assert.Equal(QuantizationMode.RoundToPlusInfinity, fraction.ValueOutTerminal.GetQuantizationMode());
            var cast = diagram.Nodes.OfType<TypeCastPrimitive>().Single();
            var cluster = diagram.Nodes.OfType<BuildClusterNode>().Single();
            Assert.Same(cluster.ClusterOutTerminal, cast.ValueInTerminal.GetImmediateSourceTerminal());
            Assert.Same(whole.ValueOutTerminal, cluster.InputTerminals[0].GetImmediateSourceTerminal());
            Assert.Same(fraction.ValueOutTerminal, cluster.InputTerminals[1].GetImmediateSourceTerminal());
        }
    }
}
