using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.HierarchyViewer;
using NationalInstruments.HierarchyViewer.Design;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Tests.HierarchyViewer
{
    /// <summary>
    /// The hierarchy viewer's diagram: a hierarchy built under an envoy, shown as nodes and wires and laid out, its
    /// nodes' dependencies hidden and shown again, and its top-level nodes.
    /// </summary>
    public class HierarchyDiagramTests
    {
        /// <summary>Main calls Sub and Util, both call Leaf.</summary>
        private static async Task<HierarchyFixture> ShowDiamondAsync()
        {
            var fixture = new HierarchyFixture("Main", "Sub", "Util", "Leaf", "Other");
            fixture.Calls("Main", "Sub", "Util");
            fixture.Calls("Sub", "Leaf");
            fixture.Calls("Util", "Leaf");
            await fixture.ShowAsync("Main");
            return fixture;
        }

        [Fact]
        public async Task AHierarchyIsBuiltUnderItsStartShownAsWiredNodesAndLaidOutCallersAbove()
        {
            var fixture = new HierarchyFixture("Main", "Sub", "Util", "Leaf", "Other");
            fixture.Calls("Main", "Sub", "Util");
            fixture.Calls("Sub", "Leaf");
            fixture.Calls("Util", "Leaf");
            var renamed = 0;
            fixture.Diagram.StartEnvoyChanged += (s, e) => renamed++;
            await fixture.ShowAsync("Main");

            Assert.Equal("Main", fixture.Diagram.StartEnvoyName);
            Assert.Equal(1, renamed);
            Assert.Equal(new[] { "Leaf", "Main", "Sub", "Util" }, fixture.Diagram.HierarchyNodes.Select(n => n.UserVisibleName).OrderBy(n => n));
            Assert.Equal(new[] { "Sub", "Util" }, fixture.Callees("Main"));
            Assert.Equal(new[] { "Leaf" }, fixture.Callees("Sub"));
            Assert.Equal(new[] { "Leaf" }, fixture.Callees("Util"));
            // One output terminal a node, one input terminal a caller.
            Assert.Equal(2, fixture.Node("Leaf").InputTerminals.Count());
            Assert.Single(fixture.Node("Main").OutputTerminals);
            // The expand/collapse button makes the nodes that call others taller.
            Assert.Equal(28f, fixture.Node("Leaf").Height);
            Assert.Equal(38f, fixture.Node("Main").Height);

            // Laid out top down: callers above what they call, nodes of a layer side by side.
            Assert.True(fixture.Node("Main").Bounds.Bottom < fixture.Node("Sub").Top);
            Assert.Equal(fixture.Node("Sub").Top, fixture.Node("Util").Top);
            Assert.False(fixture.Node("Sub").Bounds.IntersectsWith(fixture.Node("Util").Bounds));
            Assert.True(fixture.Node("Sub").Bounds.Bottom < fixture.Node("Leaf").Top);

            // The wires run horizontally and vertically from the output terminal to each input terminal.
            foreach (var wire in fixture.Diagram.Wires)
            {
                Assert.All(wire.Segments, s => Assert.True(WireJoint.JointEqual(s.FirstJoint.X, s.SecondJoint.X) || WireJoint.JointEqual(s.FirstJoint.Y, s.SecondJoint.Y)));
                Assert.All(wire.WireTerminals, end => Assert.True(WireJoint.ArePointsEqual(end.Joint.Location, end.ConnectedWireableTerminal.ActualHotspot)));
            }

            // Showing another hierarchy replaces the graph; the same start name raises no change.
            await fixture.ShowAsync("Main");
            Assert.Equal(1, renamed);
            Assert.Equal(4, fixture.Diagram.HierarchyNodes.Count());
        }

        [Fact]
        public async Task HidingDependenciesKeepsThoseOthersCallAndShowingThemBringsBackTheirRoutes()
        {
            var fixture = await ShowDiamondAsync();
            var main = fixture.Node("Main");
            var routes = fixture.Diagram.Wires.Single(w => w == main.OutputTerminal.ConnectedWire).Joints.Select(j => j.Location).OrderBy(p => p.X).ThenBy(p => p.Y).ToList();

            // Sub and Util are reached only through Main: both go, and Leaf with them.
            fixture.Transact("Hide", () => main.HideDependencies());
            Assert.Equal(new[] { "Main" }, fixture.Diagram.HierarchyNodes.Select(n => n.UserVisibleName));
            Assert.False(main.IsShowingDependencies);
            Assert.Empty(fixture.Diagram.Wires);

            // Showing brings back the immediate dependencies, collapsed (they are no leaves), on their former routes.
            fixture.Transact("Show", () => main.ShowImmediateDependencies());
            Assert.Equal(new[] { "Sub", "Util" }, fixture.Callees("Main"));
            Assert.False(fixture.Node("Sub").IsShowingDependencies);
            Assert.Null(fixture.Node("Leaf"));
            Assert.Equal(routes, main.OutputTerminal.ConnectedWire.Joints.Select(j => j.Location).OrderBy(p => p.X).ThenBy(p => p.Y));

            // Expanding Sub shows Leaf with one of its two callers: the other is hidden until the node's Expand All
            // Callers command shows them, which it offers only then.
            fixture.Transact("Show Sub", () => fixture.Node("Sub").ShowImmediateDependencies());
            var leaf = fixture.Node("Leaf");
            Assert.True(leaf.IsShowingDependencies);
            Assert.True(leaf.HasHiddenInputDependencies);
            var expandAllCallers = (ShellSelectionCommand)HierarchyNodeCommands.ExpandAllCallers;
            Assert.False(expandAllCallers.CanExecute(null, new[] { new NodeViewModel(main) }, null, null));
            Assert.True(expandAllCallers.CanExecute(null, new[] { new NodeViewModel(leaf) }, null, null));
            expandAllCallers.Execute(null, new[] { new NodeViewModel(leaf) }, null, null);
            Assert.False(leaf.HasHiddenInputDependencies);
            Assert.Equal(new[] { "Leaf" }, fixture.Callees("Util"));

            // Hiding is undone as one step.
            fixture.Transact("Hide Main", () => main.HideDependencies());
            fixture.File.TransactionManager.Undo();
            Assert.True(main.IsShowingDependencies);
            Assert.Equal(new[] { "Sub", "Util" }, fixture.Callees("Main"));
            Assert.Equal(4, fixture.Diagram.HierarchyNodes.Count());
        }

        [Fact]
        public async Task ADependencyCalledFromOutsideTheHiddenSubgraphStaysAndTopLevelNodesAreTheCallersOfNone()
        {
            // A calls B, B calls C, and D calls C too: hiding A's dependencies hides B and keeps C.
            var fixture = new HierarchyFixture("A", "B", "C", "D", "Top");
            fixture.Calls("Top", "A", "D");
            fixture.Calls("A", "B");
            fixture.Calls("B", "C");
            fixture.Calls("D", "C");
            await fixture.ShowAsync("Top");
            fixture.Transact("Remove Top", () => fixture.Node("Top").HideDependencies());
            fixture.Transact("Show", () => fixture.Node("Top").ShowImmediateDependencies());
            fixture.Transact("Show D", () => fixture.Node("D").ShowImmediateDependencies());
            fixture.Transact("Show A", () => fixture.Node("A").ShowImmediateDependencies());
            fixture.Transact("Show B", () => fixture.Node("B").ShowImmediateDependencies());

            var a = fixture.Node("A");
            var hidden = a.ComputeDependenciesToHide(new[] { a, fixture.Node("B"), fixture.Node("C") }).Select(n => n.UserVisibleName);
            Assert.Equal(new[] { "B" }, hidden);
            fixture.Transact("Hide A", () => a.HideDependencies());
            Assert.Null(fixture.Node("B"));
            Assert.NotNull(fixture.Node("C"));
            Assert.True(fixture.Node("C").HasHiddenInputDependencies);

            Assert.Equal(new[] { "Top" }, fixture.Diagram.GetTopLevelNodes().Select(n => n.UserVisibleName));
            fixture.Transact("Hide Top", () => fixture.Node("Top").HideDependencies());
            Assert.Equal(new[] { "Top" }, fixture.Diagram.HierarchyNodes.Select(n => n.UserVisibleName));
        }

        [Fact]
        public async Task LabelsFollowTheDiagramsSettingAndTheChangeIsUndone()
        {
            var fixture = await ShowDiamondAsync();
            Assert.All(fixture.Diagram.HierarchyNodes, n => Assert.Null(n.Label));

            fixture.Transact("Show Label", () => fixture.Diagram.LabelsVisible = true);
            Assert.All(fixture.Diagram.HierarchyNodes, n => Assert.True(n.Label.Visible));

            fixture.File.TransactionManager.Undo();
            Assert.False(fixture.Diagram.LabelsVisible);
        }
    }
}
