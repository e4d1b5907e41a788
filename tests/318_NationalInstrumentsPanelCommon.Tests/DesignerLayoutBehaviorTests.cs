using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A container of the tests that lays out its controls with the layout it is given.</summary>
    public sealed class LayoutTestContainer : LayoutControlModel
    {
        private readonly ILayoutBehavior _layout;

        public LayoutTestContainer(ILayoutBehavior layout) => _layout = layout;

        public override XName XmlElementName => XName.Get("LayoutTestContainer", PanelTestDefinition.Namespace);

        public override QueryResult<T> QueryService<T>() =>
            typeof(T) == typeof(ILayoutBehavior) ? new QueryResult<T>(_layout as T) : base.QueryService<T>();
    }

    /// <summary>A control of the tests that may be resized only by its left and right edges.</summary>
    public sealed class LayoutTestControl : VisualModel, IResizableItem
    {
        public override XName XmlElementName => XName.Get("LayoutTestControl", PanelTestDefinition.Namespace);

        public ResizeDirections ResizeDirections => ResizeDirections.Horizontal;
    }

    /// <summary>A layout that offers none of the editing behaviors (as a layout that places its controls itself).</summary>
    public sealed class FixedTestLayout : ILayoutBehavior
    {
        public QueryResult<T> QueryService<T>() where T : class => new QueryResult<T>(this as T);
    }

    // The panel designer's layout commands: the selection is split by the layout of each control's container, each
    // layout aligns, distributes and resizes its own controls (the absolute layout by their bounds, in one undoable
    // step), and a container whose layout can't do it blocks the command for the whole selection.
    public class DesignerLayoutBehaviorTests
    {
        private static (SourceFile file, LayoutTestContainer container, ViewElementViewModel[] selection) CreatePanel(ILayoutBehavior layout, params SMRect[] bounds)
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var container = new LayoutTestContainer(layout);
            var controls = bounds.Select(_ => new LayoutTestControl()).ToArray();
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(container);
                for (var i = 0; i < controls.Length; i++)
                {
                    container.AddComponent(controls[i]);
                    controls[i].Bounds = bounds[i];
                }
            });
            var containerViewModel = new ViewElementViewModel(container);
            return (file, container, controls.Select(control => new ViewElementViewModel(control) { ParentViewModel = containerViewModel }).ToArray());
        }

        private static float[] Lefts(ViewElementViewModel[] selection) => selection.Select(viewModel => viewModel.ViewElement.Left).ToArray();

        [Fact]
        public void AnAbsolutePanelAlignsAndDistributesItsControlsEachInOneUndoableStep()
        {
            var (file, _, selection) = CreatePanel(PanelAbsoluteLayoutBehavior.Instance,
                new SMRect(10, 0, 20, 10), new SMRect(40, 20, 10, 10), new SMRect(100, 40, 20, 10));
            var alignment = new PanelDesignerAlignmentBehavior();
            var distribution = new PanelDesignerDistributionBehavior();

            Assert.True(alignment.CanAlign(selection, AlignmentType.LeftEdges));
            alignment.Align(selection.Take(2), AlignmentType.RightEdges);
            Assert.Equal(new[] { 30f, 40f, 100f }, Lefts(selection));

            // The left edges spread evenly between the outer ones.
            Assert.True(distribution.CanDistribute(selection, DistributeType.LeftEdges));
            distribution.Distribute(selection, DistributeType.LeftEdges);
            Assert.Equal(new[] { 30f, 65f, 100f }, Lefts(selection));

            file.TransactionManager.Undo();
            Assert.Equal(new[] { 30f, 40f, 100f }, Lefts(selection));
            file.TransactionManager.Undo();
            Assert.Equal(new[] { 10f, 40f, 100f }, Lefts(selection));
        }

        [Fact]
        public void AContainerWhoseLayoutCantAlignBlocksTheWholeSelectionAndIsLeftAsItIs()
        {
            var (_, _, absolute) = CreatePanel(PanelAbsoluteLayoutBehavior.Instance, new SMRect(10, 0, 10, 10), new SMRect(50, 0, 10, 10));
            var (_, _, fixedControls) = CreatePanel(new FixedTestLayout(), new SMRect(5, 0, 10, 10), new SMRect(70, 0, 10, 10));
            var alignment = new PanelDesignerAlignmentBehavior();
            var both = absolute.Concat(fixedControls).ToArray();

            Assert.False(alignment.CanAlign(both, AlignmentType.LeftEdges));
            Assert.False(new PanelDesignerDistributionBehavior().CanDistribute(both, DistributeType.LeftEdges));
            Assert.False(alignment.CanAlign(new ViewElementViewModel[0], AlignmentType.LeftEdges));

            alignment.Align(both, AlignmentType.LeftEdges);
            Assert.Equal(new[] { 10f, 10f }, Lefts(absolute));
            Assert.Equal(new[] { 5f, 70f }, Lefts(fixedControls));
        }

        [Fact]
        public void AControlResizesByTheEdgesItAllowsUnlessItHasNoParentOrItsLayoutOffersNoResizing()
        {
            var (_, container, selection) = CreatePanel(PanelAbsoluteLayoutBehavior.Instance, new SMRect(0, 0, 10, 10));
            var (_, _, fixedControls) = CreatePanel(new FixedTestLayout(), new SMRect(0, 0, 10, 10));
            var resize = new PanelDesignerResizeBehavior();

            Assert.Equal(ResizeDirections.Horizontal, resize.GetResizeDirections(selection[0]));
            Assert.True(resize.CanMaintainCenterWhenResizing(selection[0]));

            // Without a layout behavior of its own, the designer's default reads the control's directions too.
            Assert.Equal(ResizeDirections.Horizontal, resize.GetResizeDirections(fixedControls[0]));

            var orphan = new ViewElementViewModel((Element)container.Children.Single());
            Assert.Equal(ResizeDirections.None, resize.GetResizeDirections(orphan));
        }
    }
}
