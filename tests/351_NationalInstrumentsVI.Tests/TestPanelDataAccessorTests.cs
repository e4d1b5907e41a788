/*
 * Adds a data accessor to a VI's block diagram, wraps it in the test panel diagram's view model,
 * and reads that view model's display properties.
 */
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design.TestPanel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.VI.Tests
{
    public class TestPanelDataAccessorTests
    {
        [Fact]
        public void ATestPanelAccessorShowsOnlyItsText_AReadOneSizedToItAndAWriteOneAlsoToItsWidth()
        {
            var host = VirtualInstrumentPersistenceTests.CreateHost(typeof(DataAccessor));
            var vi = VirtualInstrument.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, vi);
            DataAccessor accessor = null;
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => vi.BlockDiagram.AddNode(accessor = DataAccessor.Create(ElementCreateInfo.ForNew)));

            var viewModel = new TestPanelDiagramDataAccessorViewModel(accessor);
            // The view model shows no label, icon, render data or background image, so only its
            // text is drawn.
            Assert.False(viewModel.CanShowLabel);
            Assert.Empty(viewModel.IconData);
            Assert.Empty(viewModel.RenderData);
            Assert.Null(viewModel.BackgroundImageData);
            // A new accessor reads, and a reading accessor's view is sized to its text alone.
            Assert.True(viewModel.IsRead);
            Assert.Equal(ViewSizeMode.FixedToText, viewModel.ViewSizeMode);

            // Setting the accessor's direction to output turns it into a write, and this changes
            // the same view model's size mode without a new view model being made.
            file.TransactionManager.TransactTopLevel("Write", TransactionPurpose.User, () => accessor.Direction = Direction.Output);
            Assert.Equal(ViewSizeMode.FixedToWidthAndText, viewModel.ViewSizeMode);
        }
    }
}
