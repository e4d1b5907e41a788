/*
 * Builds a definition holding a guideline panel with one visual model, changes the models in
 * top-level transactions and checks the designer's view models after each change and after undo.
 * One test follows a visual view model's bounds and change notifications. Another follows a layout
 * control's child view models through add, insert, remove and undo. The last gives an element view
 * model a second element to observe and ends that observation with Removed.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.PlatformFramework.Design
{
    /// <summary>
    /// The designer's view models of panel elements follow their models: a visual view model's bounds follow its model's
    /// (done, undone), and a layout control's view model keeps one view model per child of its model, in order, as
    /// children are added, removed and put back.
    /// </summary>
    public class VisualViewModelTests
    {
        /// <summary>
        /// Each call makes its own file and model, so the tests share nothing; the designer gets no
        /// definition, and view models are asked for directly by model.
        /// </summary>
        private static (SourceFile file, GuidelinePanelModel panel, TestVisualModel first, DesignerEditControlViewModel designer) CreatePanel()
        {
            var definition = new TestDefinition();
            var file = SourceFile.Create(null, definition);
            var panel = new GuidelinePanelModel();
            var first = new TestVisualModel();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () =>
            {
                definition.AddComponent(panel);
                panel.AddChild(first);
            });
            return (file, panel, first, new DesignerEditControlViewModel(null));
        }

        [Fact]
        public void AVisualViewModelsBoundsFollowItsModel()
        {
            var (file, _, model, designer) = CreatePanel();
            var viewModel = Assert.IsType<VisualViewModel>(designer.FindOrCreateViewModelForModel(null, model));
            var changed = new List<string>();
            viewModel.PropertyChanged += (sender, e) => changed.Add(e.PropertyName);

            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => model.Bounds = new SMRect(10, 20, 100, 50));

            Assert.Equal(new SMRect(10, 20, 100, 50), viewModel.Bounds);
            Assert.Contains("Bounds", changed);
            Assert.Contains("Width", changed);

            changed.Clear();
            file.TransactionManager.Undo();
            // Undo returns the view model's bounds to the model's starting rectangle, (0, 0, 0,
            // 0), since none was set when the model was made.
            Assert.Equal(new SMRect(0, 0, 0, 0), viewModel.Bounds);
            Assert.Contains("Bounds", changed);
        }

        [Fact]
        public void ALayoutControlsViewModelKeepsAViewModelForEachChildOfItsModel()
        {
            var (file, panel, first, designer) = CreatePanel();
            var viewModel = Assert.IsType<LayoutControlViewModel>(designer.FindOrCreateViewModelForModel(null, panel));
            // The panel's one child from CreatePanel already has a child view model when the
            // layout view model is first made.
            var firstViewModel = Assert.Single(viewModel.ChildViewModels);
            Assert.Same(first, firstViewModel.Element);
            Assert.Same(viewModel, firstViewModel.ParentViewModel);

            var second = new TestVisualModel();
            var front = new TestVisualModel();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => panel.AddChild(second));
            // InsertChild at index 0 puts front before first, so the child view models follow the
            // model order front, first, second, not the order of addition.
            file.TransactionManager.TransactTopLevel("Insert", TransactionPurpose.User, () => panel.InsertChild(0, front));
            Assert.Equal(new Element[] { front, first, second }, viewModel.ChildViewModels.Select(child => child.Element));

            file.TransactionManager.TransactTopLevel("Remove", TransactionPurpose.User, () => panel.RemoveChild(first));
            Assert.Equal(new Element[] { front, second }, viewModel.ChildViewModels.Select(child => child.Element));
            // Removing a child also detaches its view model, whose ParentViewModel becomes null.
            Assert.Null(firstViewModel.ParentViewModel);

            file.TransactionManager.Undo();
            Assert.Equal(new Element[] { front, first, second }, viewModel.ChildViewModels.Select(child => child.Element));
            // Undo puts the same view model object back under the layout view model, and it still
            // follows its model, as the move of Left to 30 shows.
            Assert.Same(viewModel, firstViewModel.ParentViewModel);
            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => first.Left = 30);
            Assert.Equal(30f, ((VisualViewModel)firstViewModel).Bounds.Left);
        }

        /// <summary>
        /// An element view model that also observes a second element, added with AddElement in its
        /// constructor, and records the name of each model property change it is told of.
        /// </summary>
        private sealed class TrackingViewModel : ElementViewModel
        {
            public TrackingViewModel(Element model, Element tracked)
                : base(model)
            {
                AddElement(tracked);
            }

            public List<string> Changed { get; } = new List<string>();

            public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem) => Changed.Add(propertyName);
        }

        [Fact]
        public void AViewModelGivenASecondElementKeepsItsModelAndObservesTheSecondUntilRemoved()
        {
            var (file, panel, first, _) = CreatePanel();
            var second = new TestVisualModel();
            file.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => panel.AddChild(second));
            var viewModel = new TrackingViewModel(first, second);
            Assert.Same(first, viewModel.Element);
            // The first element stays the Element; Elements lists it first, then the observed one.
            Assert.Equal(new Element[] { first, second }, viewModel.Elements);

            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => second.Left = 30);
            Assert.Contains("Left", viewModel.Changed);

            // After Removed, changes to the second element no longer reach ModelPropertyChanged.
            viewModel.Removed();
            viewModel.Changed.Clear();
            file.TransactionManager.TransactTopLevel("Move", TransactionPurpose.User, () => second.Left = 40);
            Assert.Empty(viewModel.Changed);
        }
    }
}
