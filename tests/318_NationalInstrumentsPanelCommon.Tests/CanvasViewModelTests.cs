using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The canvas view model under the panel view model: a change that asks for it (an HTML panel's new root page) is
    // completed once, when the atomic action it was made in ends, and not again by later actions.
    public class CanvasViewModelTests
    {
        /// <summary>A canvas view model that, as PanelViewModel does for its root page, asks for completion when the
        /// model's width changes, and counts the completions.</summary>
        private sealed class CompletingCanvasViewModel : CanvasViewModel
        {
            public CompletingCanvasViewModel(Element model)
                : base(model)
            {
            }

            public int Completions { get; private set; }

            public void Initialize() => OnInitialized();

            public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            {
                base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
                if (modelElement == Element && propertyName == VisualModel.WidthPropertyName)
                {
                    NeedUserModificationComplete();
                }
            }

            protected override void UserModificationComplete() => Completions++;
        }

        [Fact]
        public void AChangeAskingForCompletionIsCompletedOnceWhenItsAtomicActionEnds()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var container = new LayoutTestContainer(PanelAbsoluteLayoutBehavior.Instance);
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () => definition.AddComponent(container));
            var viewModel = new CompletingCanvasViewModel(container);
            viewModel.Initialize();

            file.TransactionManager.TransactTopLevel("Resize", TransactionPurpose.User, () =>
            {
                container.Width = 50;
                container.Width = 60;
            });
            Assert.Equal(1, viewModel.Completions);

            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => container.Top = 5);
            Assert.Equal(1, viewModel.Completions);

            // Once removed from the designer, the view model no longer listens to the model's actions.
            viewModel.Removed();
            file.TransactionManager.TransactTopLevel("Resize", TransactionPurpose.User, () => container.Width = 70);
            Assert.Equal(1, viewModel.Completions);
        }
    }
}
