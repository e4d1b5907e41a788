using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // A palette item dropped on a panel control replaces the control: the item's merge script is merged into the
    // control's panel, the merged element takes the control's place and position in one undo step, and it is selected.
    public class PanelControlViewModelTests
    {
        // A panel control's view model as a control of the program derives it.
        public sealed class TestControlViewModel : PanelControlViewModel
        {
            public TestControlViewModel(Element model)
                : base(model)
            {
            }
        }

        // The view models of the test controls, offered to the designers of any edit control.
        [ExportProvideViewModels(typeof(DocumentEditControl))]
        public sealed class TestControlViewModels : IProvideViewModels
        {
            public IElementViewModel CreateViewModel(Element model) => model is PanelTestControl ? new TestControlViewModel(model) : null;

            public void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
            {
            }
        }

        // A front panel: the panel models of the program derive from it, and it hands on what a replaced control had.
        public sealed class TestControlPanel : ControlPanelModel
        {
            public override XName XmlElementName => XName.Get("TestControlPanel", PanelTestDefinition.Namespace);
        }

        private static (SourceFile file, GuidelinePanelModel panel, PanelTestControl[] controls, ICompositionHost host) CreatePanel(GuidelinePanelModel panel = null)
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(PanelTestDefinition), typeof(GuidelinePanelModel), typeof(GuidelineModel), typeof(TestControlViewModels), typeof(PanelPropertyBindingInfoServiceFactory)));
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(host, definition);
            panel = panel ?? GuidelinePanelModel.Create(ElementCreateInfo.ForNew);
            var controls = new[] { new PanelTestControl(), new PanelTestControl(), new PanelTestControl() };
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(panel);
                foreach (var control in controls)
                {
                    panel.AddComponent(control);
                }
                controls[1].Bounds = new SMRect(120, 60, 40, 20);
            });
            return (file, panel, controls, host);
        }

        // Drops a palette item whose merge script holds an element on the middle control, as a designer's view model of
        // the control takes the drop.
        private static SelectionToolViewModel DropOnMiddleControl(ICompositionHost host, PanelTestControl[] controls, Element scriptElement)
        {
            var designer = new DesignerEditControlViewModel(null);
            var tool = new SelectionToolViewModel(designer);
            var viewModel = (TestControlViewModel)designer.FindOrCreateViewModelForModel(null, controls[1]);
            var builder = new MergeScriptBuilder(host);
            builder.AddElement(new MergeElementInfo(scriptElement));
            var item = new PaletteItemViewModel { Target = builder.ToString() };
            Assert.True(viewModel.DropElementAsync(item, UIPosition.InvalidPosition).Result);
            return tool;
        }

        [Fact]
        public void APaletteItemDroppedOnAControlTakesItsPlaceInOneUndoStepAndIsSelected()
        {
            var (file, panel, controls, host) = CreatePanel();

            var tool = DropOnMiddleControl(host, controls, GuidelinePanelModel.Create(ElementCreateInfo.ForNew));

            var components = panel.Components.ToList();
            Assert.Equal(3, components.Count);
            Assert.Same(controls[0], components[0]);
            Assert.Same(controls[2], components[2]);
            var replacement = Assert.IsType<GuidelinePanelModel>(components[1]);
            Assert.Null(controls[1].Owner);
            Assert.Equal(120f, replacement.Left);
            Assert.Equal(60f, replacement.Top);
            Assert.Equal(new Element[] { replacement }, tool.SelectedElements);

            file.TransactionManager.Undo();
            Assert.Equal(new Element[] { controls[0], controls[1], controls[2] }, panel.Components);
        }

        [Fact]
        public void APaletteItemWhoseScriptAddsNothingLeavesTheControlInPlace()
        {
            var (_, panel, controls, host) = CreatePanel();

            // A guideline is no view element: the panel's merge takes only view elements.
            var tool = DropOnMiddleControl(host, controls, GuidelineModel.Create(ElementCreateInfo.ForNew));

            Assert.Equal(new Element[] { controls[0], controls[1], controls[2] }, panel.Components);
            Assert.Empty(tool.SelectedElements);
        }

        [Fact]
        public void TheControlAPaletteItemReplacesOnAFrontPanelHandsItsGuidelineAttachmentOn()
        {
            var (file, panel, controls, host) = CreatePanel(new TestControlPanel());
            var guideline = GuidelineModel.Create(ElementCreateInfo.ForNew);
            file.TransactionManager.TransactTopLevel("Attach", TransactionPurpose.User, () =>
            {
                guideline.Id = "left";
                panel.AddHorizontalGuideline(guideline);
                VisualModel.SetLeftGuideline(controls[1], "left");
                guideline.AddAttachedControl(controls[1]);
            });

            DropOnMiddleControl(host, controls, GuidelinePanelModel.Create(ElementCreateInfo.ForNew));

            var replacement = Assert.IsType<GuidelinePanelModel>(panel.Children.ElementAt(1));
            Assert.Equal("left", VisualModel.GetLeftGuideline(replacement));
            Assert.Equal(new VisualModel[] { replacement }, guideline.AttachedControls);
        }
    }
}
