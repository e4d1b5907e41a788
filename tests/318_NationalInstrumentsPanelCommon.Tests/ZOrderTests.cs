/*
 * Checks the panel's z-order behavior on a stack of controls, where a container's Children run
 * from back to front. Each test control returns the same GroupedControls instance as its
 * grouped-control service. That instance answers two questions: which controls an owner groups,
 * and which owner a control belongs to. Because every move is a separate transaction, a single
 * Undo reverses only the last move. The tests trace orders as comma-joined names: Move to front,
 * Move to back and one-step moves, skipping hidden controls, refusing a lone control, and keeping
 * an owner and its grouped controls together.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A container of the tests: a layout control that stacks its controls back to front.</summary>
    public sealed class ZOrderTestContainer : LayoutControlModel
    {
        /// <summary>
        /// Its element name lives in the test definition's namespace, next to the other test
        /// models.
        /// </summary>
        public override XName XmlElementName => XName.Get("ZOrderTestContainer", PanelTestDefinition.Namespace);
    }

    /// <summary>
    /// A control of the tests that answers the grouped-control service, as the controls of a panel do through their
    /// panel: a control with a group (a graph and its legend, say) owns the controls listed for it.
    /// </summary>
    public sealed class GroupingTestControl : VisualModel
    {
        /// <summary>
        /// CreatePanel hands every control the same GroupedControls, so a Group call on it is seen
        /// through any control of the panel.
        /// </summary>
        public GroupingTestControl(string name, GroupedControls groups)
        {
            Name = name;
            Groups = groups;
        }

        public string Name { get; }

        public GroupedControls Groups { get; }

        public override XName XmlElementName => XName.Get("GroupingTestControl", PanelTestDefinition.Namespace);

        /// <summary>
        /// Only the grouped-control service is answered here, with the shared Groups. Every other
        /// service falls through to the base model.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IGroupedControlInfoService))
            {
                return new QueryResult<T>(Groups as T);
            }
            return base.QueryService<T>();
        }

        /// <summary>
        /// Returning the name lets Order print the stack as "A,B,C".
        /// </summary>
        public override string ToString() => Name;
    }

    /// <summary>The grouped-control service of the tests: owners and the controls they group.</summary>
    public sealed class GroupedControls : IGroupedControlInfoService
    {
        /// <summary>
        /// Keys are owners and values are the controls they group. A second Group call for the same
        /// owner replaces its list instead of adding to it.
        /// </summary>
        private readonly Dictionary<IViewElement, List<IViewElement>> _groups = new Dictionary<IViewElement, List<IViewElement>>();

        public void Group(IViewElement owner, params IViewElement[] members) => _groups[owner] = members.ToList();

        /// <summary>
        /// The model is cast to IViewElement, so a model that isn't one throws. An owner with no
        /// group gets an empty list rather than null.
        /// </summary>
        public IHasGroupedControls GetHasGroupedControlsInfo(UIModel model)
        {
            var element = (IViewElement)model;
            return new Has(_groups.TryGetValue(element, out var members) ? members : new List<IViewElement>());
        }

        public IGroupedControl GetGroupedControlInfo(UIModel model)
        {
            // The dictionary is searched for the first group that lists the model. When none does,
            // FirstOrDefault yields a default pair whose Key is null, and the method returns null
            // for an ungrouped control.
            var owner = _groups.FirstOrDefault(group => group.Value.Contains((IViewElement)model)).Key;
            return owner == null ? null : new Member(owner);
        }

        private sealed class Has : IHasGroupedControls
        {
            public Has(IEnumerable<IViewElement> controls) => Controls = controls;

            public IEnumerable<IViewElement> Controls { get; }

            public void Initialize(IViewElement element)
            {
            }
        }

        private sealed class Member : IGroupedControl
        {
            public Member(IViewElement owner) => GroupedControlOwner = owner;

            public IViewElement GroupedControlOwner { get; }

            public float OffsetX { get; set; }

            public float OffsetY { get; set; }

            public void Initialize(IViewElement element)
            {
            }
        }
    }

    // The z-order of a panel's absolute layout: selected controls move in front of or behind their siblings in one
    // undoable step, hidden controls don't count as a step, and a control with grouped controls moves with them.
    public class ZOrderTests
    {
        /// <summary>
        /// The container and all controls are added in one top-level transaction, so later Undo
        /// calls never take the panel apart.
        /// </summary>
        private static (SourceFile file, ZOrderTestContainer container, GroupedControls groups, GroupingTestControl[] controls) CreatePanel(params string[] names)
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var container = new ZOrderTestContainer();
            var groups = new GroupedControls();
            var controls = names.Select(name => new GroupingTestControl(name, groups)).ToArray();
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(container);
                foreach (var control in controls)
                {
                    container.AddComponent(control);
                }
            });
            return (file, container, groups, controls);
        }

        private static string Order(ZOrderTestContainer container) => string.Join(",", container.Children.Select(child => child.ToString()));

        /// <summary>
        /// The behavior is taken from the absolute layout's shared instance, the first
        /// IZOrderBehavior it offers.
        /// </summary>
        private static IZOrderBehavior PanelZOrder => PanelAbsoluteLayoutBehavior.Instance.QueryService<IZOrderBehavior>().First();

        [Fact]
        public void ControlsMoveToTheFrontOrBackOrOneStepAndUndoPutsThemBack()
        {
            var (file, container, _, c) = CreatePanel("A", "B", "C", "D");

            Assert.IsType<PanelZOrderBehavior>(PanelZOrder);
            Assert.True(PanelZOrder.CanChangeZOrder(new IViewElement[] { c[0] }));

            // A and B go to the front and keep their order between themselves: A,B,C,D becomes
            // C,D,A,B.
            PanelZOrder.MoveToFront(new IViewElement[] { c[0], c[1] });
            Assert.Equal("C,D,A,B", Order(container));

            // One step back swaps D with the sibling just behind it, C: C,D,A,B becomes D,C,A,B.
            PanelZOrder.SendBackwards(new IViewElement[] { c[3] });
            Assert.Equal("D,C,A,B", Order(container));

            // One step forward swaps C with A, just in front of it: D,C,A,B becomes D,A,C,B.
            PanelZOrder.BringForward(new IViewElement[] { c[2] });
            Assert.Equal("D,A,C,B", Order(container));

            PanelZOrder.MoveToBack(new IViewElement[] { c[1] });
            Assert.Equal("B,D,A,C", Order(container));

            // Undo restores only the Move to back, which shows each move is its own transaction.
            file.TransactionManager.Undo();
            Assert.Equal("D,A,C,B", Order(container));
        }

        [Fact]
        public void AStepSkipsHiddenControlsAndALoneControlCantBeReordered()
        {
            var (file, container, _, c) = CreatePanel("A", "B", "C");
            file.TransactionManager.TransactTopLevel("Hide", TransactionPurpose.User, () => c[1].Visible = false);

            // B is hidden, so A's one step passes over B and C together: A,B,C becomes B,C,A.
            PanelZOrder.BringForward(new IViewElement[] { c[0] });
            Assert.Equal("B,C,A", Order(container));

            var (_, _, _, lone) = CreatePanel("X");
            // A control with no sibling has nothing to move past, so CanChangeZOrder is false.
            Assert.False(PanelZOrder.CanChangeZOrder(new IViewElement[] { lone[0] }));
        }

        [Fact]
        public void AControlWithGroupedControlsMovesWithThemAndAGroupedControlStepsOverAWholeGroup()
        {
            var (_, container, groups, c) = CreatePanel("Graph", "A", "Legend", "B");
            // Graph owns Legend, and A sits between them at the start.
            groups.Group(c[0], c[2]);

            // Legend is pulled along and lands directly in front of Graph: Graph,A,Legend,B
            // becomes A,B,Graph,Legend.
            PanelZOrder.MoveToFront(new IViewElement[] { c[0] });
            Assert.Equal("A,B,Graph,Legend", Order(container));

            // B steps forward over the whole group (the graph and its legend), not just onto the graph.
            PanelZOrder.BringForward(new IViewElement[] { c[3] });
            // From A,B,Graph,Legend, one step for B goes past both Legend and Graph.
            Assert.Equal("A,Graph,Legend,B", Order(container));
        }
    }
}
