using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Compiler.Core;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Tests
{
    /// <summary>
    /// A dot product on a multirate diagram, built to its DFIR by the multirate compiler's DFIR builder, which asks the node
    /// for its DFIR node (the node's own DFIR generator).
    /// </summary>
    public class LinearAlgebraDfirTests
    {
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        [Fact]
        public void ADotProductOnAMultirateDiagramIsBuiltToItsDfirNode()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(TestFeatureSet), typeof(DspDiagramModel), typeof(DotProduct),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory") }));
            var project = new Project(host, null, null);
            ITargetScopeService target = null;
            project.TransactionManager.TransactTopLevel("New target", TransactionPurpose.User, () =>
                target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Target")));
            var diagram = DspDiagramModel.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, diagram).ReferencingEnvoy = target.Envoy;
            var dotProduct = (DotProduct)DotProduct.Create(ElementCreateInfo.ForNew);
            diagram.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                diagram.RootDiagram.AddNode(dotProduct);
                dotProduct.VectorSize = 4;
                dotProduct.ConjugateY = true;
            });

            var builder = new DspDiagramDfirBuilder(CompileCancellationToken.NonCancellableToken);
            builder.VisitDspDiagramModel(diagram);

            var dfirNode = Assert.IsType<DotProductNode>(builder.Map.GetDfirNode(dotProduct));
            Assert.Same(builder.GraphRoot.BlockDiagram, dfirNode.ParentDiagram);
            Assert.Equal(4u, dfirNode.VectorSize);
            Assert.True(dfirNode.ConjugateY);
            Assert.Same(dfirNode.XTerminal, builder.Map.GetDfirTerminal(dotProduct.InputXTerminal));
            Assert.Same(dfirNode.DotProductTerminal, builder.Map.GetDfirTerminal(dotProduct.OutputDotProductTerminal));
        }
    }
}
