using System;
using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using System.IO;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.DfirBuilder;
using NationalInstruments.VI.SourceModel;
using Xunit;
using DfirWhileLoop = NationalInstruments.Dfir.WhileLoop;

namespace NationalInstruments.NativeTarget.Compiler.Tests
{
    /// <summary>
    /// The native target's compile of a VI made through 351's model (tests/351's way): built to DFIR, then handed to the native
    /// compiler library. The native engine is absent here, so the compile stops where the library is loaded, with the loader's error.
    /// </summary>
    public class NativeCompileTests
    {
        /// <summary>The application's feature set, which the program that loads the model hands in.</summary>
        [Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        [Fact]
        public void AVIBuiltToDfirStopsAtTheMissingNativeCompilerWithTheLoadersError()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(
                typeof(CompositionHost), typeof(TestFeatureSet), typeof(VirtualInstrument), typeof(BlockDiagram), typeof(WhileLoop), typeof(LoopDiagram),
                typeof(LoopIteration), typeof(LoopCondition), typeof(Increment), typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint)));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            var loop = WhileLoop.Create(ElementCreateInfo.ForNew);
            var first = Increment.Create(ElementCreateInfo.ForNew);
            var second = Increment.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                vi.BlockDiagram.AddNode(loop);
                loop.NestedDiagram.AddNode(first);
                loop.NestedDiagram.AddNode(second);
                loop.NestedDiagram.WireBetween(first.OutputTerminal, second.InputTerminal);
            });
            var builder = new VIDfirBuilder(CompileCancellationToken.NonCancellableToken,
                (_, root) => root.Name = new CompilableDefinitionName(new QualifiedName("Loop.gvi"), CompilableDefinitionName.NoComponent), null);
            builder.VisitVirtualInstrument(vi);
            var dfirRoot = builder.GraphRoot;
            Assert.Single(dfirRoot.BlockDiagram.Nodes.OfType<DfirWhileLoop>());

            // 313's DFIR serializer (JsonSerializer) waits (left out), so the compile gets an empty serialized graph; the call stops
            // before reading it: the compiler library's first use loads the native compiler, which is not here.
            var error = Assert.Throws<TypeInitializationException>(() => NativeCompilerLibrary.Instance.Compile(
                new Utf8StringBuilder(), (id, buffer, tdr) => { }, dfirRoot.Reentrancy, null,
                out _, out _, out _, out _, out _));
            var missing = Assert.IsType<FileNotFoundException>(error.InnerException);
            Assert.StartsWith("Missing NCG dependencies", missing.Message);
        }
    }
}
