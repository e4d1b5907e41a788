/*
 * Checks the vertical-axes editor from end to end. A graph gets the axes Volts (vertical), Time
 * (horizontal) and Amps (vertical) in one top-level transaction. The vertical-axes collection
 * command is then attached to a new CollectionEditor, with the graph as the only selected view
 * model, and the editor's children and row panels are read back. The test renames the second row
 * through its TextBox, commits the edit by raising LostFocus, checks both the model and the
 * editor, and undoes once. Last, it clicks the add button and expects a third vertical axis.
 */
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using NationalInstruments.Composition;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    // The configuration pane's axes editor of an HTML graph, made and attached as the pane does, and edited in its rows.
    public class HtmlGraphAxesEditorTests
    {
        /// <summary>
        /// Hands the graph to the command as the selection: it carries only the element, with a
        /// default view and no parent view model.
        /// </summary>
        private sealed class SelectedModel : IViewModel
        {
            public SelectedModel(Element model) => Model = model;

            public object Model { get; }

            public PlatformVisual View => default(PlatformVisual);

            public IViewModel ParentViewModel => null;
        }

        [Fact]
        public void TheVerticalAxesEditorListsTheGraphsVerticalAxes_ARowsNameBoxRenamesItsAxisInOneUndoStep_PlusAddsAnAxis()
        {
            // The host's catalog holds only the composition host itself and the HTML test
            // definition.
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(HtmlTestDefinition)));
            var definition = new HtmlTestDefinition();
            SourceFile.Create(host, definition);
            var graph = HtmlCartesianGraphModel.Create(ElementCreateInfo.ForNew);
            definition.TransactionManager.TransactTopLevel("Graph", TransactionPurpose.User, () =>
            {
                definition.AddComponent(graph);
                // The axes are added in this order, so Volts is at index 0, Time at 1 and Amps at
                // 2 of graph.Axes.
                foreach (var (orientation, label) in new[] { (SMOrientation.Vertical, "Volts"), (SMOrientation.Horizontal, "Time"), (SMOrientation.Vertical, "Amps") })
                {
                    var axis = graph.CreateAxis(ElementCreateInfo.ForNew);
                    axis.Orientation = orientation;
                    axis.Label = label;
                    graph.Axes.Add(axis);
                }
            });
            var command = (CollectionEditorCommand)HtmlGraphCommands.VerticalAxesCollectionCommand;
            var editor = new CollectionEditor();
            // Builds the editor's content before attaching, so that the row and button panels cast
            // below exist.
            editor.CreateContent();
            command.AttachToVisual(new PlatformVisual(editor), null, new IViewModel[] { new SelectedModel(graph) }, host, null);

            // Only vertical axes are listed, in graph order: Volts and Amps, with the horizontal
            // Time at index 1 skipped.
            Assert.Equal(new[] { "Volts", "Amps" }, editor.Children.Select(c => c.Name));
            Assert.Equal(new[] { graph.Axes[0], graph.Axes[2] }, editor.Children.Select(c => c.ChildModel));
            // The layout the test relies on: Content is a StackPanel whose first child stacks one
            // StackPanel per row, and whose second child holds the add button first.
            var rows = (StackPanel)((StackPanel)editor.Content).Children[0];
            Assert.Equal(2, rows.Children.Count);
            var name = ((StackPanel)rows.Children[1]).Children.OfType<TextBox>().Single();
            Assert.Equal("Amps", name.Text);

            name.Text = "Current";
            // The new text reaches the model only after LostFocus is raised on the box, as when
            // focus leaves it.
            name.RaiseEvent(new RoutedEventArgs(UIElement.LostFocusEvent));

            Assert.Equal("Current", graph.Axes[2].Label);
            Assert.Equal("Current", editor.Children[1].Name);
            // A single Undo brings the old label back, which shows the rename was made as one
            // transaction.
            Assert.True(graph.TransactionManager.Undo());
            Assert.Equal("Amps", graph.Axes[2].Label);

            var add = (Button)((StackPanel)((StackPanel)editor.Content).Children[1]).Children[0];
            add.RaiseEvent(new RoutedEventArgs(ButtonBase.ClickEvent));

            Assert.Equal(3, editor.Children.Count);
            Assert.Equal(3, graph.Axes.Count(a => a.Orientation == SMOrientation.Vertical));
            // StartsWith fixes only the prefix of the new axis's generated name.
            Assert.StartsWith("Vertical Axis", editor.Children[2].Name);
        }
    }
}
