using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Tests
{
    /// <summary>
    /// A multirate diagram with a downsample wired to an upsample, built to its DFIR by the multirate compiler's DFIR
    /// builder (the ports' data initialization needs WPF's weak event managers, which Mono lacks).
    /// </summary>
    public class MultirateDiagramDfirTests
    {
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        private static DspDiagramModel CreateDiagram()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(TestFeatureSet), typeof(DspDiagramModel), typeof(Downsample), typeof(Upsample),
                typeof(ManhattanWire), typeof(WireTerminal), typeof(WireJoint),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory") }));
            var project = new Project(host, null, null);
            ITargetScopeService target = null;
            project.TransactionManager.TransactTopLevel("New target", TransactionPurpose.User, () =>
                target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Target")));
            var diagram = DspDiagramModel.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, diagram);
            // The builder names the diagram's DFIR by the envoy that refers to its file (the program's file type, which
            // makes the diagram's own envoy, is the editor's and waits): here the target's.
            file.ReferencingEnvoy = target.Envoy;
            return diagram;
        }

        [Fact]
        public void AMultirateDiagramIsBuiltToItsDfir()
        {
            var diagram = CreateDiagram();
            var input = Downsample.Create(ElementCreateInfo.ForNew);
            var output = Upsample.Create(ElementCreateInfo.ForNew);
            diagram.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                diagram.RootDiagram.AddNode(input);
                diagram.RootDiagram.AddNode(output);
                diagram.RootDiagram.WireBetween((WireableTerminal)input.OutputTerminals.First(), (WireableTerminal)output.InputTerminals.First());
            });

            var builder = new DspDiagramDfirBuilder(CompileCancellationToken.NonCancellableToken);
            builder.VisitDspDiagramModel(diagram);

            var root = builder.GraphRoot;
            Assert.Same(root.BlockDiagram, builder.Map.GetDfirNode(input).ParentDiagram);
            Assert.Same(root.BlockDiagram, builder.Map.GetDfirNode(output).ParentDiagram);
            var dfirOutput = builder.Map.GetDfirTerminal(input.OutputTerminals.First());
            Assert.Same(dfirOutput, NationalInstruments.Dfir.WiringHelpers.GetImmediateSourceTerminal(builder.Map.GetDfirTerminal(output.InputTerminals.First())));
            Assert.Equal(diagram.DesignClockFrequencyHertz, NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations.DspDiagramDfirUtilities.GetDiagramAttributes(root).DesignClockFrequencyHertz);
        }

        // A phase entered at or above the sampling factor (2 by default) reaches the DFIR clamped to the last valid phase.
        [Fact]
        public void ADownsamplePhaseAboveTheFactorIsClampedInItsDfir()
        {
            var diagram = CreateDiagram();
            var downsample = Downsample.Create(ElementCreateInfo.ForNew);
            diagram.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                diagram.RootDiagram.AddNode(downsample);
                downsample.Phase = 5;
            });

            var builder = new DspDiagramDfirBuilder(CompileCancellationToken.NonCancellableToken);
            builder.VisitDspDiagramModel(diagram);

            Assert.Equal(1u, ((NationalInstruments.Restricted.MultirateDiagram.Dfir.Core.DownsampleNode)builder.Map.GetDfirNode(downsample)).Phase);
        }

        // A longer delay pads its initial tokens with the default value, in the list form the token parser reads back.
        [Fact]
        public void ALongerDelayPadsItsInitialTokens()
        {
            var diagram = CreateDiagram();
            var delay = Delay.Create(ElementCreateInfo.ForNew);
            diagram.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                diagram.RootDiagram.AddNode(delay);
                delay.DelayCount = 3;
            });

            Assert.Equal(new[] { "0", "0", "0" }, NationalInstruments.Restricted.MultirateDiagram.Base.Core.ListOfStringOperations.ParseListOfStrings(delay.InitialTokenValues));
        }

        // An array to stream takes one array a firing and gives each of its elements as a token.
        [Fact]
        public void AnArrayToStreamGivesATokenForEachElementOfItsArray()
        {
            var node = ArrayToStream.CreateArrayToStream(ElementCreateInfo.ForNew);
            var terminals = node.Components.OfType<NodeTerminal>().ToList();
            terminals[0].DataType = PFTypes.Double.MakeFixedSizeArray(8);

            Assert.Equal(new uint[] { 1, 8 }, terminals.Select(node.TokenCountForTerminal));
        }
    }
}
