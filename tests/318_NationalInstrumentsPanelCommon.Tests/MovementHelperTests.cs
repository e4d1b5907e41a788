using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    // The designer's movement of a panel's controls, as the selection tool drags them: a control keeps the pointer's offset through its container's
    // layout (the absolute layout moves it, a flexible one places it itself), in one undoable step, and it goes into
    // the container under the pointer when the options allow it.
    public class MovementHelperTests
    {
        private static (SourceFile file, DesignerEditControlViewModel designer, LayoutTestContainer left, LayoutTestContainer right, LayoutTestControl control)
            CreatePanel(ILayoutBehavior layout)
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var left = new LayoutTestContainer(layout);
            var right = new LayoutTestContainer(layout);
            var control = new LayoutTestControl();
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(left);
                definition.AddComponent(right);
                left.Bounds = new SMRect(0, 0, 100, 100);
                right.Bounds = new SMRect(200, 0, 100, 100);
                left.AddComponent(control);
                control.Bounds = new SMRect(10, 10, 20, 20);
            });
            var designer = new DesignerEditControlViewModel(null) { Definition = definition };
            return (file, designer, left, right, control);
        }

        // The selection tool drags the control from (15, 15) to a point; the designer's movement helper moves it.
        private static bool Drag(DesignerEditControlViewModel designer, LayoutTestContainer owner, Element control, SMPoint to)
        {
            var tool = new SelectionToolViewModel(designer);
            var ownerViewModel = designer.FindOrCreateViewModelForModel(null, owner);
            tool.SelectItems(new[] { (IViewElementViewModel)designer.FindOrCreateViewModelForModel(ownerViewModel, control) });
            tool.Press(new SMPoint(15, 15), false);
            tool.Move(to);
            return tool.Release(to);
        }

        [Fact]
        public void AControlKeepsThePointersOffsetThroughItsLayoutInOneUndoableStep()
        {
            var (file, designer, left, _, control) = CreatePanel(PanelAbsoluteLayoutBehavior.Instance);

            Assert.True(Drag(designer, left, control, new SMPoint(20, 18)));
            Assert.Equal(new SMRect(15, 13, 20, 20), control.Bounds);
            Assert.Same(left, control.Owner);

            file.TransactionManager.Undo();
            Assert.Equal(new SMRect(10, 10, 20, 20), control.Bounds);

            // A flexible layout places its controls itself: the offset leaves the bounds as they are.
            var (_, flexibleDesigner, flexibleLeft, _, flexibleControl) = CreatePanel(FlexibleLayoutBehavior.Instance);
            Assert.True(Drag(flexibleDesigner, flexibleLeft, flexibleControl, new SMPoint(20, 18)));
            Assert.Equal(new SMRect(10, 10, 20, 20), flexibleControl.Bounds);
        }

        [Fact]
        public void AControlDraggedOverAnotherContainerGoesIntoItUnlessTheOptionsForbidIt()
        {
            var (file, designer, left, right, control) = CreatePanel(PanelAbsoluteLayoutBehavior.Instance);

            // The pointer goes 200 to the right, into the right container: the control keeps its place on the panel,
            // now in the right container's coordinates.
            Drag(designer, left, control, new SMPoint(215, 15));
            Assert.Same(right, control.Owner);
            Assert.Equal(new SMRect(10, 10, 20, 20), control.Bounds);

            file.TransactionManager.Undo();
            Assert.Same(left, control.Owner);

            designer.MovementHelper = new MovementHelper(designer, new MovementOptions { AllowInteractiveReparenting = false });
            Drag(designer, left, control, new SMPoint(215, 15));
            Assert.Same(left, control.Owner);
            Assert.Equal(new SMRect(210, 10, 20, 20), control.Bounds);
        }
    }
}
