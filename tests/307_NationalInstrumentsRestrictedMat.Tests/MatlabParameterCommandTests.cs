/*
 * Runs the parameter view model's commands the way the configuration pane does, through Run, and
 * checks their effect on a parameter. The parameter is held in TestDefinition, the smallest
 * Definition that can own components; a source file over it supplies the transaction manager that
 * adding the parameter needs. The second test builds the pane's command content and flattens its
 * groups to check that both the data type and shape commands are present.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition.Hosting;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.Restricted.Matlab.Design;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Restricted.Matlab.Tests
{
    // The configuration pane's parameter commands, run on the view model the view-model provider makes: the
    // direction radio buttons read and set which terminals a parameter shows; the shape choice turns a scalar
    // into an array of the same element type.
    public sealed class MatlabParameterCommandTests : System.IDisposable
    {
        private sealed class TestDefinition : Definition
        {
            private readonly OwnerComponentCollection _components;
            /// <summary>
            /// The component collection is created with this definition as its owner.
            /// </summary>
            public TestDefinition() { _components = new OwnerComponentCollection(this); }
            public override IEnumerable<Element> Components => _components;
            public override BindingKeyword ModelDefinitionType => (BindingKeyword)"TestDefinition";
            public override XName XmlElementName => XName.Get("TestDefinition", "http://tests.example/Matlab");
        }

        /// <summary>
        /// The host holds only the CompositionHost part and is disposed after each test.
        /// </summary>
        private readonly ICompositionHost _host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost)));

        public void Dispose() => _host.Dispose();

        /// <summary>
        /// A command may come wrapped in a ShellCommandInstance; Run unwraps it and copies the
        /// instance's CommandParameter into the parameter first. With execute set, it runs the
        /// command and returns true. Otherwise it returns CanExecute, after which the tests read
        /// IsChecked and Choices from the parameter.
        /// </summary>
        private static bool Run(ICommandEx command, ICommandParameter parameter, IEnumerable<IViewModel> selection, bool execute)
        {
            var instance = command as ShellCommandInstance;
            // The cast throws if the command is neither an instance nor a ShellSelectionCommand.
            var selectionCommand = (ShellSelectionCommand)(instance?.Command ?? command);
            if (instance != null)
            {
                parameter.Parameter = instance.CommandParameter;
            }
            if (execute)
            {
                selectionCommand.Execute(parameter, selection, null, null);
                return true;
            }
            return selectionCommand.CanExecute(parameter, selection, null, null);
        }

        [Fact]
        public void DirectionButtonsReadAndSetTheTerminalsAndShapeMakesAnArray()
        {
            var definition = new TestDefinition();
            SourceFile.Create(_host, definition);
            var parameter = MatlabParameter.Create("x");
            definition.TransactionManager.TransactTopLevel("Add", TransactionPurpose.User, () => definition.AddComponent(parameter));
            var selection = new IViewModel[] { new MatlabParameterViewModel(parameter) };

            var input = new CheckableCommandParameter();
            Run(MatlabParameterCommands.RadioButtonInputCommand, input, selection, false);
            // IsChecked is a nullable bool, so it is compared with true.
            Assert.True(input.IsChecked == true);

            // Executing the output button with a fresh parameter hides the input terminal and
            // shows the output one.
            Run(MatlabParameterCommands.RadioButtonOutputCommand, new CheckableCommandParameter(), selection, true);
            Assert.False(parameter.Input.Visible);
            Assert.True(parameter.Output.Visible);
            // Querying the same input parameter again now reads unchecked.
            Run(MatlabParameterCommands.RadioButtonInputCommand, input, selection, false);
            Assert.False(input.IsChecked == true);

            var shape = new ChoiceCommandParameter();
            Run(MatlabParameterCommands.ChooseShapeCommand, shape, selection, false);
            // The last choice is picked; the test expects it to turn the Double scalar into a
            // one-dimensional Double array.
            shape.Chosen = shape.Choices.Last().Value;
            Run(MatlabParameterCommands.ChooseShapeCommand, shape, selection, true);
            Assert.Equal(PFTypes.Double.MakeArray(1), parameter.DataType);
        }

        /// <summary>
        /// Descends through VisualLayoutCommandContent groups and yields each leaf's command.
        /// </summary>
        private static IEnumerable<ICommandEx> Flatten(CommandContent content)
        {
            var group = content as VisualLayoutCommandContent;
            return group == null ? new[] { content.Command } : group.Content.SelectMany(Flatten);
        }

        // The pane keeps one command for each id, so the data type picker and the shape choice need ids of their own.
        [Fact]
        public void ConfigurationPaneShowsTheDataTypePickerBesideTheShapeChoice()
        {
            var viewModel = new MatlabParameterViewModel(MatlabParameter.Create("x"));
            var pane = new CommandContentBuilder(new IViewModel[] { viewModel }, null);

            // The view model fills the builder's command contents the way the pane would ask for
            // them.
            viewModel.CreateCommandContent(pane);

            var commands = pane.CommandContents.SelectMany(Flatten).ToList();
            Assert.Contains(MatlabParameterCommands.ChooseDataTypeCommand, commands);
            Assert.Contains(MatlabParameterCommands.ChooseShapeCommand, commands);
        }
    }
}
