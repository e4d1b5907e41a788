/*
 * Builds a source file whose control panel uses the flexible layout system, then drives that
 * panel's layout service directly and checks the models it makes and where it makes them. Each
 * test starts from the same 800 by 600 panel. A test changes the model only inside a top-level
 * transaction on the file's transaction manager, so one test can undo a drop and go on. The
 * numbers asserted come from the default frames of the group, container and component, and are
 * traced where they are checked.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;
using BuilderTestControl = NationalInstruments.PanelCommon.Tests.ControlBuilderTests.BuilderTestControl;

namespace NationalInstruments.PanelCommon.Tests
{
    // The flexible layout: a panel with the flexible layout system hands out the flexible layout service, which makes
    // the group, wrapped container and component a control dropped on the panel goes into, and places later controls
    // in a container's rows by where they are dropped.
    public class FlexibleLayoutTests
    {
        /// <summary>
        /// Returns the file as well as the panel because every later change goes through the file's
        /// transaction manager. The size and the layout system are set together in one top-level
        /// transaction.
        /// </summary>
        private static (SourceFile file, ControlPanelModel panel) CreateFlexiblePanel()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));
            var definition = ControlBuilderPanelDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, definition);
            var panel = definition.ControlPanel;
            file.TransactionManager.TransactTopLevel("Flexible", TransactionPurpose.User, () =>
            {
                panel.Width = 800;
                panel.Height = 600;
                panel.LayoutSystem = LayoutSystem.Flexible;
            });
            return (file, panel);
        }

        /// <summary>
        /// Makes a control that belongs to no model yet. The tests hand it to the layout service
        /// and, where they need it inside a component, add it there themselves.
        /// </summary>
        private static BuilderTestControl Control(float left, float top, float width, float height) =>
            new BuilderTestControl { Left = left, Top = top, Width = width, Height = height };

        [Fact]
        public void AControlDroppedOnAnEmptyFlexiblePanelGetsAGroupAWrappedContainerAndAComponent()
        {
            var (file, panel) = CreateFlexiblePanel();
            // Switching the panel to the absolute layout system hands out the absolute service.
            // The helper then switches the panel back, so the query on the next line gets the
            // flexible service.
            Assert.IsType<AbsolutePanelLayoutService>(LayoutServiceUnder(file, panel, LayoutSystem.Absolute));
            var service = Assert.IsType<FlexiblePanelLayoutService>(panel.QueryService<IPanelLayoutService>().Single());
            var control = Control(0, 0, 100, 30);

            // Declared outside the lambda so that the map the service fills inside the transaction
            // can be read after it commits.
            System.Collections.Generic.IDictionary<VisualModel, VisualModel> hosts = null;
            // TryCreateLayoutContainers builds the models inside the open transaction and maps
            // each dropped control to the model that will host it.
            file.TransactionManager.TransactTopLevel("Drop", TransactionPurpose.User, () =>
                Assert.True(service.TryCreateLayoutContainers(panel, new ModelPosition(panel, new SMPoint(50, 50)), new VisualModel[] { control }, out hosts)));

            // Every level holds exactly one child: panel, group, wrapper, container, component.
            var group = Assert.IsType<FlexibleLayoutGroupModel>(panel.Children.Single());
            var wrapper = Assert.IsType<FlexibleLayoutWrapperModel>(group.Children.Single());
            var container = Assert.IsType<FlexibleLayoutContainerModel>(wrapper.Children.Single());
            var component = Assert.IsType<FlexibleLayoutComponentModel>(container.Children.Single());
            // The model mapped to the control is the innermost component, not the container.
            Assert.Same(component, hosts[control]);
            // The group spans the panel; the column takes the group's width less its default frame (8 padding, 8 margin
            // and 2 border a side); the column is as high as the control with its frame (0 padding, 8 margin, 2 border).
            Assert.Equal(800f, group.Width);
            // Each side takes 8 padding + 8 margin + 2 border = 18, so both sides take 36, and 800
            // - 36 = 764.
            Assert.Equal(800f - 36f, container.Width);
            // The component frame adds (0 + 8 + 2) on each side, 20 in all, so 30 + 20 = 50.
            Assert.Equal(30f + 20f, container.Height);
            // 50 + 16 = 66, which the next test uses as the first row's height.
            Assert.Equal(container.Height + 16f, group.Height);
            // A newly made container lays its children out as a row unless it is told otherwise.
            Assert.Equal(FlexibleLayoutDirection.Row, container.Direction);
        }

        [Fact]
        public void ADropBelowTheLastRowMakesANewRowAndADropBesideAColumnMakesAColumnThatSharesTheRowsWidth()
        {
            var (file, panel) = CreateFlexiblePanel();
            var service = panel.QueryService<IPanelLayoutService>().Single();
            // On an empty panel the insertion line runs along the panel's top.
            Assert.True(service.TryGetLayoutInsertionEdge(panel, new ModelPosition(panel, new SMPoint(50, 50)), new VisualModel[] { Control(0, 0, 100, 30) }, out var edge));
            Assert.Equal(new SMPoint(0, 0), edge.StartPoint);
            Assert.Equal(new SMPoint(800, 0), edge.EndPoint);

            file.TransactionManager.TransactTopLevel("Drop", TransactionPurpose.User, () =>
                service.TryCreateLayoutContainers(panel, new ModelPosition(panel, new SMPoint(50, 50)), new VisualModel[] { Control(0, 0, 100, 30) }, out _));
            var firstRow = (FlexibleLayoutGroupModel)panel.Children.Single();
            // 66 is the control's 30, plus the 20 of the component frame, plus the 16 the group
            // adds.
            Assert.Equal(66f, firstRow.Height);

            // Below the first row's bottom less its margin: a second row after it.
            file.TransactionManager.TransactTopLevel("Below", TransactionPurpose.User, () =>
                Assert.True(service.TryCreateLayoutContainers(panel, new ModelPosition(panel, new SMPoint(50, 200)), new VisualModel[] { Control(0, 0, 100, 30) }, out _)));
            Assert.Equal(2, panel.Children.OfType<FlexibleLayoutGroupModel>().Count());
            // The new row is appended after the existing one; the first row stays at index 0.
            Assert.Same(firstRow, panel.Children.First());

            // Inside the first row, past its column: a second column, and the row's width is shared out anew.
            file.TransactionManager.TransactTopLevel("Beside", TransactionPurpose.User, () =>
                Assert.True(service.TryCreateLayoutContainers(panel, new ModelPosition(panel, new SMPoint(500, 30)), new VisualModel[] { Control(0, 0, 100, 30) }, out _)));
            // The cast assumes the row holds only wrappers, each of which holds a single
            // container.
            var columns = firstRow.Children.Cast<FlexibleLayoutWrapperModel>().Select(wrapper => (FlexibleLayoutContainerModel)wrapper.Children.Single()).ToList();
            Assert.Equal(2, columns.Count);
            // The row's 800 is halved to 400 per column, and each column still loses its 36 of
            // frame, which leaves 364.
            Assert.All(columns, column => Assert.Equal(800f / 2 - 36f, column.Width));

            // Bounds the HTML view measured are taken as they come.
            file.TransactionManager.TransactTopLevel("Measured", TransactionPurpose.User, () =>
                service.UpdateModelBounds(new[] { System.Tuple.Create<VisualModel, SMRect>(firstRow, new SMRect(0, 0, 780, 90)) }));
            Assert.Equal(new SMRect(0, 0, 780, 90), firstRow.Bounds);
        }

        [Fact]
        public void AControlDroppedInARowContainerGoesBeforeOrAfterTheControlsWhoseCentresItPasses()
        {
            var (file, panel) = CreateFlexiblePanel();
            var service = panel.QueryService<IPanelLayoutService>().Single();
            var first = Control(0, 0, 100, 30);
            var second = Control(0, 0, 100, 30);
            FlexibleLayoutContainerModel container = null;
            file.TransactionManager.TransactTopLevel("Drop", TransactionPurpose.User, () =>
            {
                // A single drop of two controls gives one container holding two components, one
                // for each control.
                service.TryCreateLayoutContainers(panel, new ModelPosition(panel, new SMPoint(50, 50)), new VisualModel[] { first, second }, out var hosts);
                ((LayoutControlModel)hosts[first]).AddChild(first);
                ((LayoutControlModel)hosts[second]).AddChild(second);
                // The component's owner is the container, which the rest of the test works on.
                container = (FlexibleLayoutContainerModel)hosts[first].Owner;
                // The components stand side by side in the row, in the order the controls were given.
                ((VisualModel)hosts[first]).Bounds = new SMRect(10, 10, 100, 30);
                ((VisualModel)hosts[second]).Bounds = new SMRect(120, 10, 100, 30);
            });
            var components = container.Children.ToList();
            Assert.Equal(new IViewElement[] { first.Owner as IViewElement, second.Owner as IViewElement }, components);

            // A drop on the container itself goes into a new component at the place the drop picks.
            var fourth = Control(0, 0, 50, 30);
            // x 100 lies past the first centre (60) and before the second (170), so the new
            // component lands at index 1.
            file.TransactionManager.TransactTopLevel("Into", TransactionPurpose.User, () =>
                Assert.True(service.TryCreateLayoutContainers(container, new ModelPosition(container, new SMPoint(100, 20)), new VisualModel[] { fourth }, out _)));
            Assert.Equal(new IViewElement[] { components[0], container.Children.ElementAt(1), components[1] }, container.Children);
            Assert.IsType<FlexibleLayoutComponentModel>(container.Children.ElementAt(1));
            // Undo removes the drop, leaving two components again for the index checks that
            // follow.
            file.TransactionManager.Undo();

            var third = Control(0, 0, 50, 30);
            // Only computes an insertion index for a drop at x, with y fixed at 20. No model is
            // changed.
            int IndexAt(float x) =>
                FlexiblePanelLayoutService.GetFlexibleLayoutContainerChildInsertionInfo(container, new ModelPosition(container, new SMPoint(x, 20)), new VisualModel[] { third }).InsertionIndex;
            // 40 lies before centre 60, so index 0. 100 lies between 60 and 170, so index 1. 200
            // lies past 170, so index 2.
            Assert.Equal(0, IndexAt(40));
            Assert.Equal(1, IndexAt(100));
            Assert.Equal(2, IndexAt(200));

            // A column container places by vertical centres instead.
            file.TransactionManager.TransactTopLevel("Column", TransactionPurpose.User, () =>
            {
                // Turning the container into a column and moving the second component below the
                // first gives vertical centres of 25 and 65.
                container.Direction = FlexibleLayoutDirection.Column;
                ((VisualModel)components[1]).Bounds = new SMRect(10, 50, 100, 30);
            });
            // y 40 lies between 25 and 65, so the index is 1, even though x 200 would have given 2
            // in a row.
            Assert.Equal(1, FlexiblePanelLayoutService.GetFlexibleLayoutContainerChildInsertionInfo(container, new ModelPosition(container, new SMPoint(200, 40)), new VisualModel[] { third }).InsertionIndex);
        }

        [Fact]
        public void AWrappersSmallestWidthIsItsContainersFrameAndTheWidestControlWithItsComponentsMargin()
        {
            var (file, panel) = CreateFlexiblePanel();
            var service = panel.QueryService<IPanelLayoutService>().Single();
            var narrow = Control(0, 0, 60, 30);
            var wide = Control(0, 0, 120, 30);
            FlexibleLayoutWrapperModel wrapper = null;
            file.TransactionManager.TransactTopLevel("Drop", TransactionPurpose.User, () =>
            {
                service.TryCreateLayoutContainers(panel, new ModelPosition(panel, new SMPoint(50, 50)), new VisualModel[] { narrow, wide }, out var hosts);
                ((LayoutControlModel)hosts[narrow]).AddChild(narrow);
                ((LayoutControlModel)hosts[wide]).AddChild(wide);
                // Walks from the component to its container and then to the wrapper that holds the
                // container.
                wrapper = (FlexibleLayoutWrapperModel)hosts[narrow].Owner.Owner;
            });

            // Container margin 16 + border 4 + padding 16, the widest control 120, its component's margin 8.
            Assert.Equal(16f + 4f + 16f + 120f + 8f, wrapper.CalculateMinWidthForWrapper());
        }

        [Fact]
        public void AContainersHtmlCarriesItsDirectionAndAlignmentsAsCssKeywords()
        {
            var (file, panel) = CreateFlexiblePanel();
            var service = panel.QueryService<IPanelLayoutService>().Single();
            FlexibleLayoutContainerModel container = null;
            file.TransactionManager.TransactTopLevel("Drop", TransactionPurpose.User, () =>
            {
                service.TryCreateLayoutContainers(panel, new ModelPosition(panel, new SMPoint(50, 50)), new VisualModel[] { Control(0, 0, 100, 30) }, out var hosts);
                // The drop made a single host; its owner is the container whose settings are
                // changed.
                container = (FlexibleLayoutContainerModel)hosts.Values.Single().Owner;
                container.Direction = FlexibleLayoutDirection.Column;
                container.HorizontalContentAlignment = FlexibleLayoutHorizontalContentAlignment.Right;
                container.VerticalContentAlignment = FlexibleLayoutVerticalContentAlignment.SpaceAround;
            });

            // Generates the container's HTML element name and its property map under HTML
            // generation hints.
            var html = HtmlGenerationHelper2.GenerateHtmlForModel(container, new HtmlGenerationContext(HtmlGenerationHints.HtmlGeneration));

            Assert.Equal("ni-flexible-layout-container", html.HtmlElementName);
            Assert.Equal("column", (string)html.HtmlProperties["direction"]);
            // The Right alignment is written as the CSS keyword flex-end, not as right.
            Assert.Equal("flex-end", (string)html.HtmlProperties["horizontal-content-alignment"]);
            Assert.Equal("space-around", (string)html.HtmlProperties["vertical-content-alignment"]);
        }

        /// <summary>
        /// Each switch of the layout system is its own top-level transaction. The caller gets the
        /// service for the requested system while the panel ends up flexible again.
        /// </summary>
        private static IPanelLayoutService LayoutServiceUnder(SourceFile file, ControlPanelModel panel, LayoutSystem layoutSystem)
        {
            file.TransactionManager.TransactTopLevel("Layout", TransactionPurpose.User, () => panel.LayoutSystem = layoutSystem);
            var service = panel.QueryService<IPanelLayoutService>().Single();
            file.TransactionManager.TransactTopLevel("Layout", TransactionPurpose.User, () => panel.LayoutSystem = LayoutSystem.Flexible);
            return service;
        }
    }
}
