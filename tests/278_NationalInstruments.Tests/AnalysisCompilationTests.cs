using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Analysis.SourceModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Xunit;
using DfirMethodCall = NationalInstruments.Dfir.MethodCall;
using DfirNode = NationalInstruments.Dfir.Node;
using DfirTerminal = NationalInstruments.Dfir.Terminal;
using Tunnel = NationalInstruments.Dfir.Tunnel;

namespace NationalInstruments.Analysis.Tests
{
    /// <summary>
    /// The analysis compilation of a small model: a VI holding the Quick Scale (scalar DBL) node is built to DFIR through
    /// 351's builder, which asks the node for its compilation node; semantic analysis checks the node's terminals and
    /// records its dependency on the function it names; decomposition replaces it by a call of that function.
    /// </summary>
    public class AnalysisCompilationTests
    {
        /// <summary>The application's feature set, which the program that loads the model hands in.</summary>
        [Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        private sealed class TestTarget : ISemanticAnalysisTargetInfo
        {
            public string TargetKind => "Test";
            public ValriTor GetDefaultNumericType(DfirTerminal terminal, ValriTor defaultType) => defaultType;
            public string ConvertToValidCompiledName(string name) => name;
            public IEnumerable<string> GetReservedPropertyNames() => Enumerable.Empty<string>();
            public Task TargetCheckNodeAsync(DfirNode targetDfirNode) => Task.CompletedTask;
            public bool IsRecursionSupported() => false;
            public CopyCompareResult CompareTypesForCopy(ValriTor sourceType, ValriTor destinationType) =>
                CompareDataTypes.CompareTypesForCopy(sourceType, destinationType);
            public bool SupportsErrorTerminalsOnPropertyNode => true;
            public bool SupportsDebugging => false;
            public int MaximumInferredFixedSizeArraySize => 64;
            public ITargetTypeSerializer TargetTypeSerializer => null;
        }

        /// <summary>The compile's resolver (the program sets one over the target's scope): it knows one function.</summary>
        private sealed class OneFunctionResolver : ICompileResolver
        {
            private readonly QualifiedName _name;
            private readonly EnvoyInfo _function;

            public OneFunctionResolver(QualifiedName name, EnvoyInfo function)
            {
                _name = name;
                _function = function;
            }

            public ITargetScopeService TargetScopeService => null;

            public Task<IEnumerable<EnvoyInfo>> ResolveDependencyAsync(QualifiedName dependencyName) =>
                Task.FromResult(dependencyName == _name ? new[] { _function } : Enumerable.Empty<EnvoyInfo>());

            public Task<EnvoyInfo> FindEnvoyInfoAsync(CompilableEnvoyName envoyName) => Task.FromResult(_function);

            public IEnumerable<CompilableEnvoyName> ResolveAbsoluteDependencyName(QualifiedName dependencyName) => new[] { _function.Name };

            public Task<IEnumerable<CompilableEnvoyName>> ResolveAbsoluteDependencyNameAsync(QualifiedName dependencyName) =>
                Task.FromResult(ResolveAbsoluteDependencyName(dependencyName));
        }

        private static ValriTor QuickScaleSignature()
        {
            var function = SolvaNia.Factory.DefineFunction("Scale by Max Abs 1D (Scalar DBL)");
            function.IsStatic = true;
            function.DefineParameter(SolvaNia.Double, "L0", NIParameterPassingRule.Required, NIParameterPassingRule.NotAllowed);
            function.DefineParameter(SolvaNia.Int32, "L1", NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed);
            function.DefineParameter(SolvaNia.Boolean, "T0", NIParameterPassingRule.Recommended, NIParameterPassingRule.NotAllowed);
            function.DefineParameter(SolvaNia.DoubleArray1D, "R0", NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Recommended);
            function.DefineParameter(SolvaNia.Double, "R1", NIParameterPassingRule.NotAllowed, NIParameterPassingRule.Recommended);
            return function.CreateType();
        }

        [Fact]
        public async Task AQuickScaleNodeCompilesToACallOfTheFunctionItNames()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(TestFeatureSet), typeof(VirtualInstrument), typeof(BlockDiagram), typeof(QuickScaleDBLNode)));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var scale = QuickScaleDBLNode.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(scale));
            var token = CompileCancellationToken.NonCancellableToken;

            // The builder asks the node for its compilation node, of the same overload group, with the node's terminals.
            var builder = new VIDfirBuilder(token,
                (_, dfirRoot) => dfirRoot.Name = new CompilableDefinitionName(new QualifiedName("Scale.gvi"), CompilableDefinitionName.NoComponent), null);
            builder.VisitVirtualInstrument(vi);
            var root = builder.GraphRoot;
            var node = root.BlockDiagram.Nodes.OfType<PluginNode>().Single();
            Assert.Equal("NI:Analysis:Signal Processing:Quick Scale", ((IOverloadGroup)node).OverloadGroup);
            Assert.Equal(new[] { "L0", "L1", "T0", "R0", "R1", "L4", "R4" }, node.Terminals.Select(t => t.Name));

            var calledName = new CompilableEnvoyName(scale.Target, "Analysis");
            var signature = QuickScaleSignature();
            root.AddResolver(new OneFunctionResolver(scale.Target, new EnvoyInfo(signature, calledName)));

            // Type propagation: the unwired signal (L0) is an error, an unwired recommended input (L1) is not.
            await ((PluginNode)node).DoTypePropagationAsync(node, null, token);
            Assert.Contains(node.GetTerminalByName("L0").GetDfirMessages(), m => m.Severity == MessageSeverity.Error);
            Assert.DoesNotContain(node.GetTerminalByName("L1").GetDfirMessages(), m => m.Severity == MessageSeverity.Error);
            Assert.Equal(SolvaNia.DoubleArray1D, node.GetTerminalByName("R0").DataType);
            // The compile records that it depends on the named function's signature.
            Assert.Equal(signature, root.Dependencies.OfType<SignatureDependency>().Single().Signature);

            // Once the signal is wired, the node decomposes into a call of the resolved function.
            var signal = Constant.Create(root.BlockDiagram, 1.5, SolvaNia.Double);
            WiringHelpers.WireTogether(signal.OutputTerminal, node.GetTerminalByName("L0"), SourceModelIdSource.TakeFromSink);
            await new CompoundDecomposition(DecomposeStrategy.AfterSemanticAnalysis,
                new PluginNodeDecompositionStep(OverloadedPluginNodesBehavior.Decompose, new TestTarget())).ExecuteAsync(root, token);

            Assert.DoesNotContain(node, root.BlockDiagram.GetAllNodes());
            var call = root.BlockDiagram.GetAllNodes().OfType<DfirMethodCall>().Single();
            Assert.Equal(calledName.AsCompilableDefinitionName, call.TargetName);
            // The call runs in a frame (synchronized at the node's boundaries), fed through its tunnel by the same wire.
            var tunnel = Assert.IsType<Tunnel>(call.InputTerminals.First().GetImmediateSourceTerminal().ParentNode);
            Assert.Same(signal, tunnel.InputTerminals.Single().GetImmediateSourceTerminal().ParentNode);
        }
    }
}
