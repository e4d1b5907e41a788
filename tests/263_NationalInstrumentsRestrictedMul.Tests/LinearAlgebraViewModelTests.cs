using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Fpga.CommonModel;
using NationalInstruments.LabVIEW.DspDiagram.DocumentModel.Core;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.DocumentModel;
using NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Editor.ViewModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.MultirateDiagram.Nodes.LinearAlgebra.Tests
{
    /// <summary>
    /// A matrix multiply's view model on a multirate diagram, made by the part's view model provider: a size typed into its configuration box is set on the node, and the
    /// initiation interval and output pattern it shows are moved to the first the new size allows.
    /// </summary>
    public class LinearAlgebraViewModelTests
    {
        [Fact]
        public void AMatrixMultiplysViewModelSetsASizeAndKeepsItsIntervalAndOutputPatternValid()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(DspDiagramModel), typeof(MatrixMultiply)));
            var diagram = DspDiagramModel.Create(new ElementCreateInfo(host));
            SourceFile.Create(host, diagram);
            var node = (MatrixMultiply)MatrixMultiply.Create(ElementCreateInfo.ForNew);
            diagram.TransactionManager.TransactTopLevel("Build", TransactionPurpose.User, () => diagram.RootDiagram.AddNode(node));
            // The view model the part's provider makes for the node, as the multirate diagram's control asks it.
            var viewModel = Assert.IsType<MatrixMultiplyViewModel>(new LinearAlgebraViewModelProvider().CreateViewModel(node));
            viewModel.OutputPatternC = (uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorRowWise;
            Assert.Equal(4u, node.InitiationInterval);
            Assert.Equal((uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.VectorRowWise, node.OutputPatternC);

            // A 3-by-2 A arriving an element a token takes 6 cycles: 6 is the only interval left, and its output patterns are
            // the whole matrix and the column-wise vector, so the row-wise vector gives way to the first.
            viewModel.M = 3;

            Assert.Equal(3u, node.M);
            Assert.Equal(6u, node.InitiationInterval);
            Assert.Equal(node.InitiationIntervalString, viewModel.InitiationIntervalString);
            Assert.Equal(new[] { node.InitiationIntervalString }, viewModel.InitiationIntervalList);
            Assert.Equal((uint)LinearAlgebraMatrixMultiplyConstants.OutputPattern.Matrix, viewModel.OutputPatternC);
        }
    }
}
