/*
 * Builds a panel with three named controls in a container and a TabOrderItemsEditDataModel on it.
 * The tests check that the entries follow the controls' tab indices, that a drag renumbers every
 * control in one undo step, and that setting an entry's index reorders the list. TabTestControl
 * joins the tab order by exposing a bindable Value property through its binding info service.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.PanelCommon.Tests
{
    /// <summary>A control of the tests with a value, which is what puts a control in the tab order.</summary>
    public sealed class TabTestControl : VisualModel
    {
        /// <summary>
        /// A bindable Value property, default 0.0, that the binding info service reports as the
        /// control's default and only bindable property.
        /// </summary>
        public static readonly PropertySymbol ValueSymbol = ExposePropertySymbol<TabTestControl>("Value", 0.0);

        /// <summary>
        /// One binding info instance is shared by every TabTestControl, since it holds no
        /// per-control state.
        /// </summary>
        private static readonly TabTestBindingInfo _bindingInfo = new TabTestBindingInfo();

        public override XName XmlElementName => XName.Get("TabTestControl", PanelTestDefinition.Namespace);

        /// <summary>
        /// This control answers only IPropertyBindingInfoService itself; every other service query
        /// goes to the base class.
        /// </summary>
        public override QueryResult<T> QueryService<T>()
        {
            return typeof(T) == typeof(IPropertyBindingInfoService) ? new QueryResult<T>(_bindingInfo as T) : base.QueryService<T>();
        }

        private sealed class TabTestBindingInfo : IPropertyBindingInfoService
        {
            public PropertySymbol DefaultBindableProperty(UIModel model) => ValueSymbol;

            public IEnumerable<PropertySymbol> BindableProperties(UIModel model) => new[] { ValueSymbol };

            public IPanelBindable ToBindable(UIModel model) => new PanelBindable(model);
        }
    }

    // The tab-order editor of a panel: its entries follow the controls' tab indices, and a drag that reorders them is
    // one undoable change that numbers the controls in their new order.
    public class TabOrderEditorTests
    {
        private static (SourceFile file, TabTestControl[] controls, TabOrderItemsEditDataModel editor) CreatePanel()
        {
            var definition = new PanelTestDefinition();
            var file = SourceFile.Create(null, definition);
            var container = new ZOrderTestContainer();
            var names = new[] { "a", "b", "c" };
            // The names array only fixes how many controls there are here; each name is set inside
            // the transaction.
            var controls = names.Select(name => new TabTestControl()).ToArray();
            file.TransactionManager.TransactTopLevel("Panel", TransactionPurpose.User, () =>
            {
                definition.AddComponent(container);
                for (int i = 0; i < controls.Length; ++i)
                {
                    container.AddComponent(controls[i]);
                    // Each name is set after its control joins the container, within the same
                    // transaction.
                    controls[i].SetOrReplaceImmediateValue(UIModel.BaseNameSymbol, names[i]);
                }
            });
            return (file, controls, new TabOrderItemsEditDataModel(container));
        }

        [Fact]
        public void ADragReordersTheControlsInOneUndoableChange()
        {
            var (file, controls, editor) = CreatePanel();
            // No index has been set yet (int.MaxValue, as the undo check shows), so the entries
            // follow the order the controls were added in.
            Assert.Equal(new[] { "a", "b", "c" }, editor.TabOrderControlEntries.Select(entry => entry.Name));
            // The undo count is recorded so the drag can be shown to add exactly one undo entry.
            var undoCount = file.TransactionManager.UndoList.Count;

            editor.StartDrag(editor.TabOrderControlEntries[2]);
            editor.DragOver(1);
            editor.DragOver(0);
            editor.EndDrag();

            Assert.Equal(new[] { "c", "a", "b" }, editor.TabOrderControlEntries.Select(entry => entry.Name));
            // Indices are renumbered from the new order: c gets 0, a gets 1, b gets 2.
            Assert.Equal(new[] { 1, 2, 0 }, controls.Select(control => control.TabIndex));
            Assert.Equal(undoCount + 1, file.TransactionManager.UndoList.Count);

            file.TransactionManager.Undo();
            // Undo returns every index to int.MaxValue, its value before any numbering.
            Assert.All(controls, control => Assert.Equal(int.MaxValue, control.TabIndex));
        }

        [Fact]
        public void SettingATabIndexMovesTheEntryWithinTheList()
        {
            var (_, controls, editor) = CreatePanel();
            var first = editor.TabOrderControlEntries[0];

            // 7 is past the last position, so a moves to the end and all three are renumbered 0 to
            // 2 in the order b, c, a.
            first.TabIndex = 7;

            Assert.Equal(new[] { "b", "c", "a" }, editor.TabOrderControlEntries.Select(entry => entry.Name));
            Assert.Equal(new[] { 2, 0, 1 }, controls.Select(control => control.TabIndex));
        }
    }
}
