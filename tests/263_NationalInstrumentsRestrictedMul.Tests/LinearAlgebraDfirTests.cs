/*
 * Builds small multirate diagrams and runs the multirate DFIR builder over them, then checks the
 * DFIR nodes it produces. Each diagram's source file is referenced by the envoy of a target scope
 * added to a new project, and nodes are added and configured inside one top-level transaction. The
 * builder's map then leads from each source node and terminal to its DFIR counterpart. The dot
 * product test sets up inline what the Build helper does for the other two tests: a type error on
 * a wired input, and a matrix multiply that keeps its stage counts when copied.
 */
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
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
        /// <summary>
        /// Goes into each composition catalog below and supplies only the application name
        /// identifier "Test".
        /// </summary>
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
            // The target scope is added in its own top-level transaction; the diagram's source
            // file is then attached to the scope's envoy.
            project.TransactionManager.TransactTopLevel("New target", TransactionPurpose.User, () =>
                target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Target")));
            var diagram = DspDiagramModel.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, diagram).ReferencingEnvoy = target.Envoy;
            var dotProduct = (DotProduct)DotProduct.Create(ElementCreateInfo.ForNew);
            // Vector size 4 and conjugation of Y are set in the same transaction that adds the
            // node, and the assertions below read both back from the DFIR node.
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
            // The map gives the DFIR terminal for each source terminal: input X maps to the node's
            // X terminal and the output maps to its dot product terminal.
            Assert.Same(dfirNode.XTerminal, builder.Map.GetDfirTerminal(dotProduct.InputXTerminal));
            Assert.Same(dfirNode.DotProductTerminal, builder.Map.GetDfirTerminal(dotProduct.OutputDotProductTerminal));
        }

        /// <summary>
        /// Catalogs the given node's own type; configure runs inside the same transaction, after
        /// the node is on the diagram, so it can set terminal types there.
        /// </summary>
        private static DspDiagramDfirBuilder Build(NationalInstruments.SourceModel.Node node, System.Action configure = null)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(new[] {
                typeof(CompositionHost), typeof(TestFeatureSet), typeof(DspDiagramModel), node.GetType(),
                typeof(Project).Assembly.GetType("NationalInstruments.SourceModel.TargetScopeServiceFactory") }));
            var project = new Project(host, null, null);
            ITargetScopeService target = null;
            project.TransactionManager.TransactTopLevel("New target", TransactionPurpose.User, () =>
                target = project.AddNewScope((BindingKeyword)"ScopingEnvoy", new QualifiedName("Target")));
            var diagram = DspDiagramModel.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, diagram).ReferencingEnvoy = target.Envoy;
            diagram.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () =>
            {
                diagram.RootDiagram.AddNode(node);
                configure?.Invoke();
            });
            var builder = new DspDiagramDfirBuilder(CompileCancellationToken.NonCancellableToken);
            builder.VisitDspDiagramModel(diagram);
            return builder;
        }

        // A Boolean wired to a dot product is the user's type mistake: the wire breaks with an ordinary error.
        [Fact]
        public void ABooleanWiredToADotProductBreaksTheWireWithAnError()
        {
            var dotProduct = (DotProduct)DotProduct.Create(ElementCreateInfo.ForNew);
            var dfirNode = (DotProductNode)Build(dotProduct).Map.GetDfirNode(dotProduct);
            // The Boolean constant is created on the DFIR node's own diagram, so the wire is made
            // after the build and never passes through the builder.
            NationalInstruments.Dfir.Constant.Create(dfirNode.ParentDiagram, true, PFTypes.Boolean).OutputTerminal.WireTogether(dfirNode.XTerminal);
            // The wire carries its source's type, as the wire's own type propagation leaves it.
            dfirNode.XTerminal.ConnectedTerminal.DataType = PFTypes.Boolean;

            // With a Boolean on X the pull returns false and leaves exactly one message on the
            // terminal, with error severity; null is passed as its only argument.
            Assert.False(dfirNode.XTerminal.PullRequiredFixedOrFloatingPointInputType(null));
            Assert.Equal(MessageSeverity.Error, Assert.Single(dfirNode.XTerminal.GetDfirMessages()).Severity);
        }

        // The diagram is copied as a compile goes; the copy keeps the stage counts the node worked out from its pipeline stages.
        [Fact]
        public void AMatrixMultiplysCopyKeepsItsPipelineStageCounts()
        {
            var matrixMultiply = (MatrixMultiply)MatrixMultiply.Create(ElementCreateInfo.ForNew);
            // Arrays wired to A and B.
            var builder = Build(matrixMultiply, () =>
            {
                // Both inputs get the default input type made into a fixed-size array of 2, set
                // before the builder runs.
                matrixMultiply.InputATerminal.DataType = MatrixMultiplyNode.DefaultInputType.MakeFixedSizeArray(2);
                matrixMultiply.InputBTerminal.DataType = MatrixMultiplyNode.DefaultInputType.MakeFixedSizeArray(2);
            });
            var dfirNode = (MatrixMultiplyNode)builder.Map.GetDfirNode(matrixMultiply);

            // The copy info maps each original node to its copy.
            builder.GraphRoot.Copy(out var copyInfo);
            var copy = (MatrixMultiplyNode)copyInfo.GetMappingFor(dfirNode);

            // Nonzero input stages keep the equality below from passing on three default zeros.
            Assert.NotEqual(0u, dfirNode.InputStages);
            Assert.Equal(new[] { dfirNode.InputStages, dfirNode.MultiplyStages, dfirNode.AddSubStages },
                new[] { copy.InputStages, copy.MultiplyStages, copy.AddSubStages });
        }
    }
}
