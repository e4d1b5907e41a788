/*
 * Runs two configuration-pane commands directly on models: the delete command of the graph's
 * vertical-axes collection editor, and the flexible layout's direction choice. SelectedModel is a
 * minimal IViewModel that only carries a model, so neither test needs a designer or a view model
 * provider. Each test builds its model in one top-level transaction on a test definition's source
 * file. It then checks the command's effect, including a follow-on change to another property, and
 * that a single Undo reverts all of it.
 */
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.HtmlControls.Design;
using NationalInstruments.HtmlVI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using Xunit;

namespace NationalInstruments.HtmlControls.Tests
{
    // The configuration pane's commands of the HTML graphs and flexible layouts, run on a selection as the pane runs them.
    public class HtmlGraphAndLayoutCommandTests
    {
        /// <summary>
        /// Selection item with no view or parent; only its Model is filled in.
        /// </summary>
        private sealed class SelectedModel : IViewModel
        {
            public SelectedModel(Element model) => Model = model;

            public object Model { get; }

            public PlatformVisual View => default(PlatformVisual);

            public IViewModel ParentViewModel => null;
        }

        [Fact]
        public void DeletingAVerticalAxisInTheAxesEditorMovesItsPlotToTheOtherAxisAndKeepsTheLastOne()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(HtmlTestDefinition)));
            var definition = new HtmlTestDefinition();
            SourceFile.Create(host, definition);
            var graph = HtmlCartesianGraphModel.Create(ElementCreateInfo.ForNew);
            // Declared outside the transaction lambda so the assertions can use them after setup.
            CartesianAxisModel y0 = null, y1 = null;
            CartesianPlotModel plot = null;
            definition.TransactionManager.TransactTopLevel("Graph", TransactionPurpose.User, () =>
            {
                definition.AddComponent(graph);
                // The graph gets one horizontal axis and two vertical ones, and the plot is placed
                // on x and y1.
                var x = graph.CreateAxis(ElementCreateInfo.ForNew);
                x.Orientation = SMOrientation.Horizontal;
                graph.Axes.Add(x);
                y0 = graph.CreateAxis(ElementCreateInfo.ForNew);
                y0.Orientation = SMOrientation.Vertical;
                graph.Axes.Add(y0);
                y1 = graph.CreateAxis(ElementCreateInfo.ForNew);
                y1.Orientation = SMOrientation.Vertical;
                graph.Axes.Add(y1);
                plot = (CartesianPlotModel)graph.CreatePlot(ElementCreateInfo.ForNew);
                graph.Plots.Add(plot);
                plot.HorizontalScale = x;
                plot.VerticalScale = y1;
            });
            var editorCommand = (CollectionEditorCommand)HtmlGraphCommands.VerticalAxesCollectionCommand;
            var selection = new IViewModel[] { new SelectedModel(graph) };
            // The collection editor entry names the axis to delete.
            var entry = new CollectionEditorChildData { ChildModel = y1 };

            Assert.True(editorCommand.DeleteCommand.CanExecute(entry, selection, host, null));
            // Deleting y1 removes it and moves its plot onto y0, the remaining vertical axis.
            editorCommand.DeleteCommand.Execute(entry, selection, host, null);

            Assert.DoesNotContain(y1, graph.Axes);
            Assert.Same(y0, plot.VerticalScale);
            // y0 is now the only vertical axis, so deleting it is refused.
            Assert.False(editorCommand.DeleteCommand.CanExecute(new CollectionEditorChildData { ChildModel = y0 }, selection, host, null));
            // One Undo restores both the axis and the plot's vertical scale.
            Assert.True(graph.TransactionManager.Undo());
            Assert.Contains(y1, graph.Axes);
            Assert.Same(y1, plot.VerticalScale);
        }
    
        [Fact]
        public void AColumnDirectionTakesTheFlexibleLayoutsRowOnlyAlignmentBackToCenterInOneUndoStep()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(HtmlTestDefinition)));
            var definition = new HtmlTestDefinition();
            SourceFile.Create(host, definition);
            var layout = HtmlFlexibleLayoutContainerModel.Create(ElementCreateInfo.ForNew);
            definition.TransactionManager.TransactTopLevel("Layout", TransactionPurpose.User, () =>
            {
                definition.AddComponent(layout);
                // SpaceBetween is set before the direction change so the test can see it reset.
                layout.HorizontalContentAlignment = FlexibleLayoutHorizontalContentAlignment.SpaceBetween;
            });
            var selection = new IViewModel[] { new SelectedModel(layout) };
            // DirectionCommand is an instance wrapper, so the inner selection command is taken
            // from it.
            var command = (ShellSelectionCommand)((ShellCommandInstance)HtmlFlexibleLayoutCommands.DirectionCommand).Command;
            var parameter = new ChoiceCommandParameter();

            Assert.True(command.CanExecute(parameter, selection, host, null));
            // CanExecute reports the layout's current direction, Row for a new layout.
            Assert.Equal(FlexibleLayoutDirection.Row, parameter.Chosen);
            parameter.Chosen = FlexibleLayoutDirection.Column;
            command.Execute(parameter, selection, host, null);

            Assert.Equal(FlexibleLayoutDirection.Column, layout.Direction);
            // Switching to Column resets the horizontal content alignment from SpaceBetween to
            // Center.
            Assert.Equal(FlexibleLayoutHorizontalContentAlignment.Center, layout.HorizontalContentAlignment);
            // One Undo brings back both the Row direction and the SpaceBetween alignment.
            Assert.True(layout.TransactionManager.Undo());
            Assert.Equal(FlexibleLayoutDirection.Row, layout.Direction);
            Assert.Equal(FlexibleLayoutHorizontalContentAlignment.SpaceBetween, layout.HorizontalContentAlignment);
        }
    }
}
