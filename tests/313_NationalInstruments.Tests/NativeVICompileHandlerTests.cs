/*
 * Builds a one-increment DFIR root and asks the native VI compile handler to predict its
 * signature. Each prediction is compared with a hand-built earlier signature that carries settings
 * 7 and checksum 42. Those values are kept for the same root and are replaced by fresh ones once
 * the input type changes. A separate test sets a fixed-point divide's overflow and quantization
 * modes and asks the divide decomposition whether it accepts each pair.
 */
using System.Linq;
using System.Runtime.InteropServices;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.NativeTarget.Compiler.Transforms;
using Xunit;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native VI compile handler's output for a small VI before the native compiler runs (the engine is absent, see
    /// NativeCompileTests): the compile signature it predicts from the VI's connector pane, and whether an earlier
    /// signature's connector pane settings are kept; and the divide decomposition's supported rounding and overflow.
    /// </summary>
    public class NativeVICompileHandlerTests
    {
        /// <summary>
        /// Both data items take inputType, so calls with Double and with Int32 give roots that
        /// differ only in their parameter types, which the retyped check relies on.
        /// </summary>
        private static DfirRoot IncrementVI(ValriTor inputType)
        {
            var root = DfirRoot.Create(new CompilableDefinitionName(new QualifiedName("Increment.gvi"), CompilableDefinitionName.NoComponent));
            var x = root.CreateDataItem("x", inputType, null, NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed, 0);
            var result = root.CreateDataItem("x + 1", inputType, null, NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Required, 1);
            var increment = IncrementPrimitive.Create(root.BlockDiagram);
            Wire.Create(root.BlockDiagram, DataAccessor.Create(root.BlockDiagram, x, Direction.Output).Terminal, increment.XTerminal);
            Wire.Create(root.BlockDiagram, increment.XPlus1Terminal, DataAccessor.Create(root.BlockDiagram, result, Direction.Input).Terminal);
            return root;
        }

        /// <summary>
        /// The handler gets null for all six constructor arguments; these tests call only
        /// PredictCompileSignatureCore, and the cast expects a NativeCompileSignature back.
        /// </summary>
        private static NativeCompileSignature Predict(DfirRoot root, CompileSignature previous) =>
            (NativeCompileSignature)new NativeVICompileHandler(null, null, null, null, null, null).PredictCompileSignatureCore(root, previous);

        [Fact]
        public void ASmallVIsPredictedSignatureHasItsConnectorPaneAndFreshSettings()
        {
            var signature = Predict(IncrementVI(SolvaNia.Double), null);

            Assert.Equal(2, signature.Parameters.Count());
            Assert.Equal(new[] { "x", "x + 1" }, signature.GetNativeParameterNames());
            // 512 and checksum 0 are what a prediction with no earlier signature yields; the
            // second test checks for these same values to detect a reset.
            Assert.Equal(new ConnectorPaneSettings(512u), signature.ConnectorPaneSettings);
            Assert.Equal(0, signature.ConnectorPaneChecksum);
        }

        [Fact]
        public void AnEarlierSignaturesSettingsAreKeptOnlyWhileTheParametersMatch()
        {
            var root = IncrementVI(SolvaNia.Double);
            var first = Predict(root, null);
            // Copies the first prediction's name, parameters, declaring type, reentrancy and
            // parameter names, so only settings 7, the uint array and checksum 42 set it apart
            // from a fresh prediction.
            var built = new NativeCompileSignature(root.Name, first.Parameters, first.DeclaringType, first.Reentrancy, false, false,
                ThreadAffinity.Either, false, false, ExecutionPriority.Normal, CallingConvention.StdCall, new ConnectorPaneSettings(7u),
                new uint[] { 1u, 2u }, first.GetNativeParameterNames(), 42, ClassRuntimeNameMapping.Empty);

            var same = Predict(root, built);
            Assert.Equal(new ConnectorPaneSettings(7u), same.ConnectorPaneSettings);
            Assert.Equal(42, same.ConnectorPaneChecksum);

            // Int32 in place of Double changes the parameters, so the earlier settings no longer
            // apply and the fresh 512 and 0 come back.
            var retyped = Predict(IncrementVI(SolvaNia.Int32), built);
            Assert.Equal(new ConnectorPaneSettings(512u), retyped.ConnectorPaneSettings);
            Assert.Equal(0, retyped.ConnectorPaneChecksum);
        }

        private sealed class NoTemplates : ICompilerSupportForVITemplate
        {
            public System.Threading.Tasks.Task<DfirRoot> GetImplementationAsync(QualifiedName templateVIName, Diagram diagram) => null;
            public void CancelCompilation() { }
        }

        [Fact]
        public void TheDivideTemplateTakesOnlyItsSupportedRoundingWithSaturation()
        {
            var fxp = SolvaNia.Factory.MakeFixedPoint(true, 8, 8);
            var root = DfirRoot.Create();
            var divide = DividePrimitive.Create(root.BlockDiagram);
            Wire.Create(root.BlockDiagram, Constant.Create(root.BlockDiagram, DataServices.ConvertData(3, fxp), fxp).OutputTerminal, divide.XTerminal);
            Wire.Create(root.BlockDiagram, Constant.Create(root.BlockDiagram, DataServices.ConvertData(2, fxp), fxp).OutputTerminal, divide.YTerminal);
            // The types semantic analysis gives the terminals.
            divide.XTerminal.DataType = divide.YTerminal.DataType = divide.OutputTerminal.DataType = fxp;
            var decomposition = new DivideDecomposition();
            // Only the output terminal's two modes change before each query, so the five checks
            // below reuse one node and differ in those settings alone.
            bool Takes(OverflowMode overflow, QuantizationMode quantization)
            {
                divide.OutputTerminal.SetOverflowMode(overflow);
                divide.OutputTerminal.SetQuantizationMode(quantization);
                return decomposition.IsValidState(divide, new NoTemplates());
            }

            // With saturation, truncate, round-half-even and floor are accepted and
            // round-to-plus-infinity is not; wrapping is refused even with truncation.
            Assert.True(Takes(OverflowMode.Saturate, QuantizationMode.Truncate));
            Assert.True(Takes(OverflowMode.Saturate, QuantizationMode.RoundHalfEven));
            Assert.True(Takes(OverflowMode.Saturate, QuantizationMode.Floor));
            Assert.False(Takes(OverflowMode.Saturate, QuantizationMode.RoundToPlusInfinity));
            Assert.False(Takes(OverflowMode.Wrap, QuantizationMode.Truncate));
        }
    }
}
